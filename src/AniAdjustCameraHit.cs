/*
 * At Start, moves left and right to the two edges of the main camera's view around this object's
 * x, keeping their own y and z.
 */
using UnityEngine;

public class AniAdjustCameraHit : MonoBehaviour
{
    public GameObject left;
    public GameObject right;

    // Use this for initialization
    void Start()
    {
        Camera c = Camera.main;

        // This is half the visible width of an orthographic camera. A size of 5 and an aspect of
        // 1.6 give 8, so with this object at x 0 the edges sit at -8 and 8.
        float wid = c.aspect * c.orthographicSize;
        
        Vector3 lp = left.transform.position;
        Vector3 rp = right.transform.position;

        lp.x = transform.position.x - wid;
        rp.x = transform.position.x + wid;

        left.transform.position = lp;
        right.transform.position = rp;
        
    }

    
}
