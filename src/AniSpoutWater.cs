/*
 * Spawns a water-spout object from the "SpoutWater" prefab and destroys it five seconds after
 * Start. The no-argument get loads the prefab once into a static cache and instantiates it.
 * get(Transform) also parents the copy and offsets it. It then records the resulting world
 * position, so Start keeps that spot instead of the fixed default.
 */
using UnityEngine;

public class AniSpoutWater : MonoBehaviour {

	private Vector3 defaultPosition = new Vector3 (3.2f, -1.6f);

	// Use this for initialization
	private void Start () {

		transform.position = defaultPosition;
		Destroy (gameObject, 5.0f);
	}

	static private GameObject _resource = null;
	static public AniSpoutWater get(Transform daxiang)
	{
		AniSpoutWater aniSpoutWater = get();
		aniSpoutWater.transform.parent = daxiang;
		aniSpoutWater.transform.localPosition = new Vector3 (-1.65f, 0.3f, 1.0f);
		// Start writes defaultPosition into transform.position, so storing the parented world
		// position here stops Start from moving the spout back to (3.2, -1.6).
		aniSpoutWater.defaultPosition = aniSpoutWater.transform.position;

		return aniSpoutWater; 
	}

	static public AniSpoutWater get()
	{
		if (null == _resource)
		{
			_resource = Resources.Load ("SpoutWater", typeof(GameObject)) as GameObject;

		}

		GameObject resource = Instantiate (_resource) as GameObject;
		AniSpoutWater aniSpoutWater = resource.GetComponent<AniSpoutWater> ();

		return aniSpoutWater;
	}


	static public T get<T>(string mResource) where T : MonoBehaviour
	{
		// Unlike get(), this loads the prefab again on each call; the static cache is not used.
		GameObject _resource  = Resources.Load (mResource, typeof(GameObject)) as GameObject;

		GameObject resource = Instantiate (_resource) as GameObject;
		T t = resource.GetComponent<T> ();
		
		return t;
	}


	static public void Test()
	{
		get<AniSpoutWater> ("SpoutWater");
	}

}
