/*
 * Keeps navigation state in a lazily created object that survives scene loads. sendLoadLevel sets
 * a static flag that makes isCanControl false until the next OnLevelWasLoaded clears it. The scene
 * chosen in OnLevelSelect picks the music and, once "Animals" loads, the "Game" prefab to
 * instantiate. Prefabs load by name from Resources, and several navigations wait on an
 * AniSceneLoading overlay's callback.
 */
using UnityEngine;


public class AniInterfaceControl : MonoBehaviour 
{
	static bool _isLoadLeveling = false;
	
	public enum AnimalType
	{
		TypeNone,
		Houzi,Xiongshu,Tuzi,Laohu,Gouxiong,Huli,Shizi,Changjinglu,Daxiang,
		/// <summary>
		/// Counted from TypeNone as 0, so Xiaoyu is 22, matching the "Ani" plus id prefab names.
		/// </summary>
		Eyu,Banma,Tuoniao,Ji,Ya,Niu,Gou,Zhu,Mao,Jingyu,Shayu,Shuimu,Xiaoyu,Zhangyu,Haima
	}

	public enum GameScene
	{
		Forest , Africa , Farm , Ocean
	}

	private GameScene theGameScene;

	private void setTheGameScene(GameScene m)
	{
		theGameScene = m;
	}

	public GameScene getTheGameScene()
	{
		return theGameScene;
	}

	
	static AniInterfaceControl _aniInterface = null;
	
	static public AniInterfaceControl getSingleton
	{
		get
		{
			if(_aniInterface == null)
			{
				GameObject g = new GameObject("EnvironControl");
				// Kept across loads so OnLevelWasLoaded runs on it after each scene change.
				DontDestroyOnLoad(g);
				_aniInterface = g.AddComponent<AniInterfaceControl>();
				_aniInterface.InternalCall();
			}
			
			return _aniInterface;
		}
	}
	
	public void ExternalCall()
	{
	}
	
	private void InternalCall()
	{
		AniSound.OnInitScript();
	}
	
	static public void sendLoadLevel()
	{
		_isLoadLeveling = true;
	}
	
	static public bool IsLoadLevelControl()
	{
		return _isLoadLeveling;
	}

	static public bool isCanControl()
	{
		if(IsLoadLevelControl())
		{
			return false;
		}
		return true;
	}
	
	void OnLevelWasLoaded ()
	{
		Debug.Log("LoadLevel Event");
		
		_isLoadLeveling = false;

		Resources.UnloadUnusedAssets();

		if(Application.loadedLevelName == "Animals")
		{
			// For Ocean this loads "GameOcean"; the returned instance is not kept in a field.
			getGameObjectFrom("Game" + theGameScene.ToString());
		}
	}
	
	void OnApplicationQuit()
	{
	}

	static public void OnLevelBackButton(string level = "")
	{
		if(!isCanControl()) return;
		
		// Does not set the load flag; the Home load runs from the overlay's callback about a
		// second later.
		AniSceneLoading.get().setLoadCompleteCallBack( ()=>{
			Application.LoadLevel("Home");
		});
	}

	static public void OnLevelHomeButton()
	{
		if(!isCanControl()) return;
		
		Application.Quit();
		Debug.Log("Game Application Quit");
	}

	static public void OnLevelSelect(AniInterfaceControl.GameScene mScene)
	{
        // No isCanControl check here: AniLevelSelect flags a load before its overlay calls this,
        // so such a check would stop it.
        switch (mScene)
        {
		case AniInterfaceControl.GameScene.Forest:AniSound.bgm_02();break;
		case AniInterfaceControl.GameScene.Africa:AniSound.bgm_03();break;
		case AniInterfaceControl.GameScene.Farm: AniSound.bgm_04();break;
		case AniInterfaceControl.GameScene.Ocean:AniSound.bgm_05();break;
        }
		
		getSingleton.setTheGameScene(mScene);

		Application.LoadLevel("Animals");
	}

	static public void OnLevelBack()
	{
		if(!isCanControl()) return;

		if(SCSound.Single.IsBackgroundMusicPlaying())
		{
			SCSound.Single.StopBackgroundMusic();
		}

		sendLoadLevel();
		AniSceneLoading.get().setLoadCompleteCallBack( ()=>{
			Application.LoadLevel("Levels");
		});
	}

	static public GameObject getAnimalFromId(int id)
	{ 
		return getGameObjectFrom("Ani" + id);
	}

	static public GameObject getGameObjectFrom(string id)
	{
		// A missing prefab returns null, logging an error in debug builds only.
		GameObject mGameObject = Resources.Load(id , typeof(GameObject)) as GameObject;
		
		if(mGameObject != null)
		{
			return Instantiate(mGameObject) as GameObject;
		}
		
		if(Debug.isDebugBuild)
		{
			Debug.LogError("no resource");
		}
		
		return null;
	}


	//2D interface manager
	public void OnClickAnimalsToJigsaw(int type)
	{
		AniSceneLoading.get().setLoadCompleteCallBack( ()=>{
			Singleton<AniGameJigsaw>.Single.onEnterScene(type);
		});
	}

	public void OnExitJigsawScene()
	{
		// get spawns a fresh overlay; with a null callback it only shows and then destroys itself.
		AniSceneLoading.get().setLoadCompleteCallBack(null);
	}

	static public bool IsCannotClick()
	{
		if(AniSceneLoading.IsLevelLoading())
		{
			return true;
		}
		
		return false;
	}
}
