using UnityEngine;

/// <summary>
/// Base of the touch roots and of Singleton: shortcuts to this object's Animator and SpriteRenderer.
/// </summary>
public class SCGameBase : MonoBehaviour
{
    /// <summary>
    /// Turns on the debug prints of the buttons.
    /// </summary>
    public bool debug = false;

    public Animator animator
    {
        get
        {
            return GetComponent<Animator>();
        }
    }

    public SpriteRenderer sprender
    {
        get
        {
            return GetComponent<SpriteRenderer>();
        }
    }
}
