using UnityEngine;

/// <summary>
/// The touch handlers of a listener; each bool handler returns true to keep the touch going.
/// </summary>
public interface ICTouchEvent
{
    bool OnTouchDown(Vector3 T);

    bool OnTouchMove(Vector3 T);

    bool OnTouchUp(Vector3 T);

    bool OnDragOut(Vector3 T);

    void OnTouchOver(Vector3 T);
}
