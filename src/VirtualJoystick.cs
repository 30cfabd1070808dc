using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen joystick on the BGjoystick object. The pointer's offset from the pad's centre, over
/// the pad's radius, gives the input vector; it is clamped to length 1 and reset on release.
/// </summary>
public class VirtualJoystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float radius = 100f;         //pedin yarıçapı, ekran pikseli
    private Vector3 inputVector;

    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 pos = (ped.position - (Vector2)transform.position) / radius;
        inputVector = new Vector3(pos.x, pos.y, 0);
        // Longer than 1 only when the pointer is outside the pad.
        inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;
    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        inputVector = Vector3.zero;
    }

    public float Horizontal()
    {
        return inputVector.x;
    }

    public float Vertical()
    {
        return inputVector.y;
    }
}
