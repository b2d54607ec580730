// Stand-in for UnityEngine.Transform (the Unity engine is not on this machine): position, rotation and
// scale in a parent-child hierarchy, look-up of children by path (a blank child under a placeholder).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> ChildList = new List<Transform>();
        Transform m_Parent;
        Vector3 m_LocalPosition = Vector3.zero;
        Quaternion m_LocalRotation = Quaternion.identity;
        Vector3 m_LocalScale = Vector3.one;

        internal Transform() { }

        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount { get { return ChildList.Count; } }
        /// <summary>
        /// Nothing in this stub sets the flag when position, rotation or scale changes, so it holds
        /// only what callers assign. Unity sets it to true on any change to the transform.
        /// </summary>
        public bool hasChanged { get; set; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == (object)m_Parent) return;
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            if (m_Parent != null) m_Parent.ChildList.Remove(this);
            m_Parent = p;
            if (p != null) p.ChildList.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool isActive = gameObject.activeInHierarchy;
            if (wasActive != isActive) PropagateActive(isActive);
        }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        internal void PropagateActive(bool active)
        {
            foreach (Component c in gameObject.ComponentList.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || !mb) continue;
                if (active) FrameLoop.Activate(mb); else FrameLoop.Deactivate(mb);
            }
            foreach (Transform child in ChildList.ToArray())
                if (child.gameObject.activeSelf) child.PropagateActive(active);
        }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

        public Vector3 TransformPoint(Vector3 p) { Vector3 r = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + m_LocalPosition; return m_Parent == null ? r : m_Parent.TransformPoint(r); }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(m_LocalRotation) * (local - m_LocalPosition);
            return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
        }
        public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 TransformDirection(float x, float y, float z) { return TransformDirection(new Vector3(x, y, z)); }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
        public Vector3 TransformVector(Vector3 v) { return TransformPoint(v) - TransformPoint(Vector3.zero); }
        public Vector3 InverseTransformVector(Vector3 v) { return InverseTransformPoint(v) - InverseTransformPoint(Vector3.zero); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.World ? translation : TransformDirection(translation); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
        public void Translate(Vector3 translation, Transform relativeTo) { position += relativeTo == null ? translation : relativeTo.TransformDirection(translation); }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) m_LocalRotation = m_LocalRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion q = Quaternion.AngleAxis(angle, relativeTo == Space.Self ? TransformDirection(axis) : axis);
            rotation = q * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) { if (target != null) LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { if (target != null) LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 0) rotation = Quaternion.LookRotation(dir, worldUp);
        }

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here. Unity throws a
        /// UnityException saying the transform child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return ChildList[index]; }
        /// <summary>
        /// A root transform always gives 0 here. Unity gives its index among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() { return m_Parent == null ? 0 : m_Parent.ChildList.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            // For a root transform the stub returns without change. Unity reorders the roots in
            // the scene.
            if (m_Parent == null) return;
            List<Transform> list = m_Parent.ChildList;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { if (m_Parent != null) SetSiblingIndex(m_Parent.ChildList.Count); }
        public void DetachChildren() { foreach (Transform c in ChildList.ToArray()) c.SetParent(null); }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.m_Parent) if (t == (object)p) return true; return false; }

        /// <summary>Finds a child by name or by a path of names; under a placeholder a missing child is made blank (but for a view's mask).</summary>
        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform found = null;
                foreach (Transform c in t.ChildList) if (c.name == part) { found = c; break; }
                // A blank child looked up by a single name has no child of its own name, so a depth-first search by
                // name under a placeholder ends; a path names each level ("MainCamera/MainCamera"). A view's mask
                // (ViewBg) is the UI code's own: as in the engine, the code finds none and builds it with its click.
                if (found == null && t.gameObject.IsPlaceholder && part != "ViewBg" && !(n.IndexOf('/') < 0 && t.gameObject.IsBlankChild && t.name == part))
                {
                    // Unity's Find never creates objects and gives null for a missing child. Here
                    // a missing name under a placeholder yields a new blank child, so a lookup
                    // that fails in Unity succeeds.
                    GameObject blank = GameObject.CreatePlaceholder(part);
                    blank.IsBlankChild = true;
                    blank.transform.SetParent(t, false);
                    if (t.gameObject.InAsset) GameObject.MarkAsset(blank);
                    found = blank.transform;
                }
                if (found == null) return null;
                t = found;
            }
            return t;
        }
        [System.Obsolete] public Transform FindChild(string n) { return Find(n); }

        public IEnumerator GetEnumerator() { return ChildList.ToArray().GetEnumerator(); }

        /// <summary>Takes another transform's place in the hierarchy, with its local values and children.</summary>
        internal void TakePlaceOf(Transform other)
        {
            CopyLocal(other);
            foreach (Transform c in other.ChildList) { c.m_Parent = this; ChildList.Add(c); }
            other.ChildList.Clear();
            m_Parent = other.m_Parent;
            if (m_Parent != null) m_Parent.ChildList[m_Parent.ChildList.IndexOf(other)] = this;
            other.m_Parent = null;
        }

        internal void CopyLocal(Transform other)
        {
            m_LocalPosition = other.m_LocalPosition; m_LocalRotation = other.m_LocalRotation; m_LocalScale = other.m_LocalScale;
        }
    }
}
