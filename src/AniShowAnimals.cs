/*
 * At Start, pairs each direct child that has children with its first child as a shadow. The shadow
 * takes the parent's name, moves up to this object and becomes a trigger on layer 2. The parent
 * becomes a draggable animal, lifted 128 * 0.06 = 7.68 units, put at z -0.5 and given AniHandle.
 */
using UnityEngine;
using System.Collections.Generic;

public class AniShowAnimals : Singleton<AniShowAnimals>
{

	List<GameObject> animalsShadow = new List<GameObject>();

	List<GameObject> animalHit = new List<GameObject>();

	void Start () 
	{
		ShowAnimals();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// 显示动物.
	/// </summary>
	void ShowAnimals()
	{
		for(int i = 0 ; i < transform.childCount ; i++)
		{
			Transform child = transform.GetChild(i);

			if(child.childCount > 0)
			{
				Transform ShadowChild = child.GetChild(0);

				TheSameIdentityOfHit(ShadowChild , child);

				animalsShadow.Add(ShadowChild.gameObject);

				animalHit.Add(child.gameObject);
			}
		}

		//shadow		
		foreach(GameObject mGameObject in animalsShadow)
		{
			// Reparenting happens after the scan so childCount and indices stay fixed during it.
			mGameObject.transform.parent = transform;

			mGameObject.collider2D.isTrigger = true;

			// Layer 2 is Unity's built-in Ignore Raycast layer.
			mGameObject.layer = 2;
		}
		
		//hit object
		FallingFromTheSky();
	}


	/// <summary>
	/// 让动物的阴影与动物hit object同名.
	/// </summary>
	void TheSameIdentityOfHit(Transform t1 , Transform t2)
	{
		t1.name = t2.name;
	}

	//fall A sky
	void FallingFromTheSky()
	{
		foreach(GameObject mGameObject in animalHit)
		{
			Vector3 pos = mGameObject.transform.position;
			
			pos += 128 * 0.06f * Vector3.up;
			pos.z = - 0.5f;
			
			mGameObject.transform.position = pos;

			mGameObject.AddComponent<AniHandle>();
		}
	}

	public List<GameObject> getGameScaneShadow()
	{
		return animalsShadow;
	}

	public bool getGameExistShadow()
	{
		foreach(GameObject mGameObject in animalsShadow)
		{
			if(mGameObject.activeSelf)
			{
				// Returns true only when no shadow is active, which includes an empty list.
				return false;
			}
		}

		return true;
	}
}
