// Stand-in for PathologicalGames.PrefabPool (PoolManager plug-in): the spawned and despawned instances of one prefab, with preloading and culling of surplus despawned instances.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        /// <summary>
        /// Unity's PoolManager PrefabPool also has limitInstances, limitAmount, limitFIFO and
        /// cullMaxPerPass; this stub has none of them, so spawning never stops at a cap and one
        /// cull pass removes every surplus despawned instance.
        /// </summary>
        public bool cullDespawned;
        public int cullAbove = 50;
        public int cullDelay = 60;

        internal SpawnPool spawnPool;
        internal readonly List<Transform> spawned = new List<Transform>();
        internal readonly List<Transform> despawned = new List<Transform>();
        internal float cullAt = -1f;
        private int m_count;

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        internal bool Contains(Transform inst)
        {
            return spawned.Contains(inst) || despawned.Contains(inst);
        }

        internal Transform NewInstance()
        {
            GameObject go = Object.Instantiate(prefab.gameObject);
            m_count++;
            go.name = prefab.name + m_count.ToString("000");
            return go.transform;
        }

        internal void Preload()
        {
            while (spawned.Count + despawned.Count < preloadAmount)
            {
                Transform inst = NewInstance();
                inst.parent = spawnPool.group;
                inst.gameObject.SetActive(false);
                despawned.Add(inst);
            }
        }

        internal Transform Spawn()
        {
            Transform inst;
            if (despawned.Count > 0)
            {
                inst = despawned[0];
                despawned.RemoveAt(0);
            }
            else
            {
                inst = NewInstance();
            }
            spawned.Add(inst);
            return inst;
        }

        internal void Despawn(Transform inst)
        {
            spawned.Remove(inst);
            if (!despawned.Contains(inst))
                despawned.Add(inst);
            if (cullDespawned && despawned.Count > cullAbove && cullAt < 0f)
                cullAt = Time.time + cullDelay;
        }

        /// <summary>Destroys despawned instances above cullAbove once the cull delay has passed.</summary>
        internal void Cull()
        {
            if (cullAt < 0f || Time.time < cullAt)
                return;
            cullAt = -1f;
            while (despawned.Count > cullAbove)
            {
                Transform inst = despawned[despawned.Count - 1];
                despawned.RemoveAt(despawned.Count - 1);
                if (inst)
                    Object.Destroy(inst.gameObject);
            }
        }

        internal void Clear()
        {
            foreach (Transform inst in spawned)
                if (inst) Object.Destroy(inst.gameObject);
            foreach (Transform inst in despawned)
                if (inst) Object.Destroy(inst.gameObject);
            spawned.Clear();
            despawned.Clear();
            cullAt = -1f;
        }
    }
}
