/*
 * Cycles a cow between idle and RUN_STATE 1 using two random timers. After 2 or 3 seconds of idle,
 * the idle-end handler sets 1 and starts a second timer through EnterState. The exit handler
 * refuses to go back to 0 until that second timer, also 2 or 3 seconds, has run out, and then it
 * restarts the idle timer.
 */
using UnityEngine;

//here, niu (milk cow)
public class Ani15 : AnimalRunBase
{
    private enum S_STATE
    {
		S_IDE,
		S_GRAZING,
		S_MILKING,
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
        if (!CanExitState()) return;
        SetWhenTime(Time.time);
        // Random.Range(2, 4) on ints returns 2 or 3 and never 4.
        SetIntervalTime(Random.Range(2, 4));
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

    //here, enter milkcow state
    private void EnterState()
    {
        SetStateTime(Time.time);
        SetStateInternalTime(Random.Range(2, 4));
    }

    private bool CanExitState()
    {
        // Before EnterState has ever run, both fields are 0, so 0 < 0 is false and the exit is
        // allowed.
        if (Time.time - _stateTime < _stateInternalTime)
            return false;
        return true;
    }


    //here, cow moo
    private void AnimEventNainiuMo()
    {
        AniSound.chanjing_niu();
    }

    private float _whenTime;
    private float _intervalTime;

    private float _stateTime;
    private float _stateInternalTime;
}
