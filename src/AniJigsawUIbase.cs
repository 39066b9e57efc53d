using UnityEngine;

public class AniJigsawUIbase : SCGameUI 
{

	// Use this for initialization
	void Start () 
	{	
	}
	/// <summary>
	/// Refreshes the UI by running the base setup again.
	/// </summary>
	public void onUpdateUI()
	{
		onStart();
	}
}
