/*
 * Tiger reward animal that shifts its parent three units right after the base timers start, and
 * roars on an animation event.
 */
using UnityEngine;

public class PuzzleTiger : Puzzle1 {

	// Use this for initialization
	protected override void Start () {

		base.Start ();

		transform.parent.position += Vector3.right * 3.0f;
	}

	// laohu
	void AnimEventTigerHouSound()
	{
		AniSound.pingtu_laohu ();
	}
}
