/*
 * Switches between idle and RUN_STATE 1 using two timers. After 3 to 8 seconds of idle, the
 * idle-end handler sets 1 and EnterState picks a stay of 5 to 9 seconds. During that stay the exit
 * handler ignores every request to return to 0.
 */
using UnityEngine;

public class Ani16 : AnimalRunBase
{
    private void SetWhenTime(float t)
    {
        _whenTime = t;
    }

    private void SetIntervalTime(float t)
    {
        _intervalTime = t;
    }
    
    private enum S_STATE
    {
		S_IDE,
		S_MILKING,
		S_GRAZING,
	}

    private void AnimEventExitRunState()
    {
        if (!CanExitState()) return;
        SetWhenTime(Time.time);
        // Random.Range(2, 8) on ints gives 2..7, and adding 1 makes the idle last 3..8 seconds.
        SetIntervalTime(Random.Range(2, 8) + 1);
        animator.SetInteger(RUN_STATE, 0);
    }

    private void AnimEventEndIdeState()
    {
        if (Time.time - _whenTime > _intervalTime)
        {
            animator.SetInteger(RUN_STATE, 1);
            EnterState();
        }
    }

    private void SetStateTime(float t)
    {
        _stateTime = t;
    }

    private void SetStateInternalTime(float t)
    {
        _stateInternalTime = t;
    }

    private void EnterState()
    {
        SetStateTime(Time.time);
        // The integer range excludes 10, so the stay lasts 5 to 9 seconds before CanExitState
        // returns true.
        SetStateInternalTime(Random.Range(5, 10));
    }

    private bool CanExitState()
    {
        if (Time.time - _stateTime < _stateInternalTime)
            return false;
        return true;
    }

    private void AnimEventWangSound()
    {
        AniSound.changjing_gou();
    }
    
    private float _whenTime;
    private float _intervalTime;  //idle time

    private float _stateTime;
    private float _stateInternalTime;
}
