/*
 * Static helpers for finding, adding and re-parenting GameObjects by child path. Lookups go
 * through Transform.FindChild on the given node, or on its parent for Peer, and return null when
 * the named child is missing. AddChildToTarget re-parents a node, resets its local transform, and
 * then uses ChangeChildLayer to give the whole subtree the target's layer.
 */
using UnityEngine;

namespace GameFramework
{
    public static class GameObjectUtil
    {
        public static T Get<T>(GameObject go, string subnode) where T : Component
        {
            if (go != null)
            {
                Transform sub = go.transform.FindChild(subnode);
                if (sub != null) return sub.GetComponent<T>();
            }
            return null;
        }

        public static T Get<T>(Transform go, string subnode) where T : Component
        {
            if (go != null)
            {
                Transform sub = go.FindChild(subnode);
                if (sub != null) return sub.GetComponent<T>();
            }
            return null;
        }

        public static T Get<T>(Component go, string subnode) where T : Component
        {
            return go.transform.FindChild(subnode).GetComponent<T>();
        }

        /// <summary>
        /// Removes every existing T on the object before adding a fresh one, so the caller gets a
        /// single new instance. Object.Destroy is deferred to the end of the frame, so the old
        /// components still exist until then.
        /// </summary>
        public static T Add<T>(GameObject go) where T : Component
        {
            if (go != null)
            {
                T[] ts = go.GetComponents<T>();
                for (int i = 0; i < ts.Length; i++)
                {
                    if (ts[i] != null) UnityEngine.Object.Destroy(ts[i]);
                }

                return go.gameObject.AddComponent<T>();
            }
            return null;
        }

        public static T Add<T>(Transform go) where T : Component
        {
            return Add<T>(go.gameObject);
        }

        public static GameObject Child(GameObject go, string subnode)
        {
            return Child(go.transform, subnode);
        }

        public static GameObject Child(Transform go, string subnode)
        {
            Transform tran = go.FindChild(subnode);
            if (tran == null) return null;
            return tran.gameObject;
        }

        public static GameObject Peer(GameObject go, string subnode)
        {
            return Peer(go.transform, subnode);
        }

        public static GameObject Peer(Transform go, string subnode)
        {
            // Searches among the siblings through go.parent, so go must have a parent.
            Transform tran = go.parent.FindChild(subnode);
            if (tran == null) return null;
            return tran.gameObject;
        }

        public static void ClearChild(Transform go)
        {
            if (go == null) return;
            {
                for (int i = go.childCount - 1; i >= 0; i--)
                {
                    UnityEngine.Object.Destroy(go.GetChild(i).gameObject);
                }
            }
        }

        /// <summary>
        /// 把child对应的游戏物体添加到target这个树形结构中
        /// </summary>
        /// <param name="target"></param>
        /// <param name="child"></param>
        public static void AddChildToTarget(Transform target, Transform child)
        {
            if (target == null || child == null)
            {
                return;
            }

            // Setting parent through this property keeps the world position, so the local values
            // are reset afterwards to put child at target's origin with unit scale and no
            // rotation.
            child.parent = target;
            child.localScale = Vector3.one;
            child.localPosition = Vector3.zero;
            child.localEulerAngles = Vector3.zero;
            ChangeChildLayer(child, target.gameObject.layer);
        }

        /// <summary>
        /// 递归,更改树形结构中所有游戏物体的层
        /// </summary>
        /// <param name="t"></param>
        /// <param name="layer"></param>
        public static void ChangeChildLayer(Transform t, int layer)
        {
            // Depth-first: sets this node's layer, then recurses into each child, so the whole
            // subtree under t ends up on the same layer.
            t.gameObject.layer = layer;
            for (int i = 0; i < t.childCount; i++)
            {
                Transform child = t.GetChild(i);
                child.gameObject.layer = layer;
                ChangeChildLayer(child, layer);
            }
        }

    }
}
