/*
 * Collects battle statistics: per-unit damage, attack count, kills and alive state, plus per-round
 * death counts for each side. Units are kept in two dictionaries keyed by Character and chosen by
 * camp, with RIGHT counted as enemy and any other camp as player. Each query or update creates the
 * unit's record on first use, and Init clears all records and rounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// One round's deaths, split by the camp of the unit that died.
    /// </summary>
    public class BattleRoundData
    {
        public int PlayerDeadCount { get; set; }
        public int EnermyDeadCount { get; set; }
    }

    public class StatisticsData
    {
        private static StatisticsData m_Instance;

        public static StatisticsData instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new StatisticsData();
                }
                return m_Instance;
            }
        }

        public void Init()
        {
            m_PlayerDataList.Clear();
            m_EnermyDataList.Clear();
            m_RoundList.Clear();
        }

        /// <summary>
        /// Even a read creates and stores a record, so querying an unknown unit adds it with zero
        /// damage and marked alive.
        /// </summary>
        private UnitData getUnitData(Character unit)
        {
            Dictionary<Character, UnitData> DataList;
            if (unit.m_playerCamp == BattleCommon.ePlayerCamp.RIGHT)
            {
                DataList = m_EnermyDataList;
            }
            else
            {
                DataList = m_PlayerDataList;
            }

            UnitData data;
            
            if (DataList.ContainsKey(unit))
            {
                DataList.TryGetValue(unit, out data);
            }
            else
            {
                data = new UnitData();
                data.Init(unit);
                DataList.Add(unit, data);
            }

            return data;
        }

        #region 输出数据
        public void AddUnitDamage(Character unit, float value)
        {
            UnitData data = getUnitData(unit);
            // Each call adds the value and counts one attack. For example, calls with 50 and then
            // 30 give damage 80 and two attacks.
            data.DamageValue += value;
            data.AttackCount += 1;
        }

        public float GetUnitTotalDamage(Character unit)
        {
            UnitData data = getUnitData(unit);
            return data.DamageValue;
        }

        public int GetUnitAttackCount(Character unit)
        {
            UnitData data = getUnitData(unit);
            return data.AttackCount;
        }
        #endregion

        #region 击杀数据
        public void MarkUnitDead(Character unit)
        {
            UnitData data = getUnitData(unit);
            data.IsAlive = false;
        }

        public void AddUnitKill(Character unit)
        {
            UnitData data = getUnitData(unit);
            data.KillCount += 1;
        }

        #endregion

        /// <summary>
        /// 增加击杀信息
        /// </summary>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="round"></param>
        public void MarkRoundKill(Character attacker, Character target, int round)
        {

            // A negative round is ignored entirely, including the kill and the death.
            if (round < 0)
            {
                return;
            }

            AddUnitKill(attacker);
            MarkUnitDead(target);


            // An existing round is updated in place, and any other round index appends one new
            // entry. Example: with one stored round, a kill in round 3 lands at index 1, and
            // GetRoundEnermyDeadCount(3) then returns 0.
            if (round < m_RoundList.Count)
            {
                // The target's camp decides which side's death count grows; the attacker's camp is
                // not checked.
                if (target.m_playerCamp == BattleCommon.ePlayerCamp.RIGHT)
                {
                    m_RoundList[round].EnermyDeadCount += 1;
                }
                else
                {
                    m_RoundList[round].PlayerDeadCount += 1;
                }
               
            }
            else
            {
                BattleRoundData roundData = new BattleRoundData();

                if (target.m_playerCamp == BattleCommon.ePlayerCamp.RIGHT)
                {
                    roundData.EnermyDeadCount += 1;
                }
                else
                {
                    roundData.PlayerDeadCount += 1;
                }
                m_RoundList.Add(roundData);
            }
        }

        public int GetRoundPlayerDeadCount(int round)
        {
            // Rounds out of range, whether negative or not yet recorded, read as 0.
            if (round < m_RoundList.Count && round >= 0)
            {
                return m_RoundList[round].PlayerDeadCount;
            }
            else
            {
                return 0;
            }
        }

        public int GetRoundEnermyDeadCount(int round)
        {
            if (round < m_RoundList.Count && round >= 0)
            {
                return m_RoundList[round].EnermyDeadCount;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Records are keyed by the Character object, so a unit appears at most once in each
        /// dictionary.
        /// </summary>
        private Dictionary<Character, UnitData> m_PlayerDataList = new Dictionary<Character, UnitData>();

        private Dictionary<Character, UnitData> m_EnermyDataList = new Dictionary<Character, UnitData>();

        private List<BattleRoundData> m_RoundList = new List<BattleRoundData>();
    }
}
