// Stand-in for UnityEngine.Object (the Unity engine is not on this machine): names, instance ids,
// Destroy at the end of the frame, Instantiate by copying a hierarchy, and Unity's "destroyed equals null".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId = 1;
        int m_InstanceId = s_NextId++;
        string m_Name = string.Empty;
        internal bool m_Destroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value ?? string.Empty; } }
        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return m_InstanceId; }
        public override int GetHashCode() { return m_InstanceId; }
        public override bool Equals(object other) { return CompareBaseObjects(this, other as Object) && (other == null || other is Object); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsAlive(Object o) { return (object)o != null && !o.m_Destroyed; }

        static bool CompareBaseObjects(Object a, Object b)
        {
            bool aNull = !IsAlive(a), bNull = !IsAlive(b);
            if (aNull && bNull) return true;
            if (aNull || bNull) return false;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b) { return CompareBaseObjects(a, b); }
        public static bool operator !=(Object a, Object b) { return !CompareBaseObjects(a, b); }
        public static implicit operator bool(Object exists) { return IsAlive(exists); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj)) return;
            FrameLoop.ScheduleDestroy(obj, Time.time + t);
        }
        public static void DestroyImmediate(Object obj) { DestroyNow(obj); }
        /// <summary>
        /// The stub ignores allowDestroyingAssets and destroys any live object. Unity refuses to
        /// destroy an asset unless this argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyNow(obj); }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        internal static void DestroyNow(Object obj)
        {
            if (!IsAlive(obj)) return;
            obj.OnDestroyNow();
        }

        /// <summary>Marks the object destroyed; GameObject and Component extend it.</summary>
        internal virtual void OnDestroyNow() { m_Destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            // The stub always marks the root of the hierarchy, even when the target sits under a
            // parent. Unity accepts only root GameObjects, or components on them, and for any
            // other target it warns and does nothing.
            if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            T clone = Instantiate(original);
            Transform t = clone is GameObject ? ((GameObject)(Object)clone).transform : clone is Component ? ((Component)(Object)clone).transform : null;
            if (t != null) t.SetParent(parent, worldPositionStays);
            return clone;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            Transform t = clone is GameObject ? ((GameObject)(Object)clone).transform : clone is Component ? ((Component)(Object)clone).transform : null;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return clone;
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate<Object>(original, position, rotation); }
        public static Object Instantiate(Object original, Transform parent) { return Instantiate<Object>(original, parent); }

        public static Object Instantiate(Object original)
        {
            if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            if (go != null) return go.CloneHierarchy(null);
            Component c = original as Component;
            if (c != null)
            {
                return c.gameObject.CloneHierarchy(null).GetComponent(c.GetType());
            }
            Object o = original.CloneObject();
            o.name = original.name + "(Clone)";
            return o;
        }

        internal virtual Object CloneObject()
        {
            // MemberwiseClone leaves the clone's reference fields, such as lists and arrays,
            // pointing at the original's instances. Unity's Instantiate copies serialized data
            // into new instances.
            Object o = (Object)MemberwiseClone();
            o.ReassignId();
            return o;
        }

        void ReassignId() { m_InstanceId = s_NextId++; m_Destroyed = false; }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in FindObjectsOfType(type)) return o;
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in FindObjectsOfType(typeof(T))) list.Add((T)o);
            return list.ToArray();
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in GameObject.AllLive())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) found.Add(go);
                foreach (Component c in go.ComponentList) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }
}
