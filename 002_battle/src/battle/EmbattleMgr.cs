/*
 * Places units at battle start. EmbattleUnitPosition gets grid offsets for a unit list from
 * BattleOffsetUtil and shifts them by a world start point. It puts the main player on the first
 * offset and the heroes on the rest. While doing so it records TeamLength, the largest world
 * x-distance from the player's offset to a hero, and FrontUnitRadius, the volume radius of the
 * unit with the greatest grid x. The PVP layouts place both sides and then move every unit by a
 * shared middle offset. The server variant also mirrors the enemy team across x = 12.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace battle
{
    public class EmbattleMgr
    {
        private static readonly EmbattleMgr instance = new EmbattleMgr();

        public static EmbattleMgr Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// World distance. It is reset to zero at the start of each EmbattleUnitPosition call.
        /// </summary>
        public float TeamLength { get; set; }
        public float FrontUnitRadius { get; set; }

        /// <summary>
        /// Greatest grid x seen so far in the current layout. It is seeded by the main player and
        /// is not reset when there is no main player.
        /// </summary>
        private float m_PreXP;

        public void EmbattleOurTeamPositionWithOffset(Vector3 offset)
        {
            List<Character> units = PlayerMgr.Instance.GetPlayerList();
            // Lays the team out from start (0, 0), then adds the offset to every unit.
            EmbattleUnitPosition(units,0,0);
            EmbattleUnitWithOffset(units, offset);
        }

        /// <summary>
        /// 布阵玩家
        /// </summary>
        public void EmbattlePlayerPosition()
        {
            List<Character> units = PlayerMgr.Instance.GetPlayerList();
            EmbattleUnitPosition(units,CameraMgr.Instance.EnterStartPosX,0);
        }
        /// <summary>
        /// 布阵敌人
        /// </summary>
        public void EmbattleEnemyPosition()
        {
            List<Character> monsters = PlayerMgr.Instance.GetMonsterList();
            for (int i = 0; i < monsters.Count; i++)
            {
                Character monster = monsters[i];
                // Each monster is placed at the grid offset it already has stored.
                EmbattleNpc(monster, monster.embattleControl.PositionOffset.m_xp, monster.embattleControl.PositionOffset.m_zp);
                
            }
        }
	    
		//配置布阵
		private void EmbattleUnitPosition(List<Character> unitList,float startX,float startZ)
		{
			List<Character> heroList = new List<Character>();
			Character player = null;
            this.TeamLength = 0;
			foreach (var unit in unitList)
			{
				if (CharacterUtil.IsMainPlayer(unit))
				{
					player = unit;
				}
				else
				{
					heroList.Add(unit);
				}
			}
			
            List<BattleOffset> offsetMap = BattleOffsetUtil.GetRoleBattleOffset(unitList);
            for(int i=0;i<offsetMap.Count;i++)
            {
                // Start points are given in world units and converted to grid units. A startX of 3
                // adds 6 to every grid x.
                offsetMap[i].m_xp += BattlePositionHelper.TransferToBattleXp(startX);
                offsetMap[i].m_zp += BattlePositionHelper.TransferToBattleZp(startZ);
            }
			BattleOffset playerOffset = offsetMap[0];
			/// 玩家位置布阵
			EmbattleMainPlayer(player, playerOffset);
			/// 英雄布阵
			EmbattleHeroList(player, heroList, offsetMap);
		}

        public void EmbattleServerPVP()
        {
            Instance.EmbattlePlayerPosition();
            Instance.EmbattlePvPEnemy();
            moveAllPVPUnit(BattlePositionHelper.GetPVPMiddleOffset());
        }

        public void EmbattleLocalPVP()
        {
            EmbattlePlayerPosition();
            EmbattleEnemyPosition();
            moveAllPVPUnit(BattlePositionHelper.GetPVPMiddleOffset());
        }

        private void EmbattlePvPEnemy()
        {
            List<Character> monsters = PlayerMgr.Instance.GetMonsterList();
            // The enemy team is laid out exactly like a player team, then each unit is reflected
            // across world x = 12 onto the opposite side.
            EmbattleUnitPosition(monsters, 0, 0);
            for (int i = 0; i < monsters.Count; i++)
            {
                Character monster = monsters[i];
                monster.transform.position += BattlePositionHelper.GetXMirrorDiff(monster.transform.position);
            }
        }

        private void moveAllPVPUnit(Vector3 offset)
        {
            List<Character> units = PlayerMgr.Instance.GetAllUnitList();
            for (int i = 0; i < units.Count; i++)
            {
                units[i].transform.position += offset;
            }
        }

        /// <summary>
        /// 设置Npc位置 以现在的队友为基准
        /// </summary>
        /// <param name="monster"></param>
        public static void EmbattleNpc(Character monster, float xp, float zp)
        {
            monster.transform.position = BattlePositionHelper.GetPosition(xp, zp);
            // Stores the grid offset, so later layouts such as EmbattleEnemyPosition can reuse it.
            monster.embattleControl.PositionOffset = new BattleOffset(xp, zp);
        }

        public BattleOffset getBattleOffSet(float xp,float zp)
        {
            // Converts world coordinates to grid units. (1, -1) becomes (2, 2).
            return new BattleOffset(BattlePositionHelper.TransferToBattleXp(xp), BattlePositionHelper.TransferToBattleZp(zp));
        }

        /// <summary>
        /// 玩家位置布阵
        /// </summary>
        /// <param name="player"></param>
        /// <param name="offset"></param>
		private void EmbattleMainPlayer(Character player, BattleOffset offset)
		{
			// When no main player was found, FrontUnitRadius and m_PreXP keep their earlier
			// values.
			if (player)
			{
				player.transform.position = BattlePositionHelper.GetPosition(offset.m_xp, offset.m_zp);

				player.embattleControl.PositionOffset = offset;
                this.FrontUnitRadius = player.fightForceControl.Data.volumeRadius;
                this.m_PreXP = offset.m_xp;
			}
		}
        
		private void EmbattleHeroList(Character player,List<Character> heroList, List<BattleOffset> offsetMap)
		{
            BattleOffset playerOffset = offsetMap[0];
            // After the removal, hero i takes offset i. This changes the caller's list. Without a
            // player, heroes use the offsets from index 0.
            if (player != null) // 由于队友位置计算是以玩家位置为准，所以先把玩家的位置从偏移点的列表中拿掉再进行布阵
            {
                offsetMap.RemoveAt(0);
            }
			for (int i = 0; i < heroList.Count; i++)
			{
                Character monster = heroList[i];
                BattleOffset offset = offsetMap[i];
				monster.transform.position = BattlePositionHelper.GetPosition(offset.m_xp, offset.m_zp);
                monster.embattleControl.PositionOffset = offset;
                // With the player at grid x 2 and a hero at -4, the range is |0.5 × 6| = 3.
                float range = Mathf.Abs(BattlePositionHelper.GetRange(playerOffset.m_xp - offset.m_xp));
                this.TeamLength = Mathf.Max(this.TeamLength, range);
                // The comparison is strict, so on a tie the earlier unit's radius is kept.
                if (offset.m_xp > m_PreXP)
                {
                    this.FrontUnitRadius = monster.fightForceControl.Data.volumeRadius;
                    this.m_PreXP = offset.m_xp;
                }
			}
		}
			
        private void EmbattleUnitWithOffset(List<Character> units, Vector3 offset)
        {
            for (int i = 0; i < units.Count; i++)
            {
                units[i].transform.position += offset;
            }
        }
    }
}
