/*
 * Adds a trigger circle of radius 5 at the fish's parent origin. The first touch-down on it starts
 * the shoal sequence on the linked fish. The trigger then turns off its own touch handling and
 * destroys itself, so the sequence starts only once.
 */
using UnityEngine;

public class OnTriggerShoalOfFish : SCTouchBase2D {

	private PuzzleFish fish;

	static public GameObject OnInitstance(PuzzleFish p) {

		GameObject resource = new GameObject ("OnTriggerShoalOfFish");
		resource.transform.parent = p.transform.parent;
		resource.transform.localPosition = Vector3.zero;

		CircleCollider2D circleCollider = resource.AddComponent<CircleCollider2D>();
		circleCollider.radius = 5.0f;
		circleCollider.isTrigger = true;

		OnTriggerShoalOfFish onTriggerShoalOfFish = resource.AddComponent<OnTriggerShoalOfFish>();
		onTriggerShoalOfFish.fish = p;

		return resource;
	}



	public override bool OnTouchDown(Vector3 T) {

		if (Debug.isDebugBuild) {
			Debug.Log ("click down OnTriggerShoalOfFish");
		}

		fish.onTriggerShoalOfFish ();
		CloseTouchEvent ();
		Destroy (gameObject);

		return false;
	}

}
