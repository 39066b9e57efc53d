using UnityEngine;

public class AniHomeTitle : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Target for an animation event. It must exist so the event finds a receiver.
	/// </summary>
	void AnimEventComplete()
	{
	}
}
