/*
 * Times an idle pause for an animal: the begin event records the start time, picks a random wait
 * and sets the run state to 0, and the stop event sets it to 1 once that wait has passed.
 */
using UnityEngine;

public class Ani1 : AnimalRunBase
{
    private float _animTime;
    private float _waitTime;

    void SetAnimTime(float t)
    {
        _animTime = t;
    }
    void SetWaitTime(float t)
    {
        _waitTime = t;
    }

    private Animator _animtor;

    void Start()
    {
        _animtor = animator;
     

    }
    void Update()
    {
    
    }
    void AnimIdeBeginStateEvent()
    {
        SetAnimTime(Time.time);
        // The int overload of Random.Range excludes 7, so the wait is 2 to 7 whole seconds.
        SetWaitTime(Random.Range(1,7) + 1);
        _animtor.SetInteger(RUN_STATE, 0);
    }

    void AnimIdeStopStateEvent()
    {
        if(Time.time - _animTime > _waitTime)
        {
            _animtor.SetInteger(RUN_STATE,1);
        }

    }
    void AnimEventHouzisound()
    {
        AniSound.changjing_houzi();
    }

    
}
