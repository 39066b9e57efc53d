/*
 * The exit handler sets RUN_STATE to 0 and arms an idle timer of 3 to 8 seconds. Once the idle-end
 * handler sees that the timer has expired, it sets 2. A separate handler plays the tuzi sound
 * through AniSound.
 */
using UnityEngine;

public class Ani3 : AnimalRunBase
{
    private void SetWhenTime(float t)
    {
        _whenTime = t;
    }

    private void SetIntervalTime(float t)
    {
        _intervalTime = t;
    }
    
    private void AnimEventExitRunState()
    {
        SetWhenTime(Time.time);
        // Random.Range(2, 8) on ints gives 2..7, so the idle lasts 3..8 seconds.
        SetIntervalTime(Random.Range(2, 8) + 1);
        animator.SetInteger(RUN_STATE, 0);
    }

    private void AnimEventEndIdeState()
    {
        if (Time.time - _whenTime > _intervalTime)
        {
            animator.SetInteger(RUN_STATE, 2);
        }
    }

    //here, tuzi eat something
    private void AnimEventSoundEatsomething()
    {
        AniSound.chanjing_tuzi();
	}

    private float _whenTime;
    private float _intervalTime;
}
