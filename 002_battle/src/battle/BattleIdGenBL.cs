/*
 * Builds battle-scoped ID strings from an owner, a domain tag and a running counter joined by
 * underscores, using one pooled instance so the count keeps rising across callers.
 */
using UnityEngine;

namespace battle
{
//战斗中ID生成
public class BattleIdGenBL
{
    long id = 0;
    public static BattleIdGenBL Instance
    {
        get
        {
            return SingletonPool.Get<BattleIdGenBL>();
        }
    }

        public string newId(string ownerId, string domainId)
        {
            // The counter is post-incremented, so the first call gives owner_domain_0, then _1,
            // whatever the owner or domain.
            return string.Format("{0}_{1}_{2}", ownerId, domainId, id++);
        }

        //生成 触发器 ID
        public string newTrigId(string ownerId)
        {
            return newId(ownerId, "trig");
        }

        //生成 技能光环 ID
        public string newRingId(string ownerId)
        {
            return newId(ownerId, "ring");
        }

        //生成状态ID
        public string newStatusId(string ownerId)
        {
            return newId(ownerId, "fustatus");
        }

        public string newPrefabGoId(string ownerId)
        {
            return newId(ownerId, "buffPrefab");
        }
    }

}
