/*
 * Static helpers for buffs: one loads a buff's prefab from the battle pool by id, and the others
 * add buffs to a target. Each add first rolls the activation chance from the buff config and the
 * target's fight data, and only on success passes the buff to the target's BuffMgr.
 */
using UnityEngine;
using battle;
using System;
using GameFramework;

namespace battle
{
    class BuffUtil
    {

        /// <summary>
        /// 加载BuffPrefab
        /// </summary>
        /// <param name="bufferId"></param>
        /// <returns></returns>
        public static GameObject LoadBuffer(string bufferId)
        {
            // A null or empty id returns null without touching the pool.
            if (bufferId == null || bufferId.Length < 1)
            {
                return null;
            }

            // The id names the prefab file directly: "123" maps to
            // Assets/Buffer/Prefab/123.prefab.
            string bufferPath = string.Format("Assets/Buffer/Prefab/{0}.prefab", bufferId);
   
            return Pools.CreateFromBattlePool(bufferPath);
        }

        /// <summary>
        /// 为目标添加BUFF
        /// </summary>
        /// <param name="attacker"></param>
        /// <param name="triggerTarget"></param>
        /// <param name="buffIds"></param>
        /// <param name="level"></param>
        /// <param name="skillCfgWraper"></param>
        public static void AddBuffsToTarget(
            Character attacker, 
            Character triggerTarget,
            int[] buffIds,
            int level,
            SkillCfgWraper skillCfgWraper
        )
        {
            // A null list or a dead target adds nothing; the check runs once, before the loop.
            if (buffIds == null || triggerTarget.IsDie()) {
                return;
            }
            for (int j = 0; j < buffIds.Length; j++) {
                AddBuffToTarget(attacker, triggerTarget, buffIds[j], level);
            }
        }

        public static void AddBuffsToTarget(
            Character attacker, 
            Character triggerTarget,
            string[] buffIds,
            int level,
            SkillCfgWraper skillCfgWraper
        )
        {
            if (buffIds == null || triggerTarget.IsDie()) {
                return;
            }
            for (int j = 0; j < buffIds.Length; j++) {
                // int.Parse throws on an entry that is not an integer, which stops the remaining
                // ids in the list.
                AddBuffToTarget(attacker, triggerTarget, int.Parse(buffIds[j]), level);
            }
        }

        public static void AddBuffToTarget(Character attacker, Character triggerTarget, int buffId, int level) {
            // Ids of zero or less mean "no buff" and are skipped before any config lookup.
            if(buffId <= 0)
                return;

            BufferCfg bufferCfg = BuffCfgMgr.instance.GetBuffCfgById(buffId, level);

 
            // The activation roll uses the target's fight data. AddBuffer then repeats its own
            // config lookup, filter and stacking checks.
            if (BattleCalculator.CalculateBuffActivePercent(bufferCfg, level, triggerTarget.fightForceControl.Data)) {
                triggerTarget.m_BuffMgr.AddBuffer(attacker, buffId, level);
            }
        }

    }

}
