/*
 * Makes a sprite wander inside the camera view. FixedUpdate moves it toward a target; on arrival
 * it picks a new random target nearby, clamps it to borders computed in Start, draws a new speed
 * and turns to face the target. Objects whose root name contains "Ani22" turn by rotating about y
 * instead of flipping their x scale.
 */
using UnityEngine;

public class AniOcean : AnimalRunBase
{
    private float leftBorder;
    private float topBorder;
    private Vector3 m_desposition;
    public float mLeftRight = 4.0f;
    public float mTopBottom = 4.0f;
    float m_fishspeed = 1.0f;

    /// <summary>
    /// Measured once and shared by every instance; -1 marks a value not yet measured, because a
    /// usable orthographic size is positive.
    /// </summary>
    private static float msCameraBorderH = -1.0f;
    private static float msCameraBorderW = -1.0f;

	// Use this for initialization
	void Start ()
    {
        if (msCameraBorderH < 0)
        {
            msCameraBorderH = Camera.main.orthographicSize;
        }
        if (msCameraBorderW < 0)
        {
            msCameraBorderW = msCameraBorderH * Camera.main.aspect;
        }
        
        // The half-width shrinks by half the box width, so targets stay inside the view. For
        // example, with a half-width of 6.4 and mLeftRight 4, targets range up to ±4.4.
        leftBorder = msCameraBorderW - mLeftRight * 0.5f;
        // Vertically the same. For example, with a half-height of 5 and mTopBottom 4, targets
        // stay within ±3.
        topBorder = msCameraBorderH - mTopBottom * 0.5f;
        // The target starts at the current position, so the first FixedUpdate already counts as
        // arrived and picks a real target.
        m_desposition = transform.position;
	}

    void OnDrawGizmosSelected()
    {
        // Drawn in the current gizmo colour. The blue box is the clamp range around the origin and
        // stays zero-sized until Start has run.
        Gizmos.DrawWireCube(transform.position, new Vector3(mLeftRight, mTopBottom, 1));

        Gizmos.color = Color.blue;
        Gizmos.DrawWireCube(Vector3.zero, new Vector3(leftBorder * 2, topBorder * 2, 1));
    }

	void FixedUpdate () 
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so m_fishspeed is in world
        // units per second. MoveTowards lands exactly on the target, which lets the Approximately
        // test below succeed.
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, m_desposition, Time.deltaTime * m_fishspeed);

        Vector3 p = transform.position;
        
        if (Mathf.Approximately(p.x, m_desposition.x) 
            && Mathf.Approximately(p.y, m_desposition.y))
        {
            // Because these ranges are integer, the x offset runs from -2.000 to 1.999 and the y
            // offset from -1.000 to 0.999.
            float x = Random.Range(-2000, 2000) * 0.001f;
            float y = Random.Range(-1000, 1000) * 0.001f;
            m_desposition.x += x;
            m_desposition.y += y;

            m_desposition.x = Mathf.Clamp(m_desposition.x, -leftBorder,  leftBorder);
            m_desposition.y = Mathf.Clamp(m_desposition.y, -topBorder , topBorder);

            // Each test draws a fresh Random.value. There is a 0.3 chance of a slow speed of 0.10
            // to 0.39. Half of the remainder, 0.35 overall, gets 0.40 to 0.74, and the last 0.35
            // also gets 0.40 to 0.74, with the nested override possible.
            if (Random.value < 0.3f)
            {
                m_fishspeed = Random.Range(10, 40) * 0.01f;
                FlipTexture(p);
            }
            else if (Random.value < 0.5f)
            {
                m_fishspeed = Random.Range(40, 75) * 0.01f;
                FlipTexture(p);
            }
            else
            {
                m_fishspeed = Random.Range(40, 75) * 0.01f;
                FlipTexture(p);
                // The nested branch may then replace that speed with 0.75 or 0.1.
                if (Random.value < 0.3f)
                {
                    float d = Vector3.Distance(transform.position, m_desposition);
                    // A far target, more than 1 unit away, may get the fast 0.75, and a near one
                    // the slow 0.1, each on a further 50% draw.
                    if (d > 1)
                    {
                        if (Random.value < 0.5f)
                        {
                            m_fishspeed = 0.75f;
                            FlipTexture(p);
                        }
                    }
                    else
                    {
                        if (Random.value < 0.5f)
                        {
                            m_fishspeed = 0.1f;
                            FlipTexture(p);
                        }
                    }
                }
            }      
        }
	}

    void FlipTexture(Vector3 p)
    {
        if (TurnAround(p))
            return;
        
        // p is the position before this move, so the facing follows the direction of travel:
        // heading right makes the x scale negative, and any other direction makes it positive.
        if (m_desposition.x > p.x)
        {
            Vector3 s = transform.localScale;
            // The scale is flipped only when its sign is wrong, so repeated calls do not toggle
            // the sprite back and forth.
            if (s.x > 0)
            {
                s.x *= -1f;
                transform.localScale = s;
            }
        }
        else
        {
            Vector3 s = transform.localScale;
            if (s.x < 0)
            {
                s.x *= -1f;
                transform.localScale = s;
            }
        }
    }

    bool TurnAround(Vector3 p)
    {
        // Checks the name of the topmost ancestor, not this object's own name.
        if (transform.root == null || !transform.root.name.Contains("Ani22"))
            return false;
        if (m_desposition.x > p.x)
        {
            Vector3 e = transform.localEulerAngles;
            // Heading right turns the object 180 degrees about y; heading left or straight up or
            // down sets the angle back to 0.
            e.y = 180f;
            transform.localEulerAngles = e;
        }
        else
        {
            Vector3 e = transform.localEulerAngles;
            e.y = 0f;
            transform.localEulerAngles = e;
        }
        return true;
    }
}
