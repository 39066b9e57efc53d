/*
 * Spawns a ripple from Ani10Ripple at the fixed world position (4.7, -3.38, 1) whenever
 * EventRipple runs.
 */
using UnityEngine;

public class Ani10 : AnimalRunSceneBase
{
    //here, ripple event
    private void EventRipple()
    {
        Ani10Ripple script = Ani10Ripple.get();
        script.transform.position = new Vector3(4.7f, -3.38f, 1f);
    }
}
