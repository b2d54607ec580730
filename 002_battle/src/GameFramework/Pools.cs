/*
 * Wraps PathologicalGames spawn pools behind one static facade, with one pool for each PoolType
 * value. A private singleton builds every pool and its empty preload map when the class is first
 * used. Preload loads a prefab once per asset path and pool, and registers a PrefabPool for it
 * with the chosen preload and cull settings. The CreateFrom methods spawn from a cached or freshly
 * loaded prefab, then apply pool-specific resets. The DeleteFrom methods despawn the object, or
 * destroy it when the pool does not know its prefab.
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

namespace GameFramework
{
    public class Pools
    {
        /// <summary>
        /// Holds loaded prefabs for each pool type, keyed by asset path. Create checks this map
        /// before loading, and ClearPool empties it.
        /// </summary>
        private Dictionary<PoolType, Dictionary<string, GameObject>> _preloadCache;
        /// <summary>
        /// Holds one SpawnPool for each PoolType. Every lookup indexes this map directly, so a type
        /// at or above MAX_POOL_COUNT throws KeyNotFoundException everywhere except in Preload,
        /// which checks the range first.
        /// </summary>
        private Dictionary<PoolType, SpawnPool> _poolCache;
        /// <summary>
        /// A distant local position that DeleteFromModelPool moves a model to just before
        /// despawning it.
        /// </summary>
        private Vector3 _hidePosition = new Vector3(10000f, 10000f, 10000f);


        /// <summary>
        /// Both dictionaries must exist before CreateAllPool runs, because it adds an entry to each
        /// of them for every pool type.
        /// </summary>
        private Pools()
        {
            _poolCache = new Dictionary<PoolType, SpawnPool>();
            _preloadCache = new Dictionary<PoolType, Dictionary<string, GameObject>>();
            CreateAllPool();
        }


        /// <summary>
        /// The static initializer runs the constructor once, so every pool exists before any public
        /// static method uses _instance.
        /// </summary>
        private static Pools _instance = new Pools();

        /// <summary>
        /// 预加载
        /// </summary>
        public static void Preload(PoolType poolType, string assetPath)
        {
            Preload(poolType, assetPath, 0);
        }

        /// <summary>
        /// 预加载
        /// </summary>
        /// <param name="amount">进行预加载的数量</param>
        public static void Preload(PoolType poolType, string assetPath, int amount)
        {
            // Defaults to a GameObject asset type with culling off and a cullAbove of 50. Those
            // cull values only matter if culling is turned on.
            Preload(poolType, assetPath, typeof(GameObject), amount, false, 50);
        }

        /// <summary>
        /// Each guard returns silently. Once a path is cached for a pool, later calls with other
        /// settings are ignored. For example, Preload(BATTLE_POOL, path, 5) loads the asset and
        /// registers a PrefabPool with preloadAmount 5, and a repeat call stops at the ContainsKey
        /// check.
        /// </summary>
        public static void Preload(PoolType poolType, string assetPath, Type type, int amount, bool isCull, int cullAbove)
        {
            if (poolType >= PoolType.MAX_POOL_COUNT)
            {
                return;
            }

            if (string.IsNullOrEmpty(assetPath))
            {
                return;
            }

            if (_instance._preloadCache[poolType].ContainsKey(assetPath))
            {
                return;
            }

            var resPrefab = AssetManager.Instance.LoadRes(assetPath, type, true) as GameObject;
            if (!resPrefab)
            {
                return;
            }

            // The prefab is cached even if the spawn pool already has a PrefabPool for it. In that
            // case the existing pool's settings are kept, and amount and the cull values are not
            // applied.
            _instance._preloadCache[poolType][assetPath] = resPrefab;
            var prefab = _instance._poolCache[poolType].GetPrefabPool(resPrefab);

            if (prefab == null)
            {
                prefab = _instance.GetCustomPrefabPool(resPrefab.transform, amount, isCull, cullAbove);
                _instance._poolCache[poolType].CreatePrefabPool(prefab);
            }
        }

        /// <summary>
        /// 通用池
        /// </summary>
        public static GameObject CreateFromCommonPool(string assetPath, GameObject parent = null, bool active = true)
        {
            GameObject go = _instance.Create(PoolType.COMMMON_POOL, assetPath, typeof(GameObject), parent, active);
            if (!go) return null;
            _instance.ResetTransform(go);
            return go;
        }

        /// <summary>
        /// 战斗池
        /// </summary>
        public static GameObject CreateFromBattlePool(string assetPath, GameObject parent = null, bool active = true,
            bool isReset = false)
        {
            var go = _instance.Create(PoolType.BATTLE_POOL, assetPath, typeof(GameObject), parent, active);
            if (!go) return null;

            // Create already passed the parent to Spawn, but it is set again here. A null parent
            // puts the object at the scene root.
            go.transform.parent = parent == null ? null : parent.transform;

            // Battle objects keep whatever local transform the spawn gave them unless isReset is
            // true.
            if (isReset)
            {
                _instance.ResetTransform(go);
            }


            return go;
        }

        /// <summary>
        /// 模型池
        /// </summary>
        public static GameObject CreateFromModelPool(string assetPath, GameObject parent = null)
        {
            GameObject go = _instance.Create(PoolType.MODEL_POOL, assetPath, typeof(GameObject), parent, true);
            if (!go) return null;
            _instance.ResetTransform(go);
            // Turns the BoxCollider back on if one exists, so a reused model starts with it
            // enabled whatever its state was when it was returned.
            _instance.ResetBoxCollier(go);
            return go;
        }

        /// <summary>
        /// 通用池回收
        /// </summary>
        public static void DeleteFromCommonPool(GameObject go)
        {
            _instance.Delete(PoolType.COMMMON_POOL, go, false);
        }

        /// <summary>
        /// 战斗池回收
        /// </summary>
        public static void DeleteFromBattlePool(GameObject go)
        {
            _instance.Delete(PoolType.BATTLE_POOL, go, false);
        }

        /// <summary>
        /// 模型池回收
        /// </summary>
        public static void DeleteFromModelPool(GameObject go)
        {
            // Moves the model out of sight before it goes back to the pool.
            _instance.HideTransform(go);
            _instance.Delete(PoolType.MODEL_POOL, go, false);
        }

        public static void ClearPool(PoolType type)
        {
            _instance._poolCache[type].CleanPools();
            // Clearing the cache means the next Create or Preload for these paths loads the asset
            // again through AssetManager.
            _instance._preloadCache[type].Clear();
        }

        public static void ClearAllPool()
        {
            for (int i = 0, count = (int) PoolType.MAX_POOL_COUNT; i < count; i++)
            {
                var type = (PoolType) i;
                ClearPool(type);
            }
        }

        /// <summary>
        /// Uses the preloaded prefab when one is cached. Otherwise it loads the asset through
        /// AssetManager on every call and does not store it. Returns null for an empty path or a
        /// failed load; otherwise it spawns under the parent and applies the active flag.
        /// </summary>
        private GameObject Create(PoolType poolType, string assetPath, Type type, GameObject parent,
            bool active)
        {
            if (string.IsNullOrEmpty(assetPath))
            {
                return null;
            }

            GameObject resPrefab = null;
            if (_preloadCache[poolType].ContainsKey(assetPath))
            {
                resPrefab = _preloadCache[poolType][assetPath];
            }
            else
            {
                resPrefab = AssetManager.Instance.LoadRes(assetPath, type, true) as GameObject;
            }


            if (!resPrefab)
            {
                return null;
            }

            var go = _poolCache[poolType].Spawn(resPrefab.transform, parent == null ? null : parent.transform)
                .gameObject;

            if (go)
            {
                go.SetActive(active);
            }

            return go;
        }

        private void Delete(PoolType poolType, GameObject go, bool active = false)
        {
            // Objects whose prefab this pool does not know are destroyed rather than pooled.
            if (!_poolCache[poolType].GetPrefab(go))
            {
                UnityEngine.Object.Destroy(go);
                return;
            }

            _poolCache[poolType].Despawn(go.transform, active);

            // OnGC runs only after a successful despawn. Destroyed objects never receive it.
            var objectPoolable = go.GetComponent<ReusableComponent>();
            if (objectPoolable != null)
            {
                objectPoolable.OnGC();
            }
        }


        /// <summary>
        /// 加载池
        /// </summary>
        private void CreateAllPool()
        {
            // Assumes PoolType values run without gaps from 0 up to MAX_POOL_COUNT.
            for (int i = 0, count = (int) PoolType.MAX_POOL_COUNT; i < count; i++)
            {
                var type = (PoolType) i;
                var poolName = GetPoolNameWithType(type);
                // The pool name comes from GetPoolNameWithType, and dontDestroyOnLoad keeps the
                // pool across scene loads.
                var spawnPool = PoolManager.Pools.Create(poolName);
                spawnPool.dontDestroyOnLoad = true;
                _poolCache.Add(type, spawnPool);
                _preloadCache[type] = new Dictionary<string, GameObject>();
            }
        }

        /// <summary>
        /// 根据池类型返回池名字
        /// </summary>
        private string GetPoolNameWithType(PoolType type)
        {
            string typeStr = string.Empty;
            switch (type)
            {
                case PoolType.COMMMON_POOL:
                    typeStr = "Common";
                    break;
                case PoolType.MODEL_POOL:
                    typeStr = "Model";
                    break;
                case PoolType.AUDIO_POOL:
                    typeStr = "Audio";
                    break;
                case PoolType.BATTLE_POOL:
                    typeStr = "Battle";
                    break;
            }

            return typeStr;
        }

        /// <summary>
        /// 根据配置创建对象池
        /// </summary>
        private PrefabPool GetCustomPrefabPool(Transform trans, int amount, bool isCull, int cullAbove)
        {
            // Only Preload builds pools through this method. The cull settings come from the
            // caller, while cullDelay is fixed.
            PrefabPool prefabPool = new PrefabPool(trans);
            prefabPool.preloadAmount = amount;
            prefabPool.cullDespawned = isCull;
            prefabPool.cullAbove = cullAbove;
            prefabPool.cullDelay = 30;

            return prefabPool;
        }

        private void ResetTransform(GameObject go)
        {
            Transform t = go.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            // An object with a parent takes on the parent's layer through its whole hierarchy. A
            // root-level object keeps its own layers.
            if (t.parent)
            {
                PoolManagerUtils.ChangeChildLayer(t, t.parent.gameObject.layer);
            }

            go.FastVisible(true);
        }

        private void ResetBoxCollier(GameObject go)
        {
            BoxCollider collider = go.GetComponent<BoxCollider>();
            if (collider)
            {
                collider.enabled = true;
            }
        }

        private void HideTransform(GameObject go)
        {
            Transform t = go.transform;
            t.localPosition = _hidePosition;
        }
    }
}
