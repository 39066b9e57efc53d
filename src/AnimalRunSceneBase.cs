/*
 * Runs an idle/active cycle through the animator's runstate integer, driven by animation events.
 * AnimEventEndIdeState switches to the milking state once the random idle interval has passed, and
 * starts an active period of 5 to 9 seconds. AnimEventExitRunState goes back to idle only after
 * that period ends, and draws a new idle interval.
 */
using UnityEngine;

public class AnimalRunSceneBase : AnimalRunBase {

	enum S_STATE{
		S_IDE  =  0,
		S_MILKING ,
		S_GRAZING	 ,
	};

	private float _whenTime = 0.0f;
	private float _intervalTime = 0.0f;
	private float _stateTime = 0.0f;
	private float _stateInternalTime = 0.0f;

	void  SetWhenTime(float t)
	{ 
		_whenTime = t;
	}
	
	void  SetIntervalTime(float t)
	{
		_intervalTime = t;
	}

	void AnimEventExitRunState()
	{
		if (!CanExitState ()) {
			return;		
		}
		
		ExitRunState ();
	}
	
	void ExitRunState()
	{
		// to ide run state add ide timer
		SetWhenTime (Time.time);
		// Random.Range with ints excludes the upper bound, giving 2 to 7; adding 1 makes the idle
		// interval 3 to 8 seconds.
		SetIntervalTime (Random.Range (2, 8) + 1);
		animator.SetInteger (RUN_STATE, (int)AnimalRunSceneBase.S_STATE.S_IDE);
	}




	void AnimEventEndIdeState()
	{
		// Checked each time the idle clip raises this event; until the interval has passed, the
		// animator stays idle.
		if (Time.time - _whenTime > _intervalTime) {
			// run state
			animator.SetInteger (RUN_STATE, (int)AnimalRunSceneBase.S_STATE.S_MILKING);
			EnterState ();
		}
	}

	void  SetStateTime(float t)
	{ 
		_stateTime = t;
	}
	
	void  SetStateInternalTime(float t)
	{
		_stateInternalTime = t;
	}



	void EnterState()
	{
		SetStateTime (Time.time);
		SetStateInternalTime (Random.Range(5, 10));
	}

	bool CanExitState()
	{
		if ((Time.time - _stateTime) < _stateInternalTime) {
			return false;		
		}
		
		return true;	
	}



}
