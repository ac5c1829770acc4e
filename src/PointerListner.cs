using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// Pointer down hands input back from the gear to the hit control; pointer up triggers the player's
/// hit.
/// </summary>
public class PointerListner : MonoBehaviour, IPointerUpHandler, IEndDragHandler,IPointerDownHandler {

	public void OnPointerDown(PointerEventData eventData)
	{
		// Undoes the true set by RotatingControl when a gear is touched.
		GUIManager.instance.SwitchControl = false;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		PlayerHitController.instance.PlayerHit ();
	}

	public void OnEndDrag(PointerEventData eventData)
	{
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
