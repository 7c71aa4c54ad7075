/*
 * Raises a UnityEvent when Unity reports a mouse press on this object.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnClickEvent : MonoBehaviour
{
    public UnityEvent OnMouseDownEvent;

    void OnMouseDown()
    {
        OnMouseDownEvent.Invoke();
    }
}
