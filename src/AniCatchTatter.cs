/*
 * Makes one puzzle piece draggable and snaps it home. Grabbing lifts and enlarges the piece and
 * stops its body, and dragging makes it follow the touch at a depth shared by all pieces.
 * Releasing it over the target slot tweens it there; after that it destroys itself, reveals the
 * slot and reports to its AniBomb.
 */
using UnityEngine;

public class AniCatchTatter : SCTouchBase2D
{
    //here, set depth
    private static float lastDepth = -0.0008f;
    private const float depthStep = 0.0008f;

    private Transform destination;
    private AniBomb bombScript;

    //here, init the data
    public void onInitData(Transform d, AniBomb script)
    {
        destination = d;
        bombScript = script;

        Vector3 p = transform.localPosition;
        p.z = lastDepth;
        transform.localPosition = p;
    }
    
    public override bool OnTouchDown(Vector3 T)
    {
        AniSound.daoju_dianji_01();
        // While it is a trigger, the held piece passes through the other pieces instead of pushing
        // them.
        collider2D.isTrigger = true;

        if (null != rigidbody2D)
        {
            rigidbody2D.Sleep();
        }

        transform.localEulerAngles = Vector3.zero;
        transform.localScale = Vector3.one * 1.2f;
        lastDepth -= depthStep;
        return true;
    }
    
    public override bool OnTouchMove(Vector3 T)
    {
        T.z = lastDepth;
        transform.position = T;
        return true;
    }
    
    public override bool OnTouchUp(Vector3 T)
    {
        // Succeeds only if the target slot's position lies inside this piece's collider; otherwise
        // it returns false and the piece stays where it was dropped.
        if (collider2D.OverlapPoint(destination.position) == true)
        {
            CloseTouchEvent();
            transform.localEulerAngles = Vector3.zero;

            iTween.MoveTo(gameObject, iTween.Hash("position", destination.position, "time", 0.5f));   //here, moveto true position
            // iTween calls EventOnComplete on this object when the scale tween ends, 0.1 s after
            // the 0.5 s move has finished.
            iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.6f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "EventOnComplete"));
            AniSound.daoju_fanghao_01();
            return true;
        }
        return false;
    }

    //here, complete touch
    public override void OnTouchOver(Vector3 T) {
        AniSound.daoju_songkai();
        transform.localScale = Vector3.one;
        // Turning the trigger off again lets the released piece collide with the others.
        collider2D.isTrigger = false;
    }

    //event, on complete
    void EventOnComplete()
    {
        // Destroy takes effect at the end of the frame, so the next two lines still run.
        // gameObject is the same copy that AniBomb holds in its list.
        Destroy(gameObject);
        destination.gameObject.SetActive(true);
        bombScript.onCompleteListener(gameObject);
    }
}
