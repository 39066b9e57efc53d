/*
 * The exit handler sets RUN_STATE to 0 and starts a 3 to 8 second idle timer, but only when
 * CanExitState allows it. The idle-end handler sets 2 once the timer has elapsed.
 */
using UnityEngine;

public class Ani14 : AnimalRunBase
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
        if (!CanExitState()) return;
        SetWhenTime(Time.time);
        SetIntervalTime(Random.Range(2, 8) + 1);
        animator.SetInteger(RUN_STATE, 0);
    }

    private void AnimEventEndIdeState()
    {
        // While both fields are still 0, this test passes as soon as Time.time is above 0.
        if (Time.time - _whenTime > _intervalTime)
        {
            animator.SetInteger(RUN_STATE, 2);
        }
    }

    private bool CanExitState()
    {
        return false;
    }

    private float _whenTime;
    private float _intervalTime;
}
