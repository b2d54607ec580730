/*
 * Works out which characters a skill bullet hits, choosing the selector from the skill effect's
 * BulletTargetType. FindBulletTargetList needs a live target and a registered type; otherwise it
 * logs and returns an empty list. Every selector keeps only characters that pass
 * CharacterStatusPool's IsAttackable check. All and Range take their candidates from PlayerMgr's
 * GetAllianceUnitList for the target, and Range also keeps only those within BulletTargetParam of
 * the target. Single checks just the target.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace battle
{
    using BattleCommon;

    /// <summary>
    /// 子弹侦听单位选择器.
    /// </summary>
    public class SkillBulletTargetSelector
    {
        /// <summary>
        /// Filled once, in the private constructor of the shared Instance, with three entries: All,
        /// Range and Single.
        /// </summary>
        public Dictionary<BulletType, Func<CONFIG_battle.skillEffect, Character, Character, List<Character>>> _typeDic;
                
        private SkillBulletTargetSelector()
        {
            _typeDic = new Dictionary<BulletType, Func<CONFIG_battle.skillEffect, Character, Character, List<Character>>>();
            _typeDic.Add(BulletType.All, GetAllUnitTarget);
            _typeDic.Add(BulletType.Range, GetRangeUnitTarget);
            _typeDic.Add(BulletType.Single, GetSingleUnitTarget);
        }
        private static SkillBulletTargetSelector _skillBulletTarget = new SkillBulletTargetSelector();
        public static SkillBulletTargetSelector Instance
        { get { return _skillBulletTarget; } }
                

        public List<Character> FindBulletTargetList(CONFIG_battle.skillEffect skillCfg, Character attacker, Character target)
        {
            // The config stores the type as a raw number. A value with no entry in _typeDic goes
            // to the logging branch below.
            BulletType type = (BulletType)skillCfg.BulletTargetType;
            // This uses Unity truthiness, so a destroyed target counts as missing, and the log
            // prints "null" for it as well.
            if (target && this._typeDic.ContainsKey(type))
            {
                return this._typeDic[type](skillCfg, attacker, target);
            }
            else
            {
                GameDebug.Log("[SkillTargetSelector] FindBulletTargetList can not find target, skill id:" + skillCfg.Id 
                    + ", Target:" + (target ? target.gameObject.name : "null"));
                return new List<Character>();
            }
        }

        private List<Character> GetAllUnitTarget(CONFIG_battle.skillEffect cfg, Character attacker, Character target)
        {
            List<Character> list = new List<Character>();

            List<Character> targetList = PlayerMgr.Instance.GetAllianceUnitList(target, true);
            for (int i = 0; i < targetList.Count; i++)
            {
                Character oneTarget = targetList[i];
                if (CharacterStatusPool.Instance.IsAttackable(oneTarget))
                {
                    list.Add(oneTarget);
                }
            }
            
            return list;
        }

        private List<Character> GetRangeUnitTarget(CONFIG_battle.skillEffect cfg, Character attacker, Character target)
        {

            List<Character> list = new List<Character>();
            
            List<Character> targetList = PlayerMgr.Instance.GetAllianceUnitList(target, true);
            for (int i = 0; i < targetList.Count; i++)
            {
                Character oneTarget = targetList[i];
                // Distance is measured from the target, not the attacker, and the bound is
                // inclusive. With BulletTargetParam 3, a unit exactly 3 away is kept and one at
                // 3.01 is not.
                if (Vector3.Distance(target.transform.position, oneTarget.transform.position) <= cfg.BulletTargetParam
                    && CharacterStatusPool.Instance.IsAttackable(oneTarget))
                {
                    list.Add(oneTarget);
                }
            }

            return list;
        }
        

        private List<Character> GetSingleUnitTarget(CONFIG_battle.skillEffect cfg, Character attacker, Character target)
        {
            List<Character> list = new List<Character>();
            // If the target cannot be attacked the list stays empty, so the bullet hits nothing.
            if (CharacterStatusPool.Instance.IsAttackable(target))
            {
                list.Add(target);
            }
            return list;
        }
    }
}
