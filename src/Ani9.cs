/*
 * Each time the idle-end handler finds its timer spent, it fires the animator's "water" trigger
 * and re-arms the timer. EnterWater spawns an AniSpoutWater and plays the daxiang sound.
 */
using UnityEngine;

public class Ani9 : AnimalRunBase
{
    private enum S_STATE
    {
		S_IDE,
		S_MILKING,
		S_GRAZING,
	}
    
    private void EnterWater()
    {
        AniSpoutWater.get();
        AniSound.changjing_daxiang();
    }
    private void SetWhenTime(float t)
    {
        _whenTime = t;
    }

    private void SetIntervalTime(float t)
    {
        _intervalTime = t;
    }
    

    private void AnimEventEndIdeState()
    {
        if (Time.time - _whenTime > _intervalTime)
        {
            animator.SetTrigger("water");
            SetWhenTime(Time.time);
            // Random.Range(8, 15) on ints gives 8..14, so the next trigger comes 9 to 15 seconds
            // later.
            SetIntervalTime(Random.Range(8, 15) + 1);
        }
    }

    private float _whenTime;
    private float _intervalTime;
}
