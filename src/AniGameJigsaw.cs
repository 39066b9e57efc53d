/*
 * Runs the jigsaw scene as a singleton. onEnterScene stores the animal number, pins the main
 * camera to the "jigsaw" object, refreshes the child UI and swaps in the "bomb" object for that
 * number; onRefreshScene swaps it again. When AniBomb reports a click on the finished puzzle, the
 * matching "Puzzle/Puzzle" animation is shown in its place until onCompleteAnimalPlay restores it.
 * Objects spawned here are queued in sceneNode and destroyed by ClearupPintu.
 */
using UnityEngine;
using System.Collections.Generic;


public class AniGameJigsaw : Singleton<AniGameJigsaw>
{
    
    /// <summary>
    /// The numbers line up with sceneDataType; only Gouxiong is read here, in SpecialHandle.
    /// </summary>
    private enum AnimalType
    {
        Monkey = 1,
        Xiongshu = 2,
        Tuzi = 3,
        Tiger = 4,
        Gouxiong = 5,

        Huli = 6,
        Shizi = 7,
        Changjinglu = 8,
        Daxiang = 9,
        Eyu = 10,

        Banma = 11,
        Tuoniao = 12,
        Ji = 13,
        Ya = 14,
        Niu = 15,

        Gou = 16,
        Zhu = 17,
        Mao = 18,
        Jingyu = 19,
        Shayu = 20,

        Shuimu = 21,
        Xiaoyu = 22,
        Zhangyu = 23,
        Haima = 24,
    }

    /// <summary>
    /// The animal number from onEnterScene, used to build object names; for example, 5 gives
    /// "bomb5" and "Puzzle/Puzzle5".
    /// </summary>
    private int sceneDataType;
    private SCGameUI[] childUI;
    
    private GameObject animofcurrent;  //current animation's parent
    private GameObject animofanimals;

    //delete queue node
    private List<GameObject> sceneNode = new List<GameObject>();
    private void setDeleteQueueNode(GameObject g)
    {
        sceneNode.Add(g);
    }

    void Start()
    {
        // onEnterScene iterates this array, so Start must have run first; otherwise onUpdateUI
        // throws on null.
        childUI = transform.GetComponentsInChildren<AniJigsawUIbase>();
    }
    
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // The box drawn is 10.24 by 7.68 world units, centred on this object.
        float hei = 3.84f;   //default global
        float wid = 5.12f;
        Gizmos.DrawWireCube(transform.position, new Vector3(wid * 2, hei * 2, 1));
    }

    private void onUpdateUI()
    {
        foreach (AniJigsawUIbase p in childUI)
        {
            p.onUpdateUI();
        }
    }

    //here, we open the this scene
    public void onEnterScene(int type)
    {
        sceneDataType = type;
        // The camera is reparented first, so the new puzzle below is placed under an object the
        // camera is already centred on.
        AdjustCameraFromEnter();
        onUpdateUI();
        // Clearing before instancing means that entering repeatedly leaves only the current
        // animal's objects queued.
        ClearupPintu();
        InstancePintu(sceneDataType);
	}

    //here, when we back the circle'scene
	public void onExitScene()
    {
        if (animofanimals != null)
        {
            // Only the animation is destroyed here; the puzzle stays in sceneNode until the next
            // ClearupPintu.
            Destroy(animofanimals);
        }
        AdjustCameraFromExit();
        AniInterfaceControl.getSingleton.OnExitJigsawScene();
    }

    //here, when we refresh this scene
    public void onRefreshScene()
    {
        ClearupPintu();
        InstancePintu(sceneDataType);
    }

    //here, when the tatter is completed, to playing an animation
    public void onClickAnimalToPlayanim(GameObject g)
    {
        if (Debug.isDebugBuild)
            Debug.Log("to play animaltion " + sceneDataType);
        
        // Loaded by number, so 3 gives "Puzzle/Puzzle3"; if nothing comes back, the puzzle is
        // still hidden below.
        animofanimals = AniInterfaceControl.getGameObjectFrom("Puzzle/Puzzle" + sceneDataType);
        if (animofanimals != null)
        {
            animofanimals.transform.parent = transform;
            animofanimals.transform.localPosition = Vector3.zero;

            SpecialHandle(sceneDataType, animofanimals);
            setDeleteQueueNode(animofanimals);

            // Throws if the loaded object has no Puzzle1 in its hierarchy, because
            // GetComponentInChildren then returns null.
            animofanimals.GetComponentInChildren<Puzzle1>().OnInitScript(sceneDataType);
        }


        // AniBomb passes its own object here; it stays hidden while the animation plays, and
        // onCompleteAnimalPlay shows it again.
        animofcurrent = g;
        animofcurrent.SetActive(false);
    }

    //here, the complete the animation
    public void onCompleteAnimalPlay()
    {
        if (Debug.isDebugBuild)
            Debug.Log("playcomplete animation " + sceneDataType);
        
        if (animofanimals != null)
            Destroy(animofanimals);

        if (animofcurrent != null)
        {
            animofcurrent.SetActive(true);
        }
    }

    //here, adjust jigsawscene
    private void AdjustCameraFromEnter()
    {
        GameObject myobj = GameObject.FindWithTag("jigsaw");
        Camera c = Camera.main;
        // Throws if no object carries the "jigsaw" tag. Zeroing the local x and y centres the
        // camera on that object while keeping its local z.
        c.transform.parent = myobj.transform;
        Vector3 pos = c.transform.localPosition;
        pos.x = pos.y = 0;
        c.transform.localPosition = pos;
    }

    private void AdjustCameraFromExit()
    {
        Camera c = Camera.main;
        c.transform.parent = null;
        Vector3 pos = c.transform.position;

        // After detaching, the camera is put back at world x and y of 0, and its z is kept.
        pos.x = pos.y = 0;
        c.transform.position = pos;
    }

    private void InstancePintu(int t)
    {
        GameObject g = AniInterfaceControl.getGameObjectFrom("bomb" + t);
        if (g != null)
        {
            setDeleteQueueNode(g);
            g.transform.parent = transform;
            g.transform.localPosition = Vector3.zero;
        }
        // Called even when no "bomb" object came back.
        AniWord.get(t);
    }

    

    //here, clear thepin tu
    private void ClearupPintu()
    {
        // Destroy is deferred to the end of the frame, so for that frame the old objects still
        // exist next to the newly instanced ones.
        foreach (GameObject g in sceneNode)
        {
            Destroy(g);
        }
        sceneNode.Clear();
    }
    //here, special handle
    private void SpecialHandle(int type, GameObject g)
    {
        if (type == (int)AnimalType.Gouxiong)
        {
            // Shifts the Gouxiong animation down one world unit; for example, a y of 0 becomes -1.
            g.transform.position -= Vector3.up * 1f;
        }
    }
}
