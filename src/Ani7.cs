/*
 * Plays the shizi scene sound through AniSound whenever AnimEventSound runs.
 */
using UnityEngine;

public class Ani7 : AnimalRunSceneBase
{
    //here, shizi sound
    private void AnimEventSound()
    {
        AniSound.changjing_shizi();
    }
}
