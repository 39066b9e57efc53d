using UnityEngine;

/// <summary>
/// Base of the UI parts; onStart holds a part's setup and runs again on every refresh.
/// </summary>
public class SCGameUI : MonoBehaviour
{
    public virtual void onStart()
    {
    }
}
