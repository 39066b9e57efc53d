/*
 * The exit handler sets RUN_STATE to 0 and starts a 2 to 5 second idle timer. The idle-end handler
 * moves to 2 once that timer has passed.
 */
using UnityEngine;


public class Ani6 : AnimalRunBase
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
        // Random.Range(1, 5) on ints yields 1..4, so the idle spans 2..5 seconds.
        SetIntervalTime(Random.Range(1, 5) + 1);
        animator.SetInteger(RUN_STATE, 0);
    }

    private void AnimEventEndIdeState()
    {
        if (Time.time - _whenTime > _intervalTime)
        {
            if (Random.value > 0.5f)
            {
                animator.SetInteger(RUN_STATE, 2);
            }
            else
            {
                animator.SetInteger(RUN_STATE, 2);
            }
        }
    }

    private float _whenTime;
    private float _intervalTime;
}
