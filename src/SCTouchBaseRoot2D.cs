/*
 * 2D counterpart of the touch root. It polls the first touch on iOS and Android, or the left mouse
 * button elsewhere, and sends each phase to one target held in the static _single. A press
 * converts the screen point to world space and takes the collider found there by
 * Physics2D.OverlapPoint. Moves and the release go to that target, and the release clears it. A
 * static flag, set by the first Update each frame and cleared in LateUpdate, keeps several
 * instances from polling the same input. Presses pass only when the instance's state bits and the
 * global mode share a bit.
 */
using UnityEngine;

public class SCTouchBaseRoot2D : SCGameBase
{
    
    /// <summary>
    /// Shared by all instances, so input is dispatched only once per frame however many instances
    /// exist.
    /// </summary>
    private static bool usedTouch = false;
    /// <summary>
    /// Target of the current press; null between presses.
    /// </summary>
    private static SCTouchBaseRoot2D _single = null;
    private int sstate = 1;
    protected Collider2D SCollider2D
    {
        get
        {
            if (collider2D == null)
            {

            }
            return collider2D;
        }

    }

    public void CloseTouchEvent()
    {

        // A disabled 2D collider is not returned by OverlapPoint, so presses on this object are
        // skipped.
        SCollider2D.enabled = false;
    }
    public void OpenTouchEvent()
    {
        SCollider2D.enabled = true;
    }


    /// <summary>
    /// Global mode mask ANDed with each instance's sstate when a press arrives.
    /// </summary>
    private static int ggstate = 1;
    public static int GGState
    {
        get
        {
            return ggstate;
        }


    }
    public static void SetRunningMode()
    {
        ggstate = 1;
    }

    public static void SetPauseMode()
    {
        ggstate = 2;
    }

    public static void SetNothingMode()
    {
        ggstate = 0;
    }

    public static void SetCustomMode(int x)
    {
        ggstate = x;
    }

    public void SetStateRunning()
    {
        sstate = 1;
    }

    public void SetStatePause()
    {
        sstate = 2;
    }

    public void SetStateNothing()
    {
        sstate = 0;
    }

    public void SetStateAlling()
    {
        sstate = 3;
    }

    public void SetStateCustom(int x)
    {
        sstate = x;
    }




    

    virtual protected void OnTouchBaseDown(Vector3 T)
    {

    }

    //子类实现该方法
    virtual protected void OnTouchBaseMove(Vector3 T)
    {

    }

    virtual protected void OnTouchBaseUp(Vector3 T)
    {

    }

    public virtual void OnUpdate()
    {

    }

    private static bool JudgeRayHitGloal(Vector3 mousePosition)
    {
        // The z of the screen point, 0 for touch and mouse, serves as depth; with an orthographic
        // camera x and y are unaffected by it.
        Vector3 wp = Camera.main.ScreenToWorldPoint(mousePosition);
        // When several colliders overlap the point, only one of them is returned.
        Collider2D c = Physics2D.OverlapPoint(wp);
        if(c != null)
        {
            // GetComponent gives null when the object lacks this component, and the down handler
            // then skips the press.
            _single = c.gameObject.GetComponent<SCTouchBaseRoot2D>();

        }
        // Returns true even on a miss; a miss leaves _single as it was, which is null after a
        // release.
        return true;
    }
    private static void JudgeRay2ButtonDownGloal(Vector3 mouse)
    {
        if (!JudgeRayHitGloal(mouse))
        {
            return;
        }
        if (_single == null)
        {
            return;
        }
        _single.JudgeRay2ButtonDown(mouse);
    }
    private static void JudgeRay2ButtonGloal(Vector3 mouse)
    {
        if (_single != null)
        {
            _single.JudgeRay2Button(mouse);
        }
    }
    private static void JudgeRay2ButtonUpGloal(Vector3 mouse)
    {
        if (_single != null)
        {
            _single.JudgeRay2ButtonUp(mouse);
        }

        // Cleared even without a target, so each press looks up its own object.
        _single = null;
    }

    private void JudgeRay2ButtonDown(Vector3 mouse)
    {
        // Example: sstate 3 with ggstate 1 gives 1, so the press passes; sstate 2 with ggstate 1
        // gives 0, so it is dropped.
        if ((sstate & ggstate) == 0)
        {
            return;
        }
        OnTouchBaseDown(mouse);
    }

    private void JudgeRay2Button(Vector3 mouse)
    {
        // Moves and releases skip the state-bit check.
        OnTouchBaseMove(mouse);
    }

    private void JudgeRay2ButtonUp(Vector3 mouse)
    {
        OnTouchBaseUp(mouse);
    }


    protected bool JudgeRayHitButton(Vector3 mousePosition)
    {
        Vector3 wp = Camera.main.ScreenToWorldPoint(mousePosition);


        // Tests only this object's own collider against the pointer's world point.
        if(collider2D.OverlapPoint(wp))
        {
            return true;
        }

        return false;
    }

    void Start()
    {


    }


    void Update()
    {

        if (usedTouch == false)
        {
            // The first instance to update this frame claims the input; the rest skip polling
            // until LateUpdate clears the flag.
            usedTouch = true;


            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                if (Input.touchCount > 0)
                {
                    {

                        TouchPhase state = Input.GetTouch(0).phase;
                        // Only touch index 0 is used.
                        Vector3 pos = Input.GetTouch(0).position;
                        switch (state)
                        {
                            case TouchPhase.Began:
                                JudgeRay2ButtonDownGloal(pos);
                                break;
                            case TouchPhase.Moved:
                            case TouchPhase.Stationary:
                                JudgeRay2ButtonGloal(pos);
                                break;
                            case TouchPhase.Ended:
                            case TouchPhase.Canceled:
                                JudgeRay2ButtonUpGloal(pos);
                                break;
                        }

                    }

                }
         
            }
            else
            {

                // The else-if chain handles at most one of down, held or up per frame.
                if (Input.GetMouseButtonDown(0))
                {

                    JudgeRay2ButtonDownGloal(Input.mousePosition);

                }
                else if (Input.GetMouseButton(0))
                {

                    JudgeRay2ButtonGloal(Input.mousePosition);

                }
                else if (Input.GetMouseButtonUp(0))
                {

                    JudgeRay2ButtonUpGloal(Input.mousePosition);

                }
            }
        }
        // Runs on every instance each frame, independent of input polling.
        OnUpdate();
    }

    void LateUpdate()
    {
        if (usedTouch == true)
        {
            usedTouch = false;
        }


    }


}
