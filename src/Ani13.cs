/*
 * Alternates the RUN_STATE integer between 0 and 2. The exit handler sets 0 and starts an idle
 * timer of 3 to 8 whole seconds, and the idle-end handler sets 2 once that timer has run out.
 */
using UnityEngine;

public class Ani13 : AnimalRunBase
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
        // Random.Range(2, 8) on ints excludes 8, so it yields 2..7, and adding 1 gives 3..8
        // seconds.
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

    private void AnimEventSoundCheneat()
    {
        AniSound.chanjing_muji();
    }

    private float _whenTime;
    private float _intervalTime;
}
