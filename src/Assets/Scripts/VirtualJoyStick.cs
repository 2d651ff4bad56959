/*
 * Turns a drag into a stick position: the offset from the object's position, divided by
 * handleRange and clamped per axis to -1..1. Lifting the pointer returns both axes to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VirtualJoyStick : MonoBehaviour, IDragHandler, IPointerUpHandler
{
    public float handleRange = 100f;
    Vector2 inputVector;

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 offset = eventData.position - new Vector2(transform.position.x, transform.position.y);
        inputVector = new Vector2(Mathf.Clamp(offset.x / handleRange, -1f, 1f), Mathf.Clamp(offset.y / handleRange, -1f, 1f));
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        inputVector = Vector2.zero;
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
