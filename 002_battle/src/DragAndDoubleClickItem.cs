/*
 * Adds drag support on top of the double-click detection and forwards each pointer event to an
 * optional Action. While dragging, the object's RectTransform follows the pointer, placed through
 * cameraUI.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragAndDoubleClickItem : DoubleClickItem,  IPointerClickHandler, IBeginDragHandler, IDragHandler, IDropHandler, IEndDragHandler {
	private bool isOnDrag;
	public Camera cameraUI;
	public System.Action<PointerEventData> ActionOnBeginDrag;
	public System.Action<PointerEventData> ActionOnDrag;
	public System.Action<PointerEventData> ActionOnDrop;
	public System.Action<PointerEventData> ActionOnEndDrag;
	public System.Action<PointerEventData> ActionOnPointerClick;
	public void OnBeginDrag(PointerEventData eventData) {
		isOnDrag = true;
		if (ActionOnBeginDrag != null) {
			ActionOnBeginDrag(eventData);
		}
	}

	public void OnDrag(PointerEventData eventData) {
		// Converts the screen point with cameraUI, which must be assigned, and sets z to 0 so the
		// item stays on the UI plane.
		Vector3 pos = cameraUI.ScreenToWorldPoint(eventData.position);
		pos.z = 0;
		transform.GetComponent<RectTransform>().position = pos;
		if (ActionOnDrag != null) {
			ActionOnDrag(eventData);
		}
	}

	public void OnDrop(PointerEventData eventData) {
		isOnDrag = false;
		if (ActionOnDrop != null) {
			ActionOnDrop(eventData);
		}
	}

	public void OnEndDrag(PointerEventData eventData) {
		isOnDrag = false;
		if (ActionOnEndDrag != null) {
			ActionOnEndDrag(eventData);
		}
	}

	public override void OnPointerClick(PointerEventData eventData) {
		// Runs the double-click counting first, so a second click fires ActionDoubleClick before
		// ActionOnPointerClick.
		base.OnPointerClick(eventData);
		if (ActionOnPointerClick != null) {
			ActionOnPointerClick(eventData);
		}
	}

}
