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
        // Only the instance that is Single clears it, so a newer instance stays Single.
        if (_single == this)
        {
            _single = null;
        }

        OnDestroyScript();
    }
    public virtual void OnAwakeScript()
    {

    }
    public virtual void OnDestroyScript()
    {

    }
}
