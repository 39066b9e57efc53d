/*
 * Breaks a picture into draggable pieces and tracks them until each one is placed. Start waits a
 * second, then copies each child on the "bomb" layer, hides the child as that piece's target slot,
 * gives the copy an AniCatchTatter and physics, and blasts the copies outward. Each placed piece
 * reports back through onCompleteListener. When the list empties, the dashed outline hides and
 * Update starts passing clicks on this object to AniGameJigsaw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//here, bomb tatter
public class AniBomb : MonoBehaviour
{
    /// <summary>
    /// This is public, but Start overwrites it with 1000 before any force is applied.
    /// </summary>
    public float bombforce = 250.0f;
    private float bombR = 5.0f;
    private int layerId;
    /// <summary>
    /// Holds the copies still waiting to be placed; onCompleteListener removes each one and
    /// finishes the puzzle when the list is empty.
    /// </summary>
    private List<GameObject> gList = new List<GameObject>();

    //here, the stage from animation
    private bool isstagefromanim;

    private static string m_Dashed = "dashed";

    IEnumerator Start()
    {
        bombforce = 1000.0f;
        layerId = LayerMask.NameToLayer("bomb");

        //game start, to fix shadow
        GameObject shadow = GameObject.FindWithTag(m_Dashed);
        if (null != shadow)
        {
            // Moves the outline 0.1 further along z before the pieces appear.
            shadow.transform.position += Vector3.forward * 0.1f;
        }

        yield return new WaitForSeconds(1.0f);
        
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.layer != layerId)
                continue;
            // The copy made below inherits this collider, and both the blast query and the drop
            // test in AniCatchTatter depend on it.
            if (t.collider2D == null)
                t.gameObject.AddComponent<BoxCollider2D>();   //some don't have the collider, add the box collider
            
            // Instantiate leaves the copy at the scene root until the loop after this one
            // reparents it.
            GameObject g = Instantiate(t.gameObject, t.position, t.rotation) as GameObject;
            g.transform.localScale = transform.localScale;

            AniCatchTatter gs = g.AddComponent<AniCatchTatter>();
            gs.onInitData(t, this);

            // The original stays behind as the hidden target slot; moving it off the bomb layer
            // makes the blast query skip it.
            t.gameObject.layer = 0;
            t.collider2D.isTrigger = true;
            t.gameObject.SetActive(false);

            // With no gravity the pieces only drift, and a drag of 1 slows both their sliding and
            // their spinning after the blast.
            if (g.rigidbody2D == null)
            {
                Rigidbody2D rb = g.AddComponent<Rigidbody2D>();
                rb.isKinematic = false;
                rb.angularDrag = 1.0f;
                rb.drag = 1.0f;
                rb.gravityScale = 0.0f;
            }
            g.layer = layerId;
            gList.Add(g);

        }
        // Reparenting only after the loop keeps the copies out of childCount and GetChild while
        // the children are still being walked; done inside the loop, each copy would be met and
        // copied again.
        foreach (GameObject g in gList)
        {
            g.transform.parent = transform;
        }

        // The originals are now inactive and off the layer, so this finds the copies within 5
        // units. Each copy is pushed straight away from the bomb's centre with a force of 1000.
        Collider2D[] pieces = Physics2D.OverlapCircleAll(transform.position, bombR, 1 << layerId);
        foreach (Collider2D c in pieces)
        {
            Rigidbody2D rb = c.rigidbody2D;
            Vector3 deltapos = rb.transform.position - transform.position;
            Vector3 force = deltapos.normalized * bombforce;
            rb.AddForce(force);
        }
        AniSound.daoju_zhakai();
    }
    
    void Update()
    {
        StageFromAnimation();
    }

    /// <summary>
    /// Each AniCatchTatter calls this after landing; removing an object that is not in the list
    /// leaves the count unchanged.
    /// </summary>
    public void onCompleteListener(GameObject g)
    {
        gList.Remove(g);
        // This is reached when the last copy has been placed: the dashed outline is hidden and
        // clicks start to count.
        if (gList.Count <= 0)
        {
            if (Debug.isDebugBuild)
                Debug.Log("ok, the PinTu is complete");

            GameObject gdashed = GameObject.FindWithTag(m_Dashed);
            if (gdashed != null)
            {
                gdashed.SetActive(false);
            }
            AniSound.pingtu_huanghu01();

            setStageFromAnim();
        }
    }

    private void setStageFromAnim()
    {
        isstagefromanim = true;
    }

    private void StageFromAnimation()
    {
        if (!isstagefromanim)
            return;
        // Walks up from the clicked collider's transform, comparing instance IDs. A hit on this
        // object or any of its descendants notifies AniGameJigsaw, and any other hit is ignored.
        if (Input.GetMouseButtonDown(0))
        {
            // OverlapPoint uses only x and y, so the z of this converted point does not matter.
            Vector3 screen = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D collider = Physics2D.OverlapPoint(screen);
            if (collider != null && collider.transform != null)
            {
                Transform t = collider.transform;
                while (true)
                {
                    if (t.GetInstanceID() == transform.GetInstanceID())
                    {
                        Singleton<AniGameJigsaw>.Single.onClickAnimalToPlayanim(gameObject);   //send message
                        break;
                    }
                    if (t.parent == null)
                        break;
                    t = t.parent;
                }
            }
        }
    }
}
