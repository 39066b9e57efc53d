/*
 * At startup this creates the navigation singleton and seeds Unity's random generator from clock
 * ticks cast to int.
 */
using UnityEngine;

public class AniLogoScript : MonoBehaviour
{
	const string appstore_id = "YOUR_APPSTORE_PRODUCT_ID";
	const string googleplay_id = "game_unlock";
	const string googleplay_base64 = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	// Use this for initialization
	void Start ()
	{		
		AniInterfaceControl.getSingleton.ExternalCall();

		Random.seed = (int)System.DateTime.Now.Ticks;
	}
}
