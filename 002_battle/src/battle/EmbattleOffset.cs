/*
 * EmbattleOffset is a lazily created singleton holding two lookup tables: five column values
 * indexed by formation slot, and one row value each for FRONT, MIDDLE and BACK. BattleOffsetUtil
 * turns role data or characters into BattleOffset pairs. Each unit's position type from the role
 * config picks a row, its slot index picks a column, and both are shifted and scaled by constants
 * chosen per overload. A failed lookup logs an error and yields (0, 0).
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CONFIG_role;

namespace battle
{
    public class EmbattleOffset
    {
        private static EmbattleOffset _instance;
        /// <summary>
        /// Indexed by slot 0 to 4. Any other index throws, and GetRoleBattleOffset catches that.
        /// </summary>
        public List<float> ColOffset = new List<float>();
        /// <summary>
        /// There is no ALL entry, so a position type matching no row throws a key lookup error,
        /// which becomes (0, 0).
        /// </summary>
        public Dictionary<EmbattlePositionEnum, float> RowOffset = new Dictionary<EmbattlePositionEnum, float>();

        public static EmbattleOffset Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new EmbattleOffset();
                }
                return _instance;
            }
        }

        private EmbattleOffset()
        {
            LazyInit();
        }

         
        private void LazyInit()
        {
            ColOffset.Add(4f);
            ColOffset.Add(7f);
            ColOffset.Add(1f);
            ColOffset.Add(10f);
            ColOffset.Add(-2f);

            RowOffset.Add(EmbattlePositionEnum.FRONT, 3.8f);
            RowOffset.Add(EmbattlePositionEnum.MIDDLE, 0f);
            RowOffset.Add(EmbattlePositionEnum.BACK, -3.6f);
        }
    }

    public class BattleOffsetUtil
    {
        private struct OffsetData
        {
            public string templated;
            public int positionType;
            public int index;
        }

        public static List<BattleOffset> GetRoleBattleOffset (List<tagRoleData> roleDataList)
        {
            List<OffsetData> list = new List<OffsetData> ();
            for (int i = 0; i < roleDataList.Count; i++) {
                OffsetData sd = new OffsetData ();
                sd.templated = roleDataList [i].TemplateId;
                CONFIG_role.RoleCfg go = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg (sd.templated);
                sd.positionType = (int)go.positionType;
                sd.index = roleDataList [i].Position;
                list.Add (sd);
            }
            // Role data uses the table values as they are. Slot 1 in the front row gives (3.8, 7).
            return GetRoleBattleOffset (list, 0f, 1f, 0f, 1f);
        }

        public static List<BattleOffset> GetRoleBattleOffset (List<Character> roleDataList)
        {
            List<OffsetData> list = new List<OffsetData> ();
            for (int i = 0; i < roleDataList.Count; i++) {
                OffsetData sd = new OffsetData ();
                sd.templated = roleDataList [i].TemplateId;
                CONFIG_role.RoleCfg go = ICfgHelper<RoleCfgHelper, RoleCfg>.instance.GetCfg (sd.templated);
                sd.positionType = (int)go.positionType;
                sd.index = roleDataList [i].embattleControl.Position;
                list.Add (sd);
            }
            // For characters, the row is scaled by 1.3 and the column becomes (c - 10) × -1. Slot
            // 0 in the front row gives (4.94, 6), which GetPosition turns into world offset (2.47,
            // 0, -3).
            return GetRoleBattleOffset (list, -10f, -1, 0, 1.3f);
        }

		private static List<BattleOffset> GetRoleBattleOffset(List<OffsetData> roleDataList, float colOffset, float colFactor, float rowOffset, float rowFactor)
		{
			List<BattleOffset> battleOffsetList = new List<BattleOffset>();
			BattleOffset battleOffset = null;
			
			for (int i = 0; i < roleDataList.Count; i++)
			{
				OffsetData offsetData = roleDataList[i];
				
				int dataIndex = offsetData.index;
				try
				{
					EmbattlePositionEnum emStance = GetEmbattleStanceWithCareer(roleDataList[i].positionType);
					// The row value becomes the first coordinate (grid x) and the column value the
					// second (grid z).
					battleOffset = new BattleOffset(
                        (EmbattleOffset.Instance.RowOffset[emStance]+rowOffset) * rowFactor,
                        (EmbattleOffset.Instance.ColOffset[dataIndex] + colOffset) * colFactor
                        );
				}
				catch (Exception e)
				{
					// Any failure, including the config lookup for the position type, falls back
					// to the zero offset for that unit.
					Debug.LogError(string.Format("[角色站位错误，错误位置下标：{0}]\n异常消息：{1}", dataIndex, e));
					battleOffset = new BattleOffset(0, 0);
				}
				battleOffsetList.Add(battleOffset);
			}
			
			return battleOffsetList;
		}

        private static EmbattlePositionEnum GetEmbattleStanceWithCareer(int positionType)
        {
            if (EmbattlePositionHelper.IsFront(positionType))
            {
                return EmbattlePositionEnum.FRONT;
            }
            if (EmbattlePositionHelper.IsMiddle(positionType))
            {
                return EmbattlePositionEnum.MIDDLE;
            }
            if (EmbattlePositionHelper.IsRear(positionType))
            {
                return EmbattlePositionEnum.BACK;
            }
            // Returned when no row matches. RowOffset has no key for it.
            return EmbattlePositionEnum.ALL;
        }
    }
}
