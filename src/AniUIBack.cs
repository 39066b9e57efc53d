/*
 * Button handler that logs the click and asks AniInterfaceControl to go back to the level home.
 */
using UnityEngine;

public class AniUIBack : MonoBehaviour {

	public void OnClickHomeButton()
	{
		Debug.Log ("Home button onclick");
		AniInterfaceControl.OnLevelHomeButton ();
	}
}
