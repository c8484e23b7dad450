/*
 * A UI drop target that takes on a dropped item's sprite, destroys the item and records the
 * selected character from Play.PlayInstance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Slot : MonoBehaviour, IDropHandler
{
	public int CardId;
	public int characterNo;
	void Start ()
	{
		
	}
	/// <summary>
	/// Index 0 is never counted; the slot counts as filled once a second child exists.
	/// </summary>
	public GameObject item

	{

		get {
			if (transform.childCount > 1) {
				return transform.GetChild (1).gameObject;

			}
				return null;
		}}

	public void OnDrop (PointerEventData eventData)

	{

			if (!item) {
				// The dragged object becomes child 1 only if exactly one child was already there;
				// its sprite is copied to this slot before it is destroyed.
				DragHandeler.itemBeingDragged.transform.SetParent (transform);
			GetComponent<Image> ().sprite = transform.GetChild (1).GetComponent<Image> ().sprite;
				Destroy (transform.GetChild(1).gameObject);
				characterNo = Play.PlayInstance.tmpSelectedCar;
				DragCard.Insta = true;
			}
			
		

	}
	/// <summary>
	/// Waits 0.2 seconds, then removes the first child.
	/// </summary>
	IEnumerator D(){
		yield return new WaitForSeconds (0.2f);
		Destroy (transform.GetChild(0).gameObject);
		}
}
