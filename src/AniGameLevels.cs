/*
 * Starts the bgm_02 background track from AniSound when the singleton starts.
 */
using UnityEngine;

public class AniGameLevels : Singleton<AniGameLevels>
{
	
	void Start ()
    {
        AniSound.bgm_02();
    }
}
