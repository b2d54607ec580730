/*
 * Spawns the end-of-skill effect on each target after a configured delay, then ticks the spawned
 * effect wrappers every frame. OnUpdate accumulates system delta time until it passes the delay,
 * starts exactly once, and calls playEffect. playEffect splits the configured comma-separated
 * prefab names and hands each one to playSingleEffect. Each loaded prefab is wrapped in an
 * EffectObjectWraper stored in the inherited list, bound to the configured end point on the effect
 * owner, and activated.
 */
using CONFIG_battle;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class EffectEnd : BaseEffect
    {
        private CONFIG_battle.skillEffect m_skillCfg;

        public EffectEnd(Character ownerP, Character attackerP, List<Character> effectTargetList, CONFIG_battle.skillEffect skillCfgP, float delayTime)
        {
            this.m_owner = ownerP;
            this.m_attacker = attackerP;
            this.m_skillCfg = skillCfgP;
            this.m_delayTime = delayTime;
            this.m_TargetList = effectTargetList;
        }

        public override void OnUpdate()
        {
            this.m_timeCount += TimeHelper.GetSystemDeltaTime();
            // The comparison is strictly greater: with a 0.5 delay and 0.2 frames, the effect
            // starts on the third frame, at 0.6 accumulated. An empty EffectEndName still marks
            // the effect started, so only the wrapper loop runs.
            if (!this.m_isStarted && (this.m_timeCount > this.m_delayTime))
            {
                this.m_isStarted = true;
                if (!string.IsNullOrEmpty(this.m_skillCfg.EffectEndName))
                {
                    this.playEffect(this.m_attacker, this.m_skillCfg);
                }
            }
            if (this.m_isStarted)
            {
                for (int j = 0; j < this.m_effectObjectList.Count; j++)
                {
                    this.m_effectObjectList[j].OnUpdate();
                }
            }
        }

        public void OnUpdateInRealTime()
        {
        }

        private void playEffect(Character attacker, CONFIG_battle.skillEffect skillCfgP)
        {
            if (this.m_TargetList.Count <= 0)
            {
                return;
            }
            float effectEndDuration = skillCfgP.EffectEndDuration;
            for (int i = 0; i < this.m_TargetList.Count; i++)
            {
                this.playSingleEffect(attacker, this.m_TargetList[i], skillCfgP.EffectEndName, effectEndDuration);
            }
            // The end sound plays once per effect, not once per target, and it plays even when
            // every target is dead and nothing was spawned.
            if (this.m_TargetList.Count > 0)
            {
                base.PlayeEffectSound(skillCfgP.EndEffectSound);
            }
        }

        private void playSingleEffect(Character attacker, Character target, string effectEndName, float durationP)
        {
            if ((target == null) || target.IsDie())
            {
                return;
            }
            // Empty entries are skipped, so "a,,b" spawns two prefabs.
            foreach (string str in effectEndName.Split(new char[] { ',' }))
            {
                string prefabName = str;
                if (!string.IsNullOrEmpty(prefabName))
                {
                    // prefabName is passed by ref and may be rewritten by GetEffectOwer; the
                    // returned name is the one that gets loaded and assigned to the object.
                    Character effectOwer = SkillEffectUtil.GetEffectOwer(attacker, target, ref prefabName, target);
                    GameObject item = EffectPrefabLoader.Load(attacker, this.m_skillCfg.Id, prefabName);
                    if ((item != null) && (effectOwer != null))
                    {
                        this.m_effectObjectList.Add(new EffectObjectWraper(this.m_owner, attacker, item, durationP, this.m_skillCfg, 1f));
                        item.name = prefabName;
                        string effectEndPoint = this.m_skillCfg.EffectEndPoint;
                        EffectPrefabLoader.InitBindInfo(attacker, effectOwer, item, effectEndPoint);
                        item.SetActive(true);
                        EffectHelper.SetExtraScriptAttribute(this, item);
                    }
                }
            }
        }
    }
}
