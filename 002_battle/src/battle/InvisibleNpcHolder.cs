/*
 * Singleton that holds NPC characters. Every ten seconds of battle time, it destroys the ones that
 * report themselves expired and returns them to the battle pool. The battle loop must call
 * OnUpdate each frame; Reset empties the list without destroying its NPCs.
 */
using System.Collections.Generic;
using battle;

namespace battle
{
    public class InvisibleNpcHolder
    {
        public InvisibleNpcHolder()
        {
        }

        private static InvisibleNpcHolder instance = new InvisibleNpcHolder();
        public static InvisibleNpcHolder Instance
        {
            get { return instance; }
        }

        private List<NpcCharacter> m_InvisibleNpcList = new List<NpcCharacter>();

        private float timecount = 0f;
        private float checkTime = 10f;

        public void Reset()
        {
            m_InvisibleNpcList.Clear();
            timecount = 0;
        }


        public void OnUpdate()
        {
            timecount += TimeHelper.GetSystemDeltaTime();
            if (timecount > checkTime)
            {
                timecount = 0;
                // Expired NPCs are gathered first and removed in a second loop, so the list does
                // not change while it is scanned by index.
                List<NpcCharacter> deleteList = new List<NpcCharacter>();
                for (int i = 0; i < m_InvisibleNpcList.Count; i++)
                {
                    if (m_InvisibleNpcList[i].IsExpired())
                    {
                        deleteList.Add(m_InvisibleNpcList[i]);
                    }
                }

                for (int i = 0; i < deleteList.Count; i++)
                {
                    deleteList[i].OnDestroy();
                    m_InvisibleNpcList.Remove(deleteList[i]);
                    GameFramework.Pools.DeleteFromBattlePool(deleteList[i].gameObject);
                }
            }
        }

        public void AddNpc(NpcCharacter npc)
        {
            if (npc != null)
            {
                // There is no duplicate check, so adding the same NPC twice keeps two entries.
                m_InvisibleNpcList.Add(npc);
            }
        }
    }
}
