/*
 * Sets the RUN_STATE integer to 2 once Time.time has moved more than _intervalTime past _whenTime.
 * The exit handler leaves the animator untouched.
 */
using UnityEngine;
public class Ani2 : AnimalRunBase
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
    }

    private void AnimEventEndIdeState()
    {
        // Both timer fields start at 0, so this test passes as soon as Time.time is positive.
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
