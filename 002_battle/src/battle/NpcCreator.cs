/*
 * Creates invisible NPC characters from one pooled prefab and keeps each created instance in a
 * list. An NPC is placed either at an offset from an attacking unit, copying its rotation, or at a
 * fixed point. GetAllInvisibleNpc returns the entries whose Unity objects still exist, as a new
 * list of Character.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

namespace battle
{
    public class NpcCreator
    {
        /// <summary>
        /// The private constructor leaves Instance as the only way to get a creator.
        /// </summary>
        private NpcCreator()
        {
        }

        private static readonly NpcCreator instance = new NpcCreator();

        public static NpcCreator Instance
        {
            get { return instance; }
        }


        public NpcCharacter CreateInvisible(Character attacker, BattleCommon.ePlayerCamp tarcamp, float xp)
        {
            GameObject npcObject = Pools.CreateFromBattlePool("Assets/Model/Charactor/Prefab/000000.prefab");
            if (npcObject == null)
                return null;

            // A pooled object may already carry an NpcCharacter, so an existing one is reused
            // rather than added again.
            NpcCharacter npc = npcObject.GetComponent<NpcCharacter>();
            if (npc == null)
            {
                npc = npcObject.AddComponent<NpcCharacter>();
            }
            npc.InitData();
            npc.UUID = "000000";
            npc.m_playerType = BattleCommon.ePlayerType.ePlayerType_Npc;
            npc.m_playerCamp = tarcamp;
            npc.ModelId = 0;
            // The position is the attacker's position plus the offset BattlePositionHelper derives
            // from xp.
            npc.transform.position = attacker.transform.position + BattlePositionHelper.GetOffset(xp);
            npc.transform.eulerAngles = attacker.transform.eulerAngles;
            m_InvisibleNpcCache.Add(npc);
            return npc;
        }

        public NpcCharacter CreateFixInvisible(Vector3 targetPos, BattleCommon.ePlayerCamp tarcamp, float xp)
        {
            GameObject npcObject = Pools.CreateFromBattlePool("Assets/Model/Charactor/Prefab/000000.prefab");
            if (npcObject == null)
                return null;

            NpcCharacter npc = npcObject.GetComponent<NpcCharacter>();
            if (npc == null)
            {
                npc = npcObject.AddComponent<NpcCharacter>();
            }
            npc.InitData();
            npc.UUID = "000000";
            npc.m_playerType = BattleCommon.ePlayerType.ePlayerType_Npc;
            npc.m_playerCamp = tarcamp;
            npc.ModelId = 0;
            // Unlike CreateInvisible, no rotation is set here.
            npc.transform.position = targetPos + BattlePositionHelper.GetOffset(xp);
            m_InvisibleNpcCache.Add(npc);
            return npc;
        }

		/// <summary>
		/// Both create methods append here, and this class never removes entries, so destroyed NPCs
		/// stay until filtered out on read.
		/// </summary>
		List<NpcCharacter> m_InvisibleNpcCache = new List<NpcCharacter>();
        public List<Character> GetAllInvisibleNpc()
        {
            List<Character> cache = new List<Character>();
            for (int i = 0; i < m_InvisibleNpcCache.Count; i++)
            {
                // Unity's bool conversion is false for destroyed objects, so those are left out of
                // the result.
                if (m_InvisibleNpcCache[i])
                {
                    cache.Add(m_InvisibleNpcCache[i]);
                }
            }
            return cache;
        }
    }
}
