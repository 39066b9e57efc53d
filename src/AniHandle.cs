/*
 * Lets a touched animal sprite be dragged and dropped onto the active shadow that shares its name.
 * Touch down grows it toward 1.15 times its starting scale, makes its collider a trigger and
 * sleeps its rigidbody. Moves pin it to the touch at z -1, and touch over restores its starting
 * depth, scale and solid collider. A touch up over a matching shadow tweens the animal onto that
 * shadow and ends its touch and physics handling. Once that tween completes, the prefab for the id
 * in its first two name characters replaces it a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(Rigidbody2D))]
public class AniHandle : SCTouchBase2D
{

	private Vector3 srcScale;
	private Vector3 desScale;
	/// <summary>
	/// Starting at 1 keeps OnUpdate's ease idle until SetDesScale resets it to 0.
	/// </summary>
	private float desTime = 1;

	private float srcDepth = - 1;

	/// <summary>
	/// Static, so every handle shares it; Start resets it to 20 because static values outlive scene
	/// loads.
	/// </summary>
	static private float mAnimalsDepth = 20;

	void Start()
	{
		mAnimalsDepth = 20;

		srcScale = transform.localScale;

		// AniShowAnimals sets z to -0.5 before adding this component, so srcDepth is normally
		// -0.5.
		srcDepth = transform.position.z;
	}

	override public bool OnTouchDown(Vector3 T)
	{
		AniSound.daoju_dianji();
		
		BeginDragEvent(T);
		return base.OnTouchDown(T);
	}
	
	override public bool OnTouchMove(Vector3 T)
	{
		ProcessDragEvent(T);
		return base.OnTouchMove(T);
	}
	
	override public bool OnTouchUp(Vector3 T)
	{
		if(JudgeDragEvent(T))
		{
			AniSound.daoju_fanghao();
			
			ExpendDragEvent(T);
			return true;
		}
		
		return false;
	}
	
	override public void OnTouchOver(Vector3 T)
	{
		EndDragEvent(T);
		
		base.OnTouchOver(T);
	}
	
	override public void OnUpdate()
	{
		// The elapsed share of 0.2 s is the lerp factor, so the ease ends on desScale after 0.2 s.
		if(desTime < 0.2f)
		{
			desTime += Time.deltaTime;
			transform.localScale = Vector3.Lerp(transform.localScale , desScale , desTime / 0.2f);
		}

	}

	void SetDesScale(float t)
	{
		// The z axis is scaled too: a srcScale of (2,2,1) with t 1.15 gives (2.3,2.3,1.15).
		desScale = GetSrcScale() * t;
		desTime = 0;
	}

	Vector3 GetSrcScale()
	{

			return srcScale;

	}

	
	private void BeginDragEvent(Vector3 T)
	{
		SetDesScale(1.15f);

		collider2D.isTrigger = true;
		
		rigidbody2D.Sleep();
		
		transform.localEulerAngles = Vector3.zero;
	}
	
	private void ProcessDragEvent(Vector3 T)
	{
		T.z = - 1;
		transform.position = T;
	}
	
	private void EndDragEvent(Vector3 T)
	{
		Vector3 pos = transform.position;
		pos.z = srcDepth;
		transform.position = pos;

		SetDesScale(1);

		collider2D.isTrigger = false;
	}
	
	private void ExpendDragEvent(Vector3 T)
	{
		CloseTouchEvent();
		
		Destroy(rigidbody2D);
	}
	
	private bool JudgeDragEvent(Vector3 T)
	{
		// Shadows carry their animal's name from AniShowAnimals, which is why matching goes by
		// name.
		List<GameObject> mGameShadow = Singleton<AniShowAnimals>.Single.getGameScaneShadow();
		
		foreach(GameObject g in mGameShadow)
		{
			if(g.activeSelf && g.name == gameObject.name)
			{
				if(g.collider2D.OverlapPoint(T))
				{
					Vector3 movePos = g.transform.position;

					if(AniInterfaceControl.getSingleton.getTheGameScene() == AniInterfaceControl.GameScene.Ocean)
					{
						// In the Ocean scene the first drop is offset 20 units along forward, the
						// next 18, then 16, each later animal 2 units less.
						movePos += mAnimalsDepth * Vector3.forward;
						mAnimalsDepth -= 2f;
					}
					
					iTween.MoveTo(gameObject , iTween.Hash("position" , movePos , 
					                                       "time" , 0.3f , 
					                                       "easetype" , iTween.EaseType.easeOutBack , 
					                                       "oncomplete" , "MSGMoveToComplete"));

					iTween.ScaleTo(gameObject , iTween.Hash("scale" , srcScale , 
					                                        "time" , 0.3f , 
					                                        "easetype" , iTween.EaseType.easeOutBack));

					transform.localEulerAngles = Vector3.zero;
					
					// The shadow hides at 0.25 s, before the 0.3 s move and scale tweens end.
					StartCoroutine("WaitForSelfActive" , g);
					return true;
				}
			}
		}
		
		// With no match, OnTouchUp returns false and neither plays the drop sound nor ends touch
		// handling.
		return false;
	}
	
	IEnumerator WaitForSelfActive(GameObject g)
	{
		yield return new WaitForSeconds(0.25f);
		g.SetActive(false);
	}

	void MSGMoveToComplete()
	{
		// Expects two leading digits: a name starting "22" gives 2 * 10 + 2 = 22, which is
		// AnimalType.Xiaoyu.
		int id = (name[0] - '0') * 10 + (name[1] - '0');
		
		if(Debug.isDebugBuild)
		{
			Debug.Log("animal id >= " + id);
		}
		
		StartCoroutine(ReplaceAnimalState(id));
		
		if(Singleton<AniShowAnimals>.Single.getGameExistShadow())
		{
			if(Debug.isDebugBuild)
			{
				Debug.Log("Animal ... ...");
			}
		}
	}
	
	IEnumerator ReplaceAnimalState(int id)
	{
		yield return new WaitForSeconds(1.0f);
		
		GameObject g = AniInterfaceControl.getAnimalFromId(id);

		g.transform.position = transform.position;

		// The replacement is placed first, so it appears where this object was before this one
		// hides.
		gameObject.SetActive(false);

		if(id == (int)AniInterfaceControl.AnimalType.Xiaoyu)
		{
			BrushStrange(g);
			BrushStrange(g);
		}
	}

	/// <summary>
	/// Copies g where it stands, then moves g itself; two calls leave a copy at the drop point, one
	/// at the first random spot, and g at the second.
	/// </summary>
	void BrushStrange(GameObject g)
	{
		Instantiate(g);
		float z = g.transform.position.z;
		g.transform.position = new Vector3(getRandomScreen() , getRandomScreen() , z);
	}

	float getRandomScreen()
	{
		// The integer Range excludes 300, so results run from -3.00 to 2.99.
		return Random.Range(-300 , 300) * 0.01f;
	}
}
