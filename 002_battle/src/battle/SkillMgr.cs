/*
 * Drives one character's skill visuals through two EffectMgr instances. A per-cast manager is
 * replaced at the start of each cast and holds begin, loop, fly, end and mark effects; a
 * long-lived hit manager holds chained hit effects. A cast starts with DoBegin, which also picks
 * the target list that later fly, loop and end calls reuse, so DoBegin must run before them.
 * OnUpdate ticks the cast manager, an optional SkillGuideAttacker and the hit manager. With
 * BattleInfo.Instance.LowSetting on, begin, loop, release and end effects are not added.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace battle
{
    public class SkillMgr
    {
        /// <summary>
        /// 明确了技能目标，技能表现控制类
        /// </summary>
        private Character m_owner;

        // eskill 和 skillElement的每一个元素一一对应，特效由eskill控制
        private EffectMgr m_EffectMgr = null;
        /// <summary>
        /// Created in the constructor and never replaced, so hit effects outlive cast changes and
        /// only DestroyAllEffect clears them.
        /// </summary>
        private EffectMgr m_HitEffectMgr = null;
        /// <summary>
        /// Set by DoBegin and read by the loop, fly and end paths, so those hit whatever DoBegin
        /// selected rather than their own target argument.
        /// </summary>
        private List<Character> m_effectTargetList = null;

        /// <summary>
        /// Assigned from outside; both destroy methods drop it, which stops its remaining shots
        /// since OnUpdate no longer ticks it.
        /// </summary>
        public SkillGuideAttacker m_guideAttacker;

        public SkillMgr(Character ownerP)
        {
            m_owner = ownerP;
            m_HitEffectMgr = new EffectMgr(ownerP);
        }

        /// <summary>
        /// 是否有技能效果
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // A null cast manager means no cast is active; DoBegin and DoSimpleSkill install one.
            return m_EffectMgr == null;
        }

        public bool IsAllEffectFinish()
        {
            if (m_EffectMgr == null)
            {
                // No active cast counts as finished.
                return true;
            }
            return m_EffectMgr.IsAllFinish();
        }

        public void OnUpdate()
        {
            if (m_EffectMgr != null)
            {
                m_EffectMgr.OnUpdate();
            }

            if (m_guideAttacker != null)
            {
                m_guideAttacker.OnUpdate();
            }

            // Hit effects update every frame whether or not a cast is active.
            m_HitEffectMgr.OnUpdate();
        }

        public void DestroyAllEffect()
        {
            if (m_EffectMgr != null)
            {
                m_EffectMgr.Destroy();
                m_EffectMgr = null;
            }
            m_guideAttacker = null;
            m_HitEffectMgr.Destroy();
        }

        /// <summary>
        /// 消除当前技能技能释放特效
        /// </summary>
        public void DestroySelfToTargetEffect()
        {
            // Leaves the hit manager alone, so chained hit effects keep playing when a cast is
            // interrupted through InterruptSkillMgr.
            if (m_EffectMgr != null)
            {
                m_EffectMgr.Destroy();
                m_EffectMgr = null;
            }
            m_guideAttacker = null;
        }
        
        /// <summary>
        /// 消除某技能结算特效
        /// </summary>
        /// <param name="skillEffectCfg"></param>
        public void DestroyEffectBySkill(CONFIG_battle.skillEffect skillEffectCfg)
        {
            if (skillEffectCfg == null)
            {
                return;
            }

            if (m_EffectMgr == null)
            {
                return;
            }

            m_EffectMgr.DestroyEffectBySkill(skillEffectCfg);
        }
        
        /// <summary>
        /// 获取闪电链
        /// </summary>
        /// <returns></returns>
        public List<BaseEffect> getEffectList()
        {
            // Returns the hit manager's effects, which SkillMaskStatusMgr moves between layers.
            return m_HitEffectMgr.GetEffectList();
        }

        private void switchEffectMgr(EffectMgr effectMgrP)
        {
            // The previous cast's effects and guide attacker are destroyed before the swap, so a
            // new cast cancels anything the old one still had pending.
            DestroySelfToTargetEffect();
            m_EffectMgr = effectMgrP;
        }
        
        /// <summary>
        /// 调用技能特效
        /// </summary>
        public void DoBegin(Character attacker, Character target, SkillCfgWraper wraper)
        {
            // Targets are chosen before the LowSetting check, so the list is ready for later fly
            // and end calls even when the begin effect is skipped.
            m_effectTargetList = SkillEffectTargetSelector.Instance.FindSkillTargetList(attacker, wraper.GetEffectCfg(), target);
            EffectMgr effectMgr = new EffectMgr(m_owner);
            // Installed even under LowSetting, so IsEmpty reports a cast in progress.
            switchEffectMgr(effectMgr);
            if (BattleInfo.Instance.LowSetting)
                return;

            //选人 等待 飞行特效， 等待攻击
            EffectBegin beginEffect = new EffectBegin(m_owner, attacker, m_effectTargetList , wraper);
            effectMgr.AddEffect(beginEffect);
        }
        
        /// <summary>
        /// 引导技能
        /// </summary>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="skillCfg"></param>
        public void DoLoop(Character attacker, Character target, CONFIG_battle.skillEffect skillCfg)
        {
            if (BattleInfo.Instance.LowSetting || m_EffectMgr == null)
                return;

            //添加引导特效
            if (m_EffectMgr.LoopNotSet())
            {
                // Loop effects are built once per cast, one EffectLoop per selected target; repeat
                // calls leave them unchanged.
                List<BaseEffect> effectList = new List<BaseEffect>();
                for (int i = 0; i < m_effectTargetList.Count; i++)
                {
                    EffectLoop effectLoop = new EffectLoop(m_owner, attacker, m_effectTargetList[i], skillCfg);
                    effectList.Add(effectLoop);
                }
                m_EffectMgr.SetLoopEffect(effectList);
            }
        }
        
        /// <summary>
        /// 引导结束
        /// </summary>
        public void LoopRelease(Character attacker, Character target, CONFIG_battle.skillEffect skillCfg)
        {
            if (BattleInfo.Instance.LowSetting || m_EffectMgr == null)
                return;

            //释放引导特效
            m_EffectMgr.LoopEnd();

            // The release effect aims only at the target argument, not the selected list.
            EffectLoopRelease releaseEffect = new EffectLoopRelease(m_owner, attacker, target, skillCfg);
            m_EffectMgr.AddEffect(releaseEffect);
        }
        
        /// <summary>
        /// 飞行特效和受击特效
        /// </summary>
        public void DoFlyAndAttack(Character attacker, Character target, SkillCfgWraper wraper)
        {
            // Both use the current cast manager; if none is active, the fly effects are created
            // but not added, and the end effect is skipped.
            addEffectFly(attacker, target, wraper, m_EffectMgr);
            addEffectEnd(attacker, target, wraper, m_EffectMgr);
        }

        public void DoLoopAttack(Character attacker, Character target, SkillCfgWraper wraper, int index)
        {
            CONFIG_battle.skillEffect skillEffectCfg = wraper.GetEffectCfg();
            // A fixed 0.1 s fly delay that is not divided by wraper.Speed; index is the shot
            // number passed in by SkillGuideAttacker.
            float delay = 0.1f;
            addLoopEffectFly(attacker, target, wraper, m_EffectMgr, index, delay);
            addEffectEnd(attacker, target, wraper, m_EffectMgr);
        }
        
        //引导技能飞行时间特殊处理
        private void addLoopEffectFly(Character attacker, Character target, SkillCfgWraper skillCfgWrapert, EffectMgr effectMgr, int index, float delay)
        {
            if (skillCfgWrapert == null || effectMgr == null)
                return;
            CONFIG_battle.skillEffect skillEffectCfg = skillCfgWrapert.GetEffectCfg();
            EffectFly effectFly = new EffectFly(m_owner, attacker, m_effectTargetList, skillCfgWrapert, skillEffectCfg.EffectFlyName, delay, index);
            effectMgr.AddEffect(effectFly);
        }

        /// <summary>
        /// 无类型技能结算
        /// </summary>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="wraper"></param>
        public void DoSimpleSkill(Character attacker, Character target, SkillCfgWraper wraper)
        {
            // Under LowSetting this returns before the swap, so the previous cast manager stays in
            // place.
            if (BattleInfo.Instance.LowSetting)
                return;
            // A begin effect with no target list, since this path does no target selection.
            EffectBegin beginEffect = new EffectBegin(m_owner, attacker, null, wraper);
            EffectMgr effectMgr = new EffectMgr(m_owner);
            effectMgr.AddEffect(beginEffect);

            switchEffectMgr(effectMgr);
        }

        /// <summary>
        /// 绝技技能触发后
        /// 1. 遮罩全屏
        /// 2. 英雄亮相动画
        /// </summary>
        /// <param name="skillCfg"></param>
        public void DoSkillMark(Character attacker, Character target, CONFIG_battle.skillEffect skillCfg, bool isMagic = false)
        {
            // Magic skills get a shorter 0.45 s mark instead of 1 s, and the value fills two slots
            // of the ad-hoc config below.
            float effectTime = isMagic ? 0.45f : 1f;

            string effectName = "Common/Flash_Pre";
            if (attacker.m_playerType == BattleCommon.ePlayerType.MainHero || attacker.m_playerType == BattleCommon.ePlayerType.RandomHero)
            {
                effectName = "Common/fx_guangquan";
            }
            CONFIG_battle.skillEffect skillEffect = new CONFIG_battle.skillEffect
                (effectName, "hit", 
                0, effectTime, 
                (int)CONFIG_battle.EffectTargetType.THIS_SELF, effectTime, 
                (int)CONFIG_battle.RangeType.SINGLE);

            EffectMark markEffect = new EffectMark(m_owner, attacker, target, skillEffect);
            // Needs an active cast manager, so DoBegin or DoSimpleSkill must run first.
            m_EffectMgr.AddEffect(markEffect);
            //特殊处理
            //1.战斗时间暂停
            //2.player层次改变并停止
            //3.enemy层次改变并停止
            if (!BattleMgr.IsPVEMode || (BattleMgr.IsPVEMode && attacker.m_playerCamp == BattleCommon.ePlayerCamp.PLAYER))
            {
                // Reached outside PVE mode, or for player-camp attackers in PVE. The sign of
                // MarkTimeDuration is ignored: -2 gives a 2 s mask, and 0 gives no mask, leaving
                // the attacker as it was.
                float delay = Mathf.Abs(skillCfg.MarkTimeDuration);
                if(delay > 0)
                    SkillMaskStatusMgr.Instance.EnableSkillPaused(attacker, target, delay);
            }
            else
            {
                // Enemy attackers in PVE get no mask and are just resumed.
                UnitActionControl.Instance.ResumeUnit(attacker);
            }
        }
        
        private void addEffectFly(Character attacker, Character target, SkillCfgWraper wraper, EffectMgr effectMgr)
        {
            CONFIG_battle.skillEffect skillEffectCfg = wraper.GetEffectCfg();
            if (EffectHelper.IsNullOrEmpty(skillEffectCfg.EffectFlyCombo))
            {
                // A single fly whose delay is scaled by speed: an EffectFlyDelay of 0.6 at Speed 2
                // starts after 0.3 s.
                EffectFly effectFly = new EffectFly(m_owner, attacker, m_effectTargetList, wraper, 
                    skillEffectCfg.EffectFlyName, skillEffectCfg.EffectFlyDelay / wraper.Speed);
                if (effectMgr != null)
                {
                    effectMgr.AddEffect(effectFly);
                }
            }
            else
            {
                //EffectTargetType
                bool isRandom = skillEffectCfg.EffectTargetType == (int)EffectTargetType.RANDOM_COMBO;
                // RANDOM_COMBO spreads shots across randomly picked targets; other combo skills
                // hit the whole target list with every shot.
                if (isRandom)
                {
                    randomCombo(attacker, target, wraper, effectMgr);
                }
                else
                {
                    combo(attacker, target, wraper, effectMgr);
                }
            }
        }

        private void combo(Character attacker, Character target, SkillCfgWraper wraper, EffectMgr effectMgr)
        {
            CONFIG_battle.skillEffect skillEffectCfg = wraper.GetEffectCfg();
            //------combo类技能添加
            List<float> comboTimeSpanList = EffectHelper.GetIntervalTime(skillEffectCfg);
            string[] effectNamelist = skillEffectCfg.EffectFlyName.Split(',');
            // Delays accumulate: intervals [0.2, 0.3, 0.5] at Speed 1 give shots at 0.2, 0.5 and
            // 1.0 s.
            float timeTotalAdd = 0;
            for (int i = 0; i < comboTimeSpanList.Count; i++)
            {
                float effectComboTimeSpan = comboTimeSpanList[i];
                string effectName = effectNamelist[0];
                // Per-shot names are used only when there are at least as many names as intervals;
                // "a,b" with three intervals plays "a" every time.
                if (effectNamelist.Length >= comboTimeSpanList.Count)
                {
                    effectName = effectNamelist[i];
                }
                timeTotalAdd += effectComboTimeSpan;
                EffectFly effectFly= new EffectFly(m_owner, attacker, m_effectTargetList, wraper, effectName, timeTotalAdd / wraper.Speed, i);
                if (effectMgr != null)
                {
                    effectMgr.AddEffect(effectFly);
                }
            }
            //------combo类技能添加
        }

        //连锁闪电特有结算
        private void randomCombo(Character attacker, Character target, SkillCfgWraper wraper, EffectMgr effectMgr)
        {
            CONFIG_battle.skillEffect skillEffectCfg = wraper.GetEffectCfg();
            List<float> comboTimeSpanList = EffectHelper.GetIntervalTime(skillEffectCfg);
            int comboCount = comboTimeSpanList.Count;
            int randomLimit = skillEffectCfg.RandomLimit;
            // The chosen targets, capped by combo count and RandomLimit, set the shot count;
            // indexing the intervals by target position requires the selector to return no more
            // targets than there are intervals.
            List<Character> effectTargetList = SkillEffectTargetSelector.Instance.GetComboRandomTargetList(m_effectTargetList, comboCount, randomLimit);
            string[] effectNamelist = skillEffectCfg.EffectFlyName.Split(',');
            float timeTotalAdd = 0;
            //------combo类技能添加
            for (int i = 0; i < effectTargetList.Count; i++)
            {
                float effectComboTimeSpan = comboTimeSpanList[i];
                string effectName = effectNamelist[0];
                if (effectNamelist.Length >= comboTimeSpanList.Count)
                {
                    effectName = effectNamelist[i];
                }
                timeTotalAdd += effectComboTimeSpan;
                Character everyChararcter = effectTargetList[i];
                // Each shot gets a one-target list so it lands only on its chosen character.
                List<Character> everyTargett = new List<Character>();
                everyTargett.Add(everyChararcter);
				EffectFly effectFly= new EffectFly(m_owner, attacker, everyTargett, wraper, effectName, timeTotalAdd / wraper.Speed, i);
                if (effectMgr != null)
                {
                    effectMgr.AddEffect(effectFly);
                }
            }
            //------combo类技能添加
        }

        /// <summary>
        /// 结算时添加连锁特效
        /// </summary>
        public void AddEffectHit(Character attacker, Character target, CONFIG_battle.skillEffect skillEffectCfg)
        {
            if (m_HitEffectMgr != null)
            {
                // Goes to the hit manager, so it survives interrupts and new casts.
                EffectHit effectHit = new EffectHit(attacker, target, skillEffectCfg);
                m_HitEffectMgr.AddEffect(effectHit);
            }
        }

        /// <summary>
        /// 计算伤害的时机（命中的时候）
        /// </summary>
        private void addEffectEnd(Character attacker, Character target, SkillCfgWraper wraper, EffectMgr effectMgr)
        {
            if (BattleInfo.Instance.LowSetting)
                return;
            if (wraper == null || effectMgr == null)
                return;

            CONFIG_battle.skillEffect skillEffectCfg = wraper.GetEffectCfg();
            // The delay scales with speed like the fly delays, and the effect covers DoBegin's
            // target list rather than the target argument.
            EffectEnd effectEnd = new EffectEnd(m_owner, attacker, m_effectTargetList, skillEffectCfg, skillEffectCfg.EffectEndDelay / wraper.Speed);
            effectMgr.AddEffect(effectEnd);
        }
    }
}
