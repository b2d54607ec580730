// Part of the Unity engine stand-in (the Unity engine is not on this machine): the trigger messages of the physics
// step. Once a frame, before Update, each enabled collider whose object has a script with OnTriggerEnter/Exit is
// tested against the other enabled colliders (world bounds of boxes); where one of the two is a trigger and one has a
// Rigidbody (on itself or a parent), as the engine requires, a pair that starts to overlap gets OnTriggerEnter and
// one that stops gets OnTriggerExit, each side with the other's collider. Nothing else is simulated.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class TriggerPass
    {
        static HashSet<long> s_Touching = new HashSet<long>();
        static readonly Dictionary<long, KeyValuePair<Collider, Collider>> s_Pairs = new Dictionary<long, KeyValuePair<Collider, Collider>>();
        static readonly Dictionary<Type, bool> s_Listens = new Dictionary<Type, bool>();

        internal static void Reset() { s_Touching.Clear(); s_Pairs.Clear(); }

        internal static void Step()
        {
            List<Collider> all = new List<Collider>();
            List<Collider> listeners = new List<Collider>();
            foreach (GameObject go in GameObject.AllLive())
            {
                if (!go || !go.activeInHierarchy || go.InAsset) continue;
                foreach (Component c in go.ComponentList)
                {
                    Collider col = c as Collider;
                    if (col == null || c.m_Destroyed || !col.enabled) continue;
                    all.Add(col);
                    if (Listens(go)) listeners.Add(col);
                }
            }
            HashSet<long> touching = new HashSet<long>();
            foreach (Collider a in listeners)
            {
                Vector3[] ba = WorldBounds(a);
                foreach (Collider b in all)
                {
                    if (ReferenceEquals(a, b) || a.gameObject == b.gameObject) continue;
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (Body(a) == null && Body(b) == null) continue;
                    Vector3[] bb = WorldBounds(b);
                    if (ba[0].x > bb[1].x || bb[0].x > ba[1].x || ba[0].y > bb[1].y || bb[0].y > ba[1].y || ba[0].z > bb[1].z || bb[0].z > ba[1].z) continue;
                    long key = Key(a, b);
                    if (!touching.Add(key)) continue;
                    s_Pairs[key] = new KeyValuePair<Collider, Collider>(a, b);
                    if (!s_Touching.Contains(key)) Send(a, b, "OnTriggerEnter");
                }
            }
            foreach (long key in s_Touching)
            {
                KeyValuePair<Collider, Collider> pair;
                if (!touching.Contains(key) && s_Pairs.TryGetValue(key, out pair) && pair.Key && pair.Value) Send(pair.Key, pair.Value, "OnTriggerExit");
            }
            s_Touching = touching;
        }

        static long Key(Collider a, Collider b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            if (x > y) { int t = x; x = y; y = t; }
            return ((long)x << 32) ^ (uint)y;
        }

        static Rigidbody Body(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                Rigidbody r = t.gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
                if (r != null) return r;
            }
            return null;
        }

        static bool Listens(GameObject go)
        {
            foreach (Component c in go.ComponentList)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                bool listens;
                if (!s_Listens.TryGetValue(mb.GetType(), out listens))
                {
                    listens = FrameLoop.FindMethod(mb.GetType(), "OnTriggerEnter") != null || FrameLoop.FindMethod(mb.GetType(), "OnTriggerExit") != null;
                    s_Listens[mb.GetType()] = listens;
                }
                if (listens) return true;
            }
            return false;
        }

        static void Send(Collider a, Collider b, string message)
        {
            Deliver(a.gameObject, b, message);
            if (a && b) Deliver(b.gameObject, a, message);
        }

        static void Deliver(GameObject go, Collider other, string message)
        {
            foreach (Component c in go.ComponentList.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || !mb || !mb.enabled) continue;
                MethodInfo m = FrameLoop.FindMethod(mb.GetType(), message);
                if (m == null) continue;
                try
                {
                    m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { other } : null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
        }

        /// <summary>The world box around the collider (min, max): a box's eight corners carried into world space.</summary>
        static Vector3[] WorldBounds(Collider c)
        {
            BoxCollider box = c as BoxCollider;
            Vector3 center = box != null ? box.center : Vector3.zero, half = (box != null ? box.size : Vector3.one) * 0.5f;
            Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                Vector3 w = c.transform.TransformPoint(corner);
                min = Vector3.Min(min, w); max = Vector3.Max(max, w);
            }
            return new[] { min, max };
        }
    }
}
