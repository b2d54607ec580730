/*
 * Launches one flying projectile per living target after a delay, then ticks every projectile
 * wrapper each frame. Both constructors store the same state; the shorter one passes combo index
 * 0. When the delay passes, playEffect loads the fly prefab for each living target. Each prefab is
 * wrapped in an EffectObjectWraper with an EffectFlyWings attached that carries the target, skill
 * wrapper and combo index. The effect sound plays once if any target was alive.
 */
using CONFIG_battle;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    public class EffectFly : BaseEffect
    {
        private int m_ComboIndex;
        private string m_EffectFlyName;

        public EffectFly(Character ownerP, Character attackerP, List<Character> effectTargetList, SkillCfgWraper SkillCfgWraperP, string effectFlyNameP, float delayTimeP) : this(ownerP, attackerP, effectTargetList, SkillCfgWraperP, effectFlyNameP, delayTimeP, 0)
        {
        }

        public EffectFly(Character ownerP, Character attackerP, List<Character> effectTargetList, SkillCfgWraper SkillCfgWraperP, string effectFlyNameP, float delayTimeP, int index)
        {
            this.m_owner = ownerP;
            this.m_attacker = attackerP;
            this.m_wraper = SkillCfgWraperP;
            this.m_delayTime = delayTimeP;
            this.m_EffectFlyName = effectFlyNameP;
            this.m_TargetList = effectTargetList;
            this.m_ComboIndex = index;
        }

        public override void OnUpdate()
        {
            this.m_timeCount += TimeHelper.GetSystemDeltaTime();
            // This runs once: m_isStarted latches, so later frames only update the wrappers
            // created here.
            if (!this.m_isStarted && (this.m_timeCount > this.m_delayTime))
            {
                this.m_isStarted = true;
                this.playEffect(this.m_attacker, this.m_wraper, this.m_TargetList);
            }
            if (this.m_isStarted)
            {
                for (int j = 0; j < this.m_effectObjectList.Count; j++)
                {
                    this.m_effectObjectList[j].OnUpdate();
                }
            }
        }

        private void playEffect(Character attackerP, SkillCfgWraper skillCfgWraperP, List<Character> effectTargetList)
        {
            bool isPlayedSound = false;
            for (int i = 0; i < effectTargetList.Count; i++)
            {
                Character targetP = effectTargetList[i];
                if (!targetP.IsDie())
                {
                    this.playSingleEffect(attackerP, targetP, skillCfgWraperP);
                    // The flag is set for any living target, even if playSingleEffect then returns
                    // early through CanPlayEffect, an empty fly name or a failed load. The sound
                    // can therefore play with no projectile shown.
                    isPlayedSound = true;
                }
            }
            if (isPlayedSound)
            {
                base.PlayeEffectSound(skillCfgWraperP.GetEffectCfg().EffectSound);
            }
        }

        private void playSingleEffect(Character attackerP, Character targetP, SkillCfgWraper SkillCfgWraperP)
        {
            if (!this.CanPlayEffect(attackerP, targetP))
            {
                return;
            }

            if (string.IsNullOrEmpty(this.m_EffectFlyName))
            {
                return;
            }
            GameObject go = EffectPrefabLoader.Load(attackerP, SkillCfgWraperP.GetEffectCfg().Id, this.m_EffectFlyName);
            if ((go != null) && (this.m_owner != null))
            {
                // The name is built from model id and skill id, e.g. "Bullet_1001_5" for model
                // 1001 and skill 5.
                go.name = "Bullet_" + attackerP.ModelId + "_" + SkillCfgWraperP.SkillId;
                // A fixed duration value of 30 is used here rather than a configured one. The
                // wrapper also takes the skill wrapper's Speed, instead of the 1 used by EffectEnd
                // and EffectHit.
                float durationP = 30f;
                EffectObjectWraper item = new EffectObjectWraper(this.m_owner, attackerP, go, durationP, this.m_wraper.GetEffectCfg(), this.m_wraper.Speed);
                EffectFlyWings wings = new EffectFlyWings(this.m_owner, attackerP, targetP, item, SkillCfgWraperP, this.m_ComboIndex);
                item.AddWings(wings);
                this.m_effectObjectList.Add(item);
                go.SetActive(true);
                EffectHelper.SetExtraScriptAttribute(this, go);
            }
        }
    }
}
