// Stand-in for UnityEngine.RectTransform (the Unity engine is not on this machine): a UI object's transform.
// Its anchors sit at the parent's pivot, so the anchored position is the local position's x and y.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }

        public Vector2 anchoredPosition
        {
            get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
    }
}
