/*
 * Runs the home screen's next button: a click, ignored while a load is pending, disables the
 * collider, shows pClickScale, flags a load and opens "Levels" after 0.5 s; the animation event
 * re-enables the collider.
 */
using UnityEngine;
using System.Collections;

public class AniHomeNext : MonoBehaviour 
{	
	public GameObject pClickScale;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void NguiNextButtonAnimComplete()
	{
		Debug.Log("next button complete");
		if(this.collider != null)
			this.collider.enabled = true;
	}
	
	public void NguiNextButtonClick()
	{
		if(!AniInterfaceControl.isCanControl())return;
		
		if(this.collider != null)
		this.collider.enabled = false;
		pClickScale.SetActive(true);
		Debug.Log("click next button");

		StartCoroutine(WaitForLoadLevel());
	}

	IEnumerator WaitForLoadLevel()
	{
		AniInterfaceControl.sendLoadLevel();
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Levels");
	}
}
