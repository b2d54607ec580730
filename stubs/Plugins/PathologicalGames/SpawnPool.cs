// Stand-in for PathologicalGames.SpawnPool (PoolManager plug-in): a pool of prefab pools that spawns instances (reusing despawned ones) and takes them back.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        private bool m_dontDestroyOnLoad;
        private readonly List<PrefabPool> m_prefabPools = new List<PrefabPool>();

        public Transform group
        {
            get { return transform; }
        }

        public bool dontDestroyOnLoad
        {
            get { return m_dontDestroyOnLoad; }
            set
            {
                m_dontDestroyOnLoad = value;
                if (value)
                    Object.DontDestroyOnLoad(gameObject);
            }
        }

        /// <summary>The prefab pool of prefab; null when the pool has none.</summary>
        public PrefabPool GetPrefabPool(GameObject prefab)
        {
            for (int i = 0; i < m_prefabPools.Count; i++)
            {
                if (m_prefabPools[i].prefab != null && m_prefabPools[i].prefab.gameObject == prefab)
                    return m_prefabPools[i];
            }
            return null;
        }

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            if (GetPrefabPool(prefabPool.prefab.gameObject) != null)
                return;
            prefabPool.spawnPool = this;
            m_prefabPools.Add(prefabPool);
            prefabPool.Preload();
        }

        /// <summary>An active instance of prefab under parent (under the pool when parent is null).</summary>
        public Transform Spawn(Transform prefab, Transform parent)
        {
            PrefabPool prefabPool = GetPrefabPool(prefab.gameObject);
            if (prefabPool == null)
            {
                prefabPool = new PrefabPool(prefab);
                prefabPool.preloadAmount = 0;
                CreatePrefabPool(prefabPool);
            }
            Transform inst = prefabPool.Spawn();
            inst.parent = parent != null ? parent : group;
            inst.gameObject.SetActive(true);
            return inst;
        }

        /// <summary>The prefab that spawned inst in this pool; null when it is not one of the pool's.</summary>
        public Transform GetPrefab(GameObject inst)
        {
            if (inst == null)
                return null;
            for (int i = 0; i < m_prefabPools.Count; i++)
            {
                if (m_prefabPools[i].Contains(inst.transform))
                    return m_prefabPools[i].prefab;
            }
            return null;
        }

        /// <summary>Takes inst back: it goes under the pool, active or not as asked.</summary>
        public void Despawn(Transform inst, bool active)
        {
            for (int i = 0; i < m_prefabPools.Count; i++)
            {
                if (m_prefabPools[i].Contains(inst))
                {
                    m_prefabPools[i].Despawn(inst);
                    inst.parent = group;
                    inst.gameObject.SetActive(active);
                    return;
                }
            }
            Object.Destroy(inst.gameObject);
        }

        /// <summary>Destroys every instance and forgets every prefab pool.</summary>
        public void CleanPools()
        {
            for (int i = 0; i < m_prefabPools.Count; i++)
                m_prefabPools[i].Clear();
            m_prefabPools.Clear();
        }

        private void Update()
        {
            for (int i = 0; i < m_prefabPools.Count; i++)
                m_prefabPools[i].Cull();
        }
    }
}
