/*
 * Extends the UI Button so that a click, after the base handling, also calls onClickCustom with
 * the button's own GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonCustom : UnityEngine.UI.Button {
	public delegate void VoidDelegateObj(GameObject go);
	public VoidDelegateObj onClickCustom;
	public override void OnPointerClick(PointerEventData eventData) {
		base.OnPointerClick(eventData);
		if (onClickCustom != null) {
			onClickCustom(gameObject);
		}
	}
}
