/*
 * Shifts the object's world position by zOffset on z once, at Start.
 */
using UnityEngine;

namespace battle
{
    public class PrefabOffset : MonoBehaviour {

        public float zOffset;

        void Start()
        {
            Vector3 v3 = new Vector3(0, 0, zOffset);
            this.transform.position += v3;
        }
    }
}
