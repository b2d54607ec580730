/*
 * Points an object's UIEffectToWidget at a widget; a missing object or component makes the call do
 * nothing.
 */
using UnityEngine;
 

public class RenderQueueHelper {

	public static void AdjustQueueWithWidget(GameObject effectObj, UIWidget relativeWidget) {
		if (!effectObj) {
			return;
		}
		var effectRenderQueue = effectObj.GetComponent<UIEffectToWidget>();
		if (!effectRenderQueue) {
			return;
		}

		effectRenderQueue.parentWidget = relativeWidget;

	}
}
