// Host part standing in for NGUI's button message: when a tap is released over this object's
// enabled 3D collider, the object is sent the configured message.
using UnityEngine;

public class NguiButton : MonoBehaviour
{
    public string message;

    void Update()
    {
        RaycastHit hit;
        if (Input.GetMouseButtonUp(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000) && hit.collider == collider)
        {
            SendMessage(message);
        }
    }
}
