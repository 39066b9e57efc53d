/*
 * Base behaviour for an animal shown after a jigsaw is finished. It plays a start sound chosen by
 * animal type and answers animation events with sounds. It ends itself once a random minimum time
 * has passed. When a clip raises AnimEventExitState after that time, MSGExitState destroys the
 * object, lets subclasses clean up through OnDestroyPuzzleObject, and reports completion to
 * AniGameJigsaw. Subclasses override Start and must call base.Start so the timers are set.
 */
using UnityEngine;

public class Puzzle1 : MonoBehaviour {
	
	private int _myselfType = -1;
	
	private float	howTime;
	
	private float	countTime;
	
	
	protected virtual void Start () {
		countTime = Time.time;
		// Integer Random.Range gives 300 to 449, so the minimum play time is 3.00 to 4.49 seconds.
		howTime = Random.Range (300, 450) / 100.0f;
	}

void AnimEventExitState()
	{		
		if (Debug.isDebugBuild) {
			Debug.Log ("animation end");
		}
		
		// If the time has not passed yet, nothing happens, and the next clip end checks again.
		if ((Time.time - countTime) > howTime) {
			MSGExitState ();
		}		
	}
	
	void AnimEventExitRunState()
	{		
		AnimEventExitState ();
	}




	void MSGExitState()
	{
		// Destroy takes effect at the end of the frame, so the cleanup and completion call below
		// still run on this object.
		Destroy (gameObject);
		OnDestroyPuzzleObject ();
		Singleton<AniGameJigsaw>.Single.onCompleteAnimalPlay ();
	}


	void AnimDogState()
	{
		GetComponent<Animator>().SetBool("stopstate", true);
	}



	void EnterWater()
	{
		// The SpoutWater1 prefab is loaded on each call without caching, and its copy is removed
		// after five seconds while the elephant sound plays.
		GameObject _resource = Resources.Load ("SpoutWater1", typeof(GameObject)) as GameObject;
		GameObject resource = Instantiate (_resource) as GameObject;
		Destroy (resource, 5.0f);


		AnimEventSoundDaxiangFenshui ();
	}


	void AnimShuimu()
	{
		if (transform.parent) {
		
			// Each event lifts the parent 0.5 units in world space, and the animal exits once the
			// parent's local y passes 4.
			transform.parent.position += Vector3.up * 0.5f;
			
			if(transform.parent.localPosition.y > 4.0f)
			MSGExitState ();
		}
	}


	protected virtual void OnDestroyPuzzleObject()
	{}

	public virtual void OnInitScript(int _type)
	{
		_myselfType = _type;
		// The stored int is cast to AniInterfaceControl.AnimalType. Only some types play a sound
		// here; the rest start silently.
		AniInterfaceControl.AnimalType myType = (AniInterfaceControl.AnimalType)_myselfType;
		switch (myType) 
		{
		case AniInterfaceControl.AnimalType.Banma:

			AniSound.pingtu_banma();

			break;

		case AniInterfaceControl.AnimalType.Changjinglu:

			break;

		case AniInterfaceControl.AnimalType.Daxiang:

			break;

		case AniInterfaceControl.AnimalType.Eyu:

			AniSound.pingtu_eyu(gameObject);

			break;

		case AniInterfaceControl.AnimalType.Gou:

			AniSound.pingtu_gou(gameObject);

			break;

		case AniInterfaceControl.AnimalType.Gouxiong:

			AniSound.pingtu_xiong();

			break;

		case AniInterfaceControl.AnimalType.Haima:
			
			AniSound.pingtu_haima_01();
			
			break;

		case AniInterfaceControl.AnimalType.Houzi:
			
			break;

		case AniInterfaceControl.AnimalType.Huli:

		
		break;

		case AniInterfaceControl.AnimalType.Ji:

			AniSound.pingtu_ji();
			
		break;

		case AniInterfaceControl.AnimalType.Jingyu:

			AniSound.pingtu_jingyu();

		break;

		case AniInterfaceControl.AnimalType.Laohu:

			break;

		case AniInterfaceControl.AnimalType.Mao:

			break;

		case AniInterfaceControl.AnimalType.Niu:

			AniSound.pingtu_niu();

			break;

		case AniInterfaceControl.AnimalType.Shayu:

			break;

		case AniInterfaceControl.AnimalType.Shizi:

			break;

		case AniInterfaceControl.AnimalType.Shuimu:

			break;

		case AniInterfaceControl.AnimalType.Tuoniao:

			break;

		case AniInterfaceControl.AnimalType.Tuzi:

			break;

		case AniInterfaceControl.AnimalType.Xiaoyu:

			break;

		case AniInterfaceControl.AnimalType.Xiongshu:

			break;

		case AniInterfaceControl.AnimalType.Ya:

			break;

		case AniInterfaceControl.AnimalType.Zhangyu:

			break;

		case AniInterfaceControl.AnimalType.Zhu:

			break;

		default:

			break;

		}


	}



	void AnimEventSoundDaxiangFenshui()
	{
		AniSound.pingtu_daxiang ();
	}

	void AnimEventSoundMonkey()
	{
		AniSound.pingtu_houzi ();
	}

	void AnimEventSoundMonkeyHuangdong()
	{
		AniSound.pingtu_huangdong ();
	}

	void AnimEventSoundRabbit()
	{
		AniSound.pingtu_tuzi ();
	}

	void AnimEventSoundCowing()
	{
	}



	void AnimEventRunaway ()
	{

		// Uses the type set by OnInitScript; the initial -1 matches no case, so no sound plays.
		AniInterfaceControl.AnimalType myType = (AniInterfaceControl.AnimalType)_myselfType;
		switch (myType) {

		case AniInterfaceControl.AnimalType.Xiongshu:

			AniSound.pingtu_songshu();

			break;
			
		case AniInterfaceControl.AnimalType.Mao:

			AniSound.pingtu_mao();

			break;
			
		case AniInterfaceControl.AnimalType.Shayu:

			AniSound.pingtu_shayu();

			break;

		default:

			break;
		}
	}


	void AnimEventHuili()
	{
		AniSound.pingtu_huli ();
	}
	
	void AnimEventTuoniao()
	{
		AniSound.pingtu_tuoniao ();
	}
	
	void AnimEventTuoniaoWeiba()
	{
		AniSound.pingtu_weiba ();
	}

	void AnimEventShizi()
	{
		AniSound.pingtu_shizi ();
	}

	void AnimEventZhuBegin()
	{
		AniSound.pingtu_zhu (gameObject);
	}

	void AnimEventZhuEnd()
	{

	}
	
	void AnimEventShuimu()
	{
		AniSound.pingtu_shuimu ();
	}

	void AnimEventChickenSound()
	{
		AniSound.pingtu_poke ();
	}
	
	void AnimEventChickenChuxian()
	{
		AniSound.pingtu_xiaojichuxian ();
	}

	void AnimEventChangjinglu()
	{
		AniSound.pingtu_changjinglu ();
	}

	void AnimEventSoundZhangyu()
	{
		AniSound.pingtu_zhangyu_01 ();
	}
}
