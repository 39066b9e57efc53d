/*
 * Gives subclasses the same press tracking as the 3D touch base, but on the 2D root. hadclickdown
 * gates moves and the release on what OnTouchDown returned. A release over the 2D collider goes to
 * OnTouchUp, and when that returns false or the release is off the collider, OnTouchOver runs.
 */
using UnityEngine;

public class SCTouchBase2D : SCTouchBaseRoot2D
{
    private bool hadclickdown = false;

    private bool canDragOutState = false;

    public virtual bool OnTouchDown(Vector3 T)
    {
        return true;
    }

    public virtual bool OnTouchMove(Vector3 T)
    {
        return true;
    }

    public virtual bool OnTouchUp(Vector3 T)
    {
        return true;
    }

    public virtual bool OnDragOut()
    {
        return true;
    }
    public virtual void OnTouchOver(Vector3 T)
    {
    }

    protected override void OnTouchBaseDown(Vector3 T)
    {

        if (OnTouchDown(getWorldPosition(T)))
        {
            hadclickdown = true;
        }
    }
    protected override void OnTouchBaseMove(Vector3 T)
    {
        if (hadclickdown == true)
        {
            // While canDragOutState is false, as it starts, moves off the collider still reach
            // OnTouchMove.
            if (JudgeRayHitButton(T) == false && canDragOutState)
            {
                {
                    if (OnDragOut())
                    {
                        hadclickdown = false;
                    }
                }
                return;

            }

            if (!OnTouchMove(getWorldPosition(T)))
            {
                hadclickdown = false;
            }
        }

    }
    protected override void OnTouchBaseUp(Vector3 T)
    {
        if (hadclickdown == false)
        {
            return;
        }


        Vector3 point = getWorldPosition(T);

        if (JudgeRayHitButton(T))
        {
            if (OnTouchUp(point))
            {
                hadclickdown = false;
            }
        }
        if (hadclickdown == true)
        {
            OnTouchOver(point);
        }
        // Cleared after every release, so the next gesture needs a new accepted down.
        hadclickdown = false;

    }


    private Vector3 getWorldPosition(Vector3 mouse)
    {
        return Camera.main.ScreenToWorldPoint(mouse);
    }
}
