/*
 * Mother duck for the jigsaw reward. In Start it spawns three ducklings from Puzzle/Puzzle14_0 at
 * fixed offsets beside itself. Each frame it eases them toward those offsets from its current
 * position, so they trail behind it. The ducklings are destroyed when the puzzle exits, and
 * OnDestroy removes every object tagged small_duck.
 */
using UnityEngine;

public class PuzzleDuck : Puzzle1 {

	private GameObject[] Xiaoyazi;
	
	private Vector3[]	offsetList = new Vector3[]{
		new Vector3 (1.0f, -0.35f, 0.2f),
		new Vector3 (1.5f, -0.35f, 0.2f),
		new Vector3 (2.0f, -0.35f, 0.2f)
	};


	// Use this for initialization
	protected override void Start () {

		if (Debug.isDebugBuild) {
			Debug.Log ("OnStart can Virtual");
		}

		// Sets the exit timers in Puzzle1 before the ducklings are created.
		base.Start ();

		GameObject _resource = Resources.Load ("Puzzle/Puzzle14_0", typeof(GameObject)) as GameObject;
		if (null != _resource && null != offsetList && offsetList.Length > 0) {

			Xiaoyazi = new GameObject[offsetList.Length];
			for (int i = 0; i < offsetList.Length; i++)
			{
				Xiaoyazi[i] = Instantiate (_resource) as GameObject;
				Xiaoyazi[i].transform.position = transform.position + offsetList[i];
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if (null != Xiaoyazi && Xiaoyazi.Length > 0) {
			Vector3 dp = transform.position;

			for (int i = 0; i < Xiaoyazi.Length; i++)
			{
				// A factor of deltaTime*8 closes about 13% of the gap per frame at 60 fps (8/60),
				// so the ducklings lag and then catch up smoothly.
				Xiaoyazi[i].transform.position = Vector3.Lerp(Xiaoyazi[i].transform.position, dp + offsetList[i], Time.deltaTime * 8.0f);
			}

		}

	}
	
	void OnDestroy() {

		GameObject[] xiaoyazi = GameObject.FindGameObjectsWithTag ("small_duck");
		if (null != xiaoyazi) {
			for (int i = 0; i < xiaoyazi.Length; i++)
			{
				Destroy(xiaoyazi[i]);
			}
		}

	}

	protected override void OnDestroyPuzzleObject()
	{
		if (null != Xiaoyazi && Xiaoyazi.Length > 0) {
			for (int i = 0; i < Xiaoyazi.Length; i++)
			{
				Destroy(Xiaoyazi[i]);
			}
		}
	}

	void AnimEventYazi()
	{
		AniSound.pingtu_ya ();
	}


}
