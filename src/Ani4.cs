/*
 * Alternates RUN_STATE between 0 and 1. The exit handler sets 0 and picks an idle of 3 to 8
 * seconds, and the idle-end handler sets 1 once that time has passed. AnimEventHouSound plays the
 * laohu scene sound.
 */
using UnityEngine;


public class Ani4 : AnimalRunBase {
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
        // Random.Range(2, 8) on ints is 2..7, so with the +1 the idle lasts 3 to 8 whole seconds.
        SetIntervalTime(Random.Range(2, 8) + 1);
        animator.SetInteger(RUN_STATE, 0);
    }

    //here, next state
    private void AnimEventEndIdeState()
    {
        // If this handler runs again before the idle has run out, it changes nothing.
        if (Time.time - _whenTime > _intervalTime)
        {
            if (Random.value > 0.5f)
            {
                animator.SetInteger(RUN_STATE, 1);
            }
            else
            {
                animator.SetInteger(RUN_STATE, 1);
            }
        }
    }

    private void AnimEventHouSound()
    {
        AniSound.changjing_laohu();
    }

    private float _whenTime;
    private float _intervalTime;
}
