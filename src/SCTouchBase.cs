/*
 * Turns the base class's screen-space touch callbacks into overridable down, move, up, drag-out
 * and over hooks that receive world positions. hadclickdown records whether OnTouchDown accepted
 * the press, and moves and the release are ignored until it did. A release over the collider calls
 * OnTouchUp. If that returns false, or the release is off the collider, OnTouchOver runs instead.
 * Subclasses can also turn on drag-out handling and clamp the object inside a rectangle around the
 * main camera.
 */
using UnityEngine;

public class SCTouchBase : SCTouchBaseRoot {
    private bool hadclickdown = false;

    private bool canDragOutState = false;
    private bool canStayScreen = true;
    private Rect moveRect;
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
        if(hadclickdown == true)
        {
            // Leaving the collider ends the move step only after ClearDragOutState has set the
            // flag; OnDragOut returning true also drops the press.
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

            // A move hook returning false ends the press, so later moves and the release are
            // ignored.
            if (!OnTouchMove(getWorldPosition(T)))
            {
                hadclickdown = false;
            }
        }

    }
    protected override void OnTouchBaseUp(Vector3 T)
    {
        if(hadclickdown == false)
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
        // This is reset whichever hooks ran, so each press is handled exactly once.
        hadclickdown = false;
    }


    private Vector3 getWorldPosition(Vector3 mouse)
    {
       return Camera.main.ScreenToWorldPoint(mouse);

    }

    /// <summary>
    /// Does nothing after ClearNotOutScreen() turns clamping off; otherwise x and y are clamped to
    /// moveRect separately.
    /// </summary>
    public virtual void OnPostTouchOver(Vector3 T)
    {
        if(canStayScreen == false)
        {
            return;
        }
        
        getLimitRect();
        Vector3 position = transform.position;
        if (position.x < moveRect.xMin)
        {
            position.x = moveRect.xMin;
        }
        else if (position.x > moveRect.xMax)
        {
            position.x = moveRect.xMax;
        }
       
        if (position.y < moveRect.yMin)
        {
            position.y = moveRect.yMin;
        }
        else if (position.y > moveRect.yMax)
        {
            position.y = moveRect.yMax;
        }
        
        transform.position = position;
        
    }

    private void getLimitRect(float d = 1)
    {
        // A zero width means no rect has been set yet, so it is computed once and then kept; later
        // camera moves do not update it.
        if (moveRect.width <= 0)
        {

            float x = Camera.main.transform.position.x;
            float y = Camera.main.transform.position.y;
            float halfHeight = Camera.main.orthographicSize - d;
            float halfWidth = Camera.main.orthographicSize * Camera.main.aspect - d;
            // Example: camera at (0,0), orthographicSize 5, aspect 1.5 and d 1 give halfHeight 4
            // and halfWidth 6.5, so x runs from -6.5 to 6.5 and y from -4 to 4.
            moveRect = new Rect(x - halfWidth, y - halfHeight, halfWidth + halfWidth, halfHeight + halfHeight);
        }
    }
    protected void ClearDragOutState()
    {
        this.canDragOutState = true;
    }
    protected void ClearNotOutScreen()
    {
        this.canStayScreen = false;
    }
    protected void ClearNotOutScreen(Rect rect)
    {
        this.canStayScreen = true;
        this.moveRect = rect;
    }
    protected void ClearNotOutScreen(float d)
    {
        this.canStayScreen = true;
        // If a rect with positive width already exists, d has no effect and the old rect stays.
        this.getLimitRect(d);
    }
    protected Vector3 FollowPosition(Vector3 T)
    {
        // Keeps the object's own z, so only x and y follow the point.
        T.z = transform.position.z;
        transform.position = T;
        return T;
    }
}
