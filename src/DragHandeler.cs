/*
 * Lets a UI element with a CanvasGroup be dragged with the pointer, playing Play's drag and drop
 * clips. When the drop ends, the element returns to where it started unless something has
 * reparented it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragHandeler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static GameObject itemBeingDragged;
    Vector3 startPosition;
    Transform startParent;
    public void OnBeginDrag(PointerEventData eventData)
    {
        Play.PlayInstance.a1.PlayOneShot(Play.PlayInstance.DragClip);
        itemBeingDragged = gameObject;
        startPosition = transform.position;
        startParent = transform.parent;
        // Turning off raycast blocking lets drop targets beneath the dragged item receive the
        // pointer events.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Play.PlayInstance.a1.PlayOneShot(Play.PlayInstance.DropClip);
        itemBeingDragged = null;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // An unchanged parent means no drop target took the item, so it snaps back to its start
        // position.
        if (transform.parent == startParent)
            transform.position = startPosition;
    }
}
