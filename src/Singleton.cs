using UnityEngine;

/// <summary>
/// 单例模式
/// </summary>
public class Singleton<T> : SCGameBase where T : Singleton<T>
{
    private static T _single;
    public static T Single
    {
        get
        {
            return _single;
        }
    }
    /// <summary>
    /// The most recently awakened instance becomes Single; a second instance replaces the first.
    /// </summary>
    void Awake()
    {
        _single = (T)this;

        OnAwakeScript();
    }
    void OnDestroy()
    {
        // Destroying any instance clears Single, even if a newer instance had taken over.
        _single = null;

        OnDestroyScript();
    }
    public virtual void OnAwakeScript()
    {

    }
    public virtual void OnDestroyScript()
    {

    }
}
