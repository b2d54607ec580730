/*
 * Plays a skill's looping effects. For each comma-separated name in EffectLoopName it loads a
 * pooled object, wraps it with EffectLoopTime as its lifetime, and binds it to the owner chosen by
 * SkillEffectUtil. OnUpdate only ticks each wrapper, and each wrapper destroys its object once its
 * time runs out. Nothing plays when the name field is empty.
 */
using UnityEngine;
using CONFIG_battle;
using GameFramework;

namespace battle
{
    public class EffectLoop : BaseEffect
    {
        private skillEffect m_skillCfg;

        public EffectLoop(Character ownerP, Character attackerP, Character targetP, skillEffect skillCfgP)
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
            string[] loopEffecArray = skillCfgP.EffectLoopName.Split(',');
            string[] bindPointArray = m_skillCfg.EffectLoopBindPoint.Split(',');
            float duration = skillCfgP.EffectLoopTime;

            for (int i = 0; i < loopEffecArray.Length; i++)
            {
                string loopEffect = loopEffecArray[i];
                // Bind points pair with names by index. A name with no matching entry gets a null
                // bind point; for example, names "a,b" with points "p" bind "b" to null.
                string bindPoint = i >= bindPointArray.Length ? null : bindPointArray[i];

                playSingleEffect(attackerP, targetP, loopEffect, duration, bindPoint);
            }
        }

        /// <summary>
        /// 特效播放逻辑
        /// </summary>
        /// <param name="attacker"></param>
        /// <param name="target"></param>
        /// <param name="loopEffect"></param>
        /// <param name="duration"></param>
        private void playSingleEffect(Character attacker, Character target, string loopEffect, float duration, string bindpoint)
        {
            // The helper picks the owner and receives loopEffect by ref, so the load below uses
            // the name as the helper leaves it.
            Character owner = SkillEffectUtil.GetEffectOwer(attacker, target, ref loopEffect, attacker);

            GameObject loopObject = EffectPrefabLoader.Load(attacker, m_skillCfg.Id, loopEffect);
            // Effects that fail to load, or that have no owner, are skipped and never enter
            // m_effectObjectList.
            if (loopObject != null && owner != null)
            {
				EffectObjectWraper loopObjectWraper = new EffectObjectWraper(m_owner, attacker, loopObject, duration, m_skillCfg);
                loopObject.name = loopEffect;
                loopObject.SetActive(true);

                //特殊属性设置
                EffectHelper.SetExtraScriptAttribute(this, loopObject);

                //多个effect同时循环播放逻辑
                m_effectObjectList.Add(loopObjectWraper);

                // 绑定效果
                EffectPrefabLoader.InitBindInfo(attacker, owner, loopObject, bindpoint);
            }
        }
    }
}
