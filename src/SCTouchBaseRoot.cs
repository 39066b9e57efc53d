/*
 * Polls the first touch on iOS and Android, or the left mouse button elsewhere, and sends each
 * phase to one target component. A press raycasts from the main camera and stores the
 * SCTouchBaseRoot it hits in the static _single. Moves and the release go to that same object even
 * after the pointer leaves it, and the release clears it. A static flag lets only the first
 * instance to run Update each frame poll input, and LateUpdate resets it. Presses are delivered
 * only when the instance's state bits share a bit with the global mode.
 */
using UnityEngine;

/// <summary>
///  //把这个类挂到可点击的物体身上,用来处理事件分发
/// </summary>
public class SCTouchBaseRoot : SCGameBase{

    
    
    /// <summary>
    /// Shared by all instances; without it, every instance's Update would dispatch the same input
    /// again in the same frame.
    /// </summary>
    private static bool usedTouch = false;
    /// <summary>
    /// Target of the current press; null between presses or when the press hit nothing carrying
    /// this component.
    /// </summary>
    private static SCTouchBaseRoot _single = null;
    private int sstate = 1;

    protected Collider SCollider{
        get{
            if(collider == null)
            {

            }
            return collider;
        }

    }

    
    
    private static int ggstate = 1;
    public static int GGState{
        get{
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



    /// <summary>
    /// Start this instance.
    /// </summary>
    #region Override Function

    void Start()
    {
        

    }

	
    void Update()
    {
     
        if(usedTouch == false)
        {
            usedTouch = true;


		    if (Application.platform == RuntimePlatform.IPhonePlayer ||Application.platform == RuntimePlatform.Android) {
			    if(Input.touchCount > 0)
			    {
				    {
					
					    // Only touch index 0 is read, so any other fingers are ignored.
					    TouchPhase state = Input.GetTouch(0).phase;
					    Vector3 pos = Input.GetTouch(0).position;
					    switch(state)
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
				
		    } else{
			
			    // Because of the else-if chain, only one of down, held or up is handled in a
			    // frame.
			    if (Input.GetMouseButtonDown(0)){
				
				    JudgeRay2ButtonDownGloal(Input.mousePosition);
				
			    }else if (Input.GetMouseButton(0)){
				
				    JudgeRay2ButtonGloal(Input.mousePosition);
				
			    }else if (Input.GetMouseButtonUp(0)){
				
				    JudgeRay2ButtonUpGloal(Input.mousePosition);
				
			    }
		    }
        }
        // OnUpdate runs on every instance each frame, whether or not that instance polled input.
        OnUpdate();
    }

    void LateUpdate()
    {
        if(usedTouch == true)
        {
            usedTouch = false;
        }


    }



    #endregion
    /// <summary>
    /// MessageRelated Func
    /// </summary>

    #region Message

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

    #endregion



    //this call is very danger ,can use just 3D ,NOT 2D
    private static bool JudgeRayHitGloal (Vector3 P)
	{
		Ray ray=Camera.main.ScreenPointToRay(P);
		RaycastHit hitinfo;
		// The ray reaches 1000 units and only 3D colliders can be hit.
		if(Physics.Raycast(ray,out hitinfo,1000))
		{
            SCTouchBaseRoot t = hitinfo.transform.gameObject.GetComponent<SCTouchBaseRoot>();
            // A hit object without this component makes the press go undelivered.
            if(t == null)
            {
                return false;
            }
            _single = t;
            return true;		
		}

		return false;
	}
	
	private static void JudgeRay2ButtonDownGloal(Vector3 mouse)
	{
		if(!JudgeRayHitGloal(mouse))
        {
            return;
        }
        if(_single == null)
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

        // Cleared even when there is no target, so the next press starts with a fresh raycast.
        _single = null;
	}

    private void JudgeRay2ButtonDown(Vector3 mouse)
    {
        // Both are bit masks. Example: sstate 3 with ggstate 2 gives 2, so the press is delivered;
        // sstate 1 with ggstate 2 gives 0, so it is dropped.
        if((sstate & ggstate) == 0)
        {
            return;
        }
        OnTouchBaseDown(mouse);
    }

    private void JudgeRay2Button(Vector3 mouse)
    {
        // Moves and releases are not filtered by the state bits; only presses are.
        OnTouchBaseMove(mouse);
    }

    private void JudgeRay2ButtonUp(Vector3 mouse)
    {
        OnTouchBaseUp(mouse);
    }


    //3d raycast
    protected bool JudgeRayHitButton(Vector3 P)
    {
        RaycastHit hitinfo;
        Ray ray = Camera.main.ScreenPointToRay(P);
        // Tests only this object's own collider, so it tells whether the pointer is still over
        // this object, regardless of what lies in front.
        collider.Raycast(ray,out hitinfo,1000);
        if(hitinfo.transform != null)
        {
            return true;
        }
        return false;
    }


    public void CloseTouchEvent()
    {
        // Physics raycasts skip disabled colliders, so presses no longer find this object.
        SCollider.enabled = false;
    }
    public void OpenTouchEvent()
    {
        SCollider.enabled = true;
    }


}
