/*
 * Drags its object with the pointer. A press stores the object's offset from the pointer's world
 * point, each drag keeps that offset, and press and release fire the start and end events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class DragObject : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public UnityEvent onStartDrag;
    public UnityEvent onEndDrag;

    private Vector3 offset;
    private Camera cam;

    void Start()
    {
        cam = Camera.main;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Vector3 mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
        // Zeroing z makes the stored offset carry the object's own depth, so dragging never
        // changes its z.
        mousePos.z = 0;
        offset = transform.position - mousePos;

        onStartDrag.Invoke();
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        transform.position = mousePos + offset;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onEndDrag.Invoke();
    }
}
