// Stand-in for PathologicalGames.SpawnPoolsDict (PoolManager plug-in): the named spawn pools; Create makes a pool on its own GameObject.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPoolsDict
    {
        private readonly Dictionary<string, SpawnPool> m_pools = new Dictionary<string, SpawnPool>();

        public SpawnPool Create(string poolName)
        {
            GameObject owner = new GameObject(poolName + "Pool");
            SpawnPool pool = owner.AddComponent<SpawnPool>();
            pool.poolName = poolName;
            m_pools[poolName] = pool;
            return pool;
        }
    }
}
