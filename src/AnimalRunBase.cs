/*
 * Base for touchable running animals. A touch-up reads an animal id from the root object's name
 * and passes it to AniInterfaceControl to open that animal's jigsaw. The animator is paused while
 * the object is off screen and resumed with its saved speed when it is visible again.
 */
using UnityEngine;

public class AnimalRunBase : SCTouchBase2D {

	protected const string RUN_STATE = "runstate";

	/// <summary>
	/// -1 means no speed has been saved yet, so OnBecameVisible leaves the animator alone until the
	/// object has been hidden once.
	/// </summary>
	private float _animatorSpeed = -1.0f;

	public override bool OnTouchUp(Vector3 T) 
	{
		string name = transform.root.name;
		
		// Characters 3 and 4 of the root name are read as digits. "12" there gives id 12, "7x"
		// gives 7, and a non-digit at index 3 gives -1. The name needs at least five characters or
		// the indexing throws.
		int first = name[3];
		int second = name[4];
		
		int id = -1;
		if (first >= '0' && first <= '9') {
			if (second >= '0' && second <= '9') {
				id = 10 * (first - '0') + (second - '0');
			}
			else
			{
				id = first - '0';
			}
		}
		
		AniInterfaceControl.getSingleton.OnClickAnimalsToJigsaw (id);
		Debug.Log (name + " " + id);
		return true;
	}


	public virtual void OnInitInstance()
	{
	}

	private void OnBecameVisible() {

		if (_animatorSpeed > -1.0f) {
			animator.speed = _animatorSpeed;
		}
	}

	private void OnBecameInvisible() {

		_animatorSpeed = animator.speed;
		animator.speed = 0.0f;
	}


	protected bool isVisiable()
	{
		if( null != sprender )
		{
			return sprender.isVisible;
		}
		
		return false;
	}
}
