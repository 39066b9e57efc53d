/*
 * Button that, unless an overlay is loading, sends the method named by dothing to its GameObject,
 * such as OnButtonBack or OnButtonUpdate, which drive the jigsaw and play a sound.
 */
using UnityEngine;

public class AniJigsawEvent : SCTouchButton2D 
{
	public string dothing = string.Empty;
	
	public override void OnClick()
	{
		if(AniInterfaceControl.IsCannotClick()) return;

		base.SendMessage(dothing,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnButtonBack()
	{
		if(Debug.isDebugBuild)
		{
			Debug.Log("AniJigsawEvent OnButtonBack");
		}
		
		Singleton<AniGameJigsaw>.Single.onExitScene();
		AniSound.button_fanhui_dianji_01();
	}
	
	void OnButtonUpdate()
	{
		if(Debug.isDebugBuild)
		{
			Debug.Log("AniJigsawEvent OnButtonUpdate");
		}
		
		Singleton<AniGameJigsaw>.Single.onRefreshScene();
		AniSound.window_tanchu();
	}
}
