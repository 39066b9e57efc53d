/*
 * Touch button that quits the application when clicked, and hides itself at Start on iPhone
 * builds. The cancel handler puts SCTouchBaseRoot2D back into running mode.
 */
using UnityEngine;

public class AniUIHome : SCTouchButton2D {

	// Use this for initialization
	void Start () {

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			gameObject.SetActive(false);
		}
	}

	public override void OnClick()
	{
		if (Debug.isDebugBuild) {
			Debug.Log ("Back button onclick");
		}

		Application.Quit ();
	}

	private	void EventOnOKButtonClick()
	{
	}

	private void EventOnCacelButtonClick()
	{
		SCTouchBaseRoot2D.SetRunningMode ();
	}
}
