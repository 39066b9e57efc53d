/*
 * Level button for one GameScene that eases to 1.15 scale while hovered and ignores touches while
 * "Ad/UIRoot/PanelAd" exists. A click on a button without a "util_lock" child stops the music,
 * flags a load, closes its own touch handling and opens a loading overlay whose callback selects
 * the scene. With a lock child, the click only puts the touch root into nothing mode. Start
 * destroys this button's own lock child.
 */
using UnityEngine;

public class AniLevelSelect : SCTouchButton2D
{
	public AniInterfaceControl.GameScene mScene;

	float mtime = 0;

	bool isClickLevel = false;

	Vector3 desScale = Vector3.one;

	public override void OnSpriteSource ()
	{
		desScale = Vector3.one;
		mtime = 0;
		base.OnSpriteSource ();
	}

	public override void OnSpriteDestion ()
	{
		desScale = Vector3.one * 1.15f;
		mtime = 0;
		base.OnSpriteDestion ();
	}

	public override void OnUpdate ()
	{

		// Same ease as AniHandle, ending on desScale about 0.2 s after each hover change.
		if(mtime <= 0.2f)
		{
			transform.localScale = Vector3.Lerp(transform.localScale , desScale , mtime / 0.2f);

			mtime += Time.deltaTime;
		}

		if(isClickLevel)
		{
			// Only after setIsClick: scale 1.15 gives (1.15 - 1) / 6 = 0.025, and scale 1 or less
			// gives 0.
			float v = (transform.localScale.x >= 1) ? (transform.localScale.x - 1) / 6f: 0;

			renderer.material.SetFloat("_value" , v);
		}
					
	}

	public override bool OnTouchDown (Vector3 T)
	{
		if(IsAd()) return false;

		return base.OnTouchDown (T);
	}

	public override void OnClick()
	{
		if(IsAd()) return;

		AniSound.button_kaishi_dianji();

		if(null != transform.FindChild("util_lock"))
		{
			SCTouchBaseRoot2D.SetNothingMode();

			return;
		}

		if(SCSound.Single.IsBackgroundMusicPlaying())
		{
			SCSound.Single.StopBackgroundMusic();
		}

		AniSound.window_moshi();

		AniInterfaceControl.sendLoadLevel();

		CloseTouchEvent();

		// FadeOutScene runs about 1 s later, from the overlay's Start.
		AniSceneLoading.get().setLoadCompleteCallBack(FadeOutScene);
	}

	void setIsClick()
	{
		isClickLevel = true;
	}

	void FadeOutScene()
	{
		AniInterfaceControl.OnLevelSelect(mScene);
	}

	bool IsAd()
	{
		GameObject g = GameObject.Find("Ad/UIRoot/PanelAd");

		if(g)
		{
			return true;
		}

		return false;
	}

	void OnGUI01()
	{
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, 
		                            new Vector3 (Screen.width / 1024f, Screen.height / 768f, 1));

		if(GUI.Button(new Rect(452,10,120,70) , "UnLock"))
		{
			RemoveAllLockSprite();
		}
	}

	void Start()
	{
		AniSound.OnInitScript();

		JudgeUpdateUI();
	}

	void _onPaySuccessCallBack()
	{
		RemoveAllLockSprite();

		if(Debug.isDebugBuild)
		{
			Debug.Log("_onPaySuccessCallBack");
		}
		// Both callbacks return the touch root to running mode after a locked click set nothing
		// mode.
		SCTouchBaseRoot2D.SetRunningMode();
	}
	
	void _onCloseCallBack()
	{
		if(Debug.isDebugBuild)
		{
			Debug.Log("_onCloseCallBack");
		}
		SCTouchBaseRoot2D.SetRunningMode();
	}

	void JudgeUpdateUI()
	{
		Transform mChild = transform.FindChild("util_lock");
		
		if(mChild != null)
		{
			Destroy(mChild.gameObject);
		}
	}

	void RemoveAllLockSprite()
	{
		// Clears every tagged lock in the scene, not only this button's child.
		GameObject[] mGameObject = GameObject.FindGameObjectsWithTag("util_lock");
		
		if(mGameObject != null)
		{
			for(int i = 0 ; i < mGameObject.Length ; i++)
			{
				Destroy(mGameObject[i]);
			}
		}
	}
}
