/*
 * Detects double clicks. The first click opens a 0.5 second window that Update counts down in
 * scaled time, and a second click inside that window can call ActionDoubleClick with its event.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DoubleClickItem : MonoBehaviour, IPointerClickHandler {
	private	float timeCache;
	private	int clickCount;
	public	System.Action<PointerEventData> ActionDoubleClick;

	private float timeDoubleClick = 0.5f;
	private float timeCal;
	private bool beginClick;
	private void Update() {
		if (beginClick) {
			timeCal += Time.deltaTime;
			if (timeCal > timeDoubleClick) {
				beginClick = false;
				// The window has expired, so the next click starts over as a first click.
				clickCount = 0;
				timeCal = 0;
			}
		}

	}
	public virtual void OnPointerClick(PointerEventData eventData) {
		clickCount++;
		if (clickCount == 1) {
			beginClick = true;
			timeCache = Time.unscaledDeltaTime;
		} else if (clickCount == 2) {
			float time = Time.unscaledDeltaTime - timeCache;
			if (time < timeDoubleClick) {
				beginClick = false;
				if (ActionDoubleClick != null) {
					ActionDoubleClick(eventData);
				}
			}
			clickCount = 0;

		}
	}
}
