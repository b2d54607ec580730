// Stand-in for NGUI's UIDragScrollView (the NGUI plug-in is not on this machine): on an item inside a scroll
// view, forwards presses and drags of the item to that scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void OnEnable()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    void OnPress(bool pressed)
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (enabled && scrollView != null && gameObject.activeInHierarchy) scrollView.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && scrollView != null && gameObject.activeInHierarchy) scrollView.Drag(delta);
    }
}
