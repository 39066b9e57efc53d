/*
 * Moves RUN_STATE among the S_STATE values IDE 0, SLEEP 1 and STANDUP 2. After an idle of 2 to 5
 * seconds, the idle-end handler picks sleep or stand-up with about even odds. Choosing sleep
 * starts a sleep timer of 6 to 11 seconds. While RUN_STATE is still SLEEP and that timer is
 * running, the exit handler will not return to idle.
 */
using UnityEngine;



public class Ani5 : AnimalRunBase {

    private enum S_STATE
    {
        IDE,
        SLEEP,
		STANDUP,
	}
    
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
        // Only the sleep state is held back; from any other value the exit goes through at once.
        if (animator.GetInteger(RUN_STATE) == (int)S_STATE.SLEEP)
        {
            if (Time.time - _sleepTime < _sleepInterval)
                return;
        }
        
        SetWhenTime(Time.time);
        // Random.Range(1, 5) on ints gives 1..4, so the idle lasts 2..5 seconds.
        SetIntervalTime(Random.Range(1, 5) + 1);
        animator.SetInteger(RUN_STATE, 0);
    }

    private void AnimEventEndIdeState()
    {
        if (Time.time - _whenTime > _intervalTime)
        {
            
            // Random.value lies in [0, 1], so this is roughly a 50% chance of entering sleep.
            if (Random.value > 0.5f)   //sleep time
            {
                animator.SetInteger(RUN_STATE, 1);
                EnterSleepState();
            }
            else
            {
                animator.SetInteger(RUN_STATE, 2);
            }
        }
    }
    private void SetSleepTime(float t)
    {
        _sleepTime = t;
    }

    private void SetSleepInterval(float t)
    {
        _sleepInterval = t;
    }
    
    private void EnterSleepState()
    {
        SetSleepTime(Time.time);
        // The integer range excludes 12, so sleep lasts 6 to 11 seconds.
        SetSleepInterval(Random.Range(6, 12));
    }

    private void AnimEventSleepSound()
    {
        AniSound.changjing_xiong();
    }

    private float _whenTime;
    private float _intervalTime;

    private float _sleepTime;
    private float _sleepInterval;
}
