using UnityEngine;

namespace  PathologicalGames {
    
    /// <summary>
    /// Static utility class for miscellaneous functions relating to GameObject/Transform
    /// resetting and misc functions.
    /// </summary>
    public static class PoolManagerUtils {
        internal static void SetActive( GameObject obj, bool state ) 
        {
            obj.SetActive(state);
        }

        internal static bool activeInHierarchy( GameObject obj ) 
        {
            return obj.activeInHierarchy;
        }

        /// <summary>
        /// Recursively changed the layer on a transform hierarchy.
        /// </summary>
        /// <param name="t">Transform to work on.</param>
        /// <param name="layer">Layer number to change to.</param>
        public static void ChangeChildLayer(Transform t, int layer)
        {
            t.gameObject.layer = layer;
            for (int i = 0; i < t.childCount; ++i)
            {
                Transform child = t.GetChild(i);
                child.gameObject.layer = layer;
                ChangeChildLayer(child, layer);
            }
        }
    }
}
