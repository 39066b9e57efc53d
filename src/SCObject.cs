using UnityEngine;

/// <summary>
/// Base of the scripts that only listen to events.
/// </summary>
public class SCObject : MonoBehaviour
{
}
