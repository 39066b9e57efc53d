/*
 * Loading overlay spawned from the "EnvironmentLoad" prefab: Start runs the callback set through
 * get one second later, then destroys the object 0.1 s after. The latest awakened instance is held
 * statically, so IsLevelLoading stays true until it is gone.
 */
using UnityEngine;
using System.Collections;

public class AniSceneLoading : MonoBehaviour 
{	
	public delegate void LoadComplete();
	
	LoadComplete _loadComplete;
	
	static AniSceneLoading _single = null;
	
	void Awake()
	{
		_single = this;
	}
	
	// Use this for initialization
	IEnumerator Start () 
	{
		yield return new WaitForSeconds(1f);

		if(_loadComplete != null)
		{
			_loadComplete();
		}

		yield return new WaitForSeconds(0.1f);
		Destroy(this.gameObject);
	}
	
	void Update() 
	{
	}
	
	void OnDestroy()
	{
		// A newer overlay that is still playing keeps IsLevelLoading true.
		if(_single == this)
		{
			_single = null;
		}
		
		Resources.UnloadUnusedAssets();
	}
	
	public void setLoadCompleteCallBack(LoadComplete dothing)
	{
		// Replaces any earlier callback; null runs nothing.
		_loadComplete = dothing;
	}
	
	static public bool IsLevelLoading()
	{
		return _single != null;
	}
	
	static public AniSceneLoading get()
	{
		GameObject mGameObject = Resources.Load("EnvironmentLoad" , typeof(GameObject)) as GameObject;
		
		GameObject o = (GameObject)Instantiate(mGameObject);
		
		AniSceneLoading load = o.GetComponent<AniSceneLoading>();
		
		return load;
	}
}
