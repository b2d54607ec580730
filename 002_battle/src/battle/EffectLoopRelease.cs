/*
 * Plays the release variant of a loop effect. Names and bind points come from the
 * EffectLoopRelease fields, each object lives a fixed 2 seconds, and each is bound to the
 * attacker. Playing happens only when EffectLoopName is set. OnUpdate ticks each wrapper until it
 * expires.
 */
using UnityEngine;
using CONFIG_battle;
using GameFramework;

namespace battle
{
    public class EffectLoopRelease : BaseEffect
    {
        private skillEffect m_skillCfg;

        public EffectLoopRelease(Character ownerP, Character attackerP, Character targetP, skillEffect skillCfgP)
        {
            m_owner = ownerP;
            m_attacker = attackerP;
            m_skillCfg = skillCfgP;

            if (!string.IsNullOrEmpty(m_skillCfg.EffectLoopName))
            {
                playEffect(m_attacker, targetP, m_skillCfg);
            }
        }

        public override void OnUpdate()
        {
            for (int i = 0; i < m_effectObjectList.Count; i++)
            {
                m_effectObjectList[i].OnUpdate();
            }
        }

        private void playEffect(Character attackerP, Character targetP, skillEffect skillCfgP)
        {

			string[] loopEffecArray = skillCfgP.EffectLoopReleaseName.Split(',');
			string[] bindPointArray = m_skillCfg.EffectLoopReleaseBindPoint.Split(',');
            // Fixed lifetime; no duration is read from the config here.
            float duration = 2.0f;

			for (int i = 0; i < loopEffecArray.Length; i++)
			{
				string loopEffect = loopEffecArray[i];
                // Empty entries, such as one left by a trailing comma, are skipped. The index
                // still advances, so later names keep their matching bind points.
                if (string.IsNullOrEmpty(loopEffect))
                {
                    continue;
                }
				string bindPoint = i >= bindPointArray.Length ? null : bindPointArray[i];

				playSingleEffect(attackerP, targetP, loopEffect, duration, bindPoint);
			}
        }

        private void playSingleEffect(Character attacker, Character target, string beginHandEffect, float duration, string Bindpoint)
        {
            GameObject beginObject = EffectPrefabLoader.Load(attacker, m_skillCfg.Id, beginHandEffect);
            if (beginObject != null)
            {
                EffectObjectWraper beginObjectWraper = new EffectObjectWraper(m_owner, attacker, beginObject, duration, m_skillCfg);
                beginObject.name = beginHandEffect;
                beginObject.SetActiveRecursively(true);
                EffectHelper.SetExtraScriptAttribute(this, beginObject);

                //多个effect同时播放逻辑
                m_effectObjectList.Add(beginObjectWraper);

                // The attacker is passed as both attacker and owner, so the effect attaches to the
                // attacker's bone or position.
                EffectPrefabLoader.InitBindInfo(attacker, attacker, beginObject, Bindpoint);
            }
        }
        }
}
