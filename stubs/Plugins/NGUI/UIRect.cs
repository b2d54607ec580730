// Stand-in for NGUI's UIRect (the NGUI plug-in is not on this machine): the base of widgets and panels,
// with its cached transform, alpha and the anchor settings the game reads and sets.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public enum AnchorUpdate
    {
        OnEnable,
        OnUpdate,
        OnStart,
    }

    [System.Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative = 0f;
        public int absolute = 0;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }
    }

    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    public Transform cachedTransform { get { return transform; } }

    public abstract float alpha { get; set; }

    /// <summary>The corners of the rectangle in world space: bottom-left, top-left, top-right, bottom-right.</summary>
    public abstract Vector3[] worldCorners { get; }

    /// <summary>Re-reads the anchor targets; drawing is not rebuilt here, so there is nothing more to refresh.</summary>
    public virtual void ResetAnchors() { }

    public void ResetAndUpdateAnchors()
    {
        ResetAnchors();
    }
}
