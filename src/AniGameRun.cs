/*
 * On start, caches the AniInterfaceControl singleton and, through a coroutine, plays the
 * daoju_diaoluo sound 0.7 seconds later.
 */
using UnityEngine;
using System.Collections;

public class AniGameRun : Singleton<AniGameRun>
{
    protected AniInterfaceControl mInterface;
	// Use this for initialization
	void Start () {
	    
        mInterface = AniInterfaceControl.getSingleton;
        StartCoroutine(WaitToPlaySound());
	}

    private IEnumerator WaitToPlaySound()
    {
        yield return new WaitForSeconds(0.7f);
        AniSound.daoju_diaoluo();
    }
}
