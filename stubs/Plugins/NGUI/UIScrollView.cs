// Stand-in for NGUI's UIScrollView (the NGUI plug-in is not on this machine): moves its content inside its
// panel's clip region: ResetPosition/SetDragAmount place it by a 0..1 amount of its bounds, MoveRelative and
// drags (forwarded by UIDragScrollView) shift it, RestrictWithinBounds pulls it back, with the drag events.
using UnityEngine;

/// <summary>
/// Unlike NGUI's UIScrollView, this stub has no LateUpdate and no Scroll method. Content never
/// keeps momentum after a drag is released, the scroll wheel moves nothing, and scroll bars are
/// never faded in or out.
/// </summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring,
    }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    [SerializeField] DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool disableDragIfFits = false;
    [SerializeField] bool restrictWithinPanel = true;
    [SerializeField] Vector2 customMovement = new Vector2(1f, 0f);
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    [SerializeField] UIProgressBar horizontalScrollBar;
    [SerializeField] UIProgressBar verticalScrollBar;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    UIPanel mPanel;
    Bounds mBounds;
    bool mCalculatedBounds = false;
    bool mPressed = false;
    bool mDragStarted = false;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    public bool isDragging { get { return mPressed && mDragStarted; } }

    /// <summary>The bounds of the content, in the scroll view's local space.</summary>
    public Bounds bounds
    {
        get
        {
            if (!mCalculatedBounds)
            {
                mCalculatedBounds = true;
                mBounds = NGUIMath.CalculateRelativeWidgetBounds(transform, transform);
            }
            return mBounds;
        }
    }

    bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
    }

    bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
    }

    /// <summary>Whether the content is larger than the view along a direction it can move in.</summary>
    bool shouldMove
    {
        get
        {
            if (!disableDragIfFits) return true;
            UIPanel p = panel;
            if (p == null) return true;
            Vector4 clip = p.finalClipRegion;
            Bounds b = bounds;
            float hx = (clip.z == 0f) ? Screen.width : clip.z * 0.5f;
            float hy = (clip.w == 0f) ? Screen.height : clip.w * 0.5f;
            if (canMoveHorizontally && (b.min.x < clip.x - hx || b.max.x > clip.x + hx)) return true;
            if (canMoveVertically && (b.min.y < clip.y - hy || b.max.y > clip.y + hy)) return true;
            return false;
        }
    }

    public void InvalidateBounds() { mCalculatedBounds = false; }

    /// <summary>Moves the content back to where its content pivot says it starts.</summary>
    public void ResetPosition()
    {
        if (NGUITools.GetActive(this))
        {
            mCalculatedBounds = false;
            Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
            SetDragAmount(pv.x, 1f - pv.y, false);
            SetDragAmount(pv.x, 1f - pv.y, true);
        }
    }

    /// <summary>Places the content by a 0..1 amount across its bounds (0,0 = top left).</summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null) return;
        DisableSpring();
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;

        Vector4 clip = p.finalClipRegion;
        float hx = clip.z * 0.5f;
        float hy = clip.w * 0.5f;
        float left = b.min.x + hx;
        float right = b.max.x - hx;
        float bottom = b.min.y + hy;
        float top = b.max.y - hy;
        if (p.clipping == UIDrawCall.Clipping.SoftClip)
        {
            left -= p.clipSoftness.x;
            right += p.clipSoftness.x;
            bottom -= p.clipSoftness.y;
            top += p.clipSoftness.y;
        }

        float ox = NGUIMath.Lerp(left, right, x);
        float oy = NGUIMath.Lerp(top, bottom, y);

        if (!updateScrollbars)
        {
            Vector3 pos = transform.localPosition;
            if (canMoveHorizontally) pos.x += clip.x - ox;
            if (canMoveVertically) pos.y += clip.y - oy;
            transform.localPosition = pos;
        }

        if (canMoveHorizontally) clip.x = ox;
        if (canMoveVertically) clip.y = oy;

        Vector4 cr = p.baseClipRegion;
        p.clipOffset = new Vector2(clip.x - cr.x, clip.y - cr.y);

        if (updateScrollbars) UpdateScrollbars();
    }

    /// <summary>Moves the content to where its scroll bars' values say.</summary>
    public void UpdatePosition()
    {
        if (horizontalScrollBar == null && verticalScrollBar == null) return;
        float x = horizontalScrollBar != null ? horizontalScrollBar.value : 0f;
        float y = verticalScrollBar != null ? verticalScrollBar.value : 0f;
        SetDragAmount(x, y, false);
    }

    void UpdateScrollbars()
    {
        UIPanel p = panel;
        if (p == null || (horizontalScrollBar == null && verticalScrollBar == null)) return;
        Bounds b = bounds;
        Vector4 clip = p.finalClipRegion;
        // Only value is set, and only when the content is larger than the view. NGUI's scroll view
        // also sizes a UIScrollBar's bar to the share of content visible.
        if (horizontalScrollBar != null && b.size.x > clip.z)
        {
            float left = clip.x - clip.z * 0.5f - b.min.x;
            horizontalScrollBar.value = Mathf.Clamp(left / (b.size.x - clip.z), 0f, 1f);
        }
        if (verticalScrollBar != null && b.size.y > clip.w)
        {
            float top = b.max.y - (clip.y + clip.w * 0.5f);
            verticalScrollBar.value = Mathf.Clamp(top / (b.size.y - clip.w), 0f, 1f);
        }
    }

    /// <summary>Shifts the content by the offset, moving the clip region the other way.</summary>
    public virtual void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null)
        {
            Vector2 co = p.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            p.clipOffset = co;
        }
        UpdateScrollbars();
    }

    /// <summary>Pulls the content back inside the view; instantly, or with a spring when momentum-and-spring.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        UIPanel p = panel;
        if (p == null) return false;
        Bounds b = bounds;
        Vector3 constraint = p.CalculateConstrainOffset(b.min, b.max);
        if (!canMoveHorizontally) constraint.x = 0f;
        if (!canMoveVertically) constraint.y = 0f;
        if (constraint.sqrMagnitude > 0.1f)
        {
            if (!instant && dragEffect == DragEffect.MomentumAndSpring)
            {
                Vector3 pos = transform.localPosition + constraint;
                pos.x = Mathf.Round(pos.x);
                pos.y = Mathf.Round(pos.y);
                SpringPanel.Begin(p.gameObject, pos, 8f);
            }
            else
            {
                MoveRelative(constraint);
            }
            return true;
        }
        return false;
    }

    void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    /// <summary>A press on the content (from UIDragScrollView) starts or ends a drag.</summary>
    internal void Press(bool pressed)
    {
        if (!enabled || !gameObject.activeInHierarchy) return;
        if (pressed)
        {
            if (!shouldMove) return;
            mCalculatedBounds = false;
            mPressed = true;
            mDragStarted = false;
            DisableSpring();
        }
        else if (mPressed)
        {
            bool wasDragged = mDragStarted;
            mPressed = false;
            mDragStarted = false;
            if (restrictWithinPanel && panelClips) RestrictWithinBounds(dragEffect == DragEffect.None);
            if (wasDragged && onDragFinished != null) onDragFinished();
        }
    }

    bool panelClips { get { return panel != null && panel.clipping != UIDrawCall.Clipping.None; } }

    /// <summary>A drag of the content (from UIDragScrollView) moves it along the directions it may move in.</summary>
    internal void Drag(Vector2 delta)
    {
        if (!enabled || !gameObject.activeInHierarchy || !mPressed) return;
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null) onDragStarted();
        }
        // The offset is the raw drag delta scaled to UI-root units. NGUI's scroll view instead
        // projects the pointer ray onto the content's plane, and with iOS drag emulation damps
        // drags past the bounds.
        Vector3 offset = new Vector3(delta.x, delta.y, 0f) * UIRoot.GetPixelSizeAdjustment(gameObject);
        if (movement == Movement.Horizontal) offset.y = 0f;
        else if (movement == Movement.Vertical) offset.x = 0f;
        else if (movement == Movement.Custom)
        {
            offset.x *= customMovement.x;
            offset.y *= customMovement.y;
        }
        MoveRelative(offset);
    }
}
