/*
 * Measures a transform's NGUI widget bounds relative to its nearest parent UIRoot and returns them
 * as a Rect of minimum corner and size.
 */
using UnityEngine;
 

public static class ScreenAdaptionUtil {
	public static Rect RectToUIRoot(Transform tf) {
		Transform uiRoot = GetUIRoot(tf);
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(uiRoot, tf);

		Rect ret = new Rect();
		ret.x = bounds.min.x;
		ret.y = bounds.min.y;
		ret.height = bounds.size.y;
		ret.width = bounds.size.x;

		return ret;
	}

	public static Transform GetUIRoot(Transform tf) {
		UIRoot root = NGUITools.FindInParents<UIRoot>(tf.gameObject);

		return root.transform;	
	}
}
