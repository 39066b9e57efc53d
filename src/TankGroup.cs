using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A school's shared target and weights; each fish finds its group by index.
/// </summary>
public class TankGroup : MonoBehaviour
{
    private static List<TankGroup> _groups = new List<TankGroup>();

    public Vector3 targetPosition;
    public float targetWeight = 1.0f;
    public float targetCloseDistance = 1.0f;
    public float keepDistance = 1.0f;
    public float keepWeight = 1.0f;
    public float moveWeight = 1.0f;
    /// <summary>
    /// The layer that the fish of this group are on.
    /// </summary>
    public int mask;

    void Awake()
    {
        _groups.Add(this);
    }

    void OnDestroy()
    {
        _groups.Remove(this);
    }

    public static TankGroup GetTankGroup(int index)
    {
        return _groups[index];
    }
}
