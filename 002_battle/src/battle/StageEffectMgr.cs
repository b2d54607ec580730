/*
 * Ticks the registered update executers and the stage effects from one OnUpdate call. Reset must
 * run before AddLastStrawEffect, because Reset creates the slow-down and camera animation effects
 * and puts them in the effect list. AddLastStrawEffect starts both effects with the same slow-down
 * time taken from BattleProperty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace battle
{
    public class StageEffectMgr
    {
        private static StageEffectMgr instance = new StageEffectMgr();
        public static StageEffectMgr Instance
        {
            get { return instance; }
        }

        public void OnUpdate()
        {
            // Executers run before effects on each tick, in the order they were added.
            for (int i = 0; i < m_UpdateExecuterList.Count; ++i)
            {
                m_UpdateExecuterList[i].OnUpdate();
            }

            for (int i = 0; i < m_StageEffectList.Count; ++i)
            {
                m_StageEffectList[i].Update();
            }
        }

        public void Reset()
        {
            // Drops all executers as well, so any that are still wanted must be added again after
            // a reset.
            m_UpdateExecuterList.Clear();
            m_StageEffectList.Clear();
            m_SlowDownEffect = new SlowDownEffect();
            m_StageEffectList.Add(m_SlowDownEffect);

            m_CameraAnimationEffect = new CameraAnimationEffect();
            m_StageEffectList.Add(m_CameraAnimationEffect);
        }

        public void AddUpdateExecutor(UpdateExecuter updateExecuter)
        {
            // Adding the same executer twice keeps one entry, so it is not ticked twice.
            if (!m_UpdateExecuterList.Contains(updateExecuter))
            {
                m_UpdateExecuterList.Add(updateExecuter);
            }
        }

        public void AddLastStrawEffect()
        {
            // Looks up the last monster death and passes it to the camera animation as its target.
            PlayerMgr.LastDeathMonsterInfo info = PlayerMgr.Instance.getLastDeathOfMonster();

            m_SlowDownEffect.SetTimeAndRate(BattleProperty.Instance.SlowDownTime, BattleProperty.Instance.SlowDownRate);
            m_CameraAnimationEffect.SetTarget(info, BattleProperty.Instance.SlowDownTime);
        }

        List<UpdateExecuter> m_UpdateExecuterList = new List<UpdateExecuter>();
        List<IStageEffectInterface> m_StageEffectList = new List<IStageEffectInterface>();
        private SlowDownEffect m_SlowDownEffect;
        private CameraAnimationEffect m_CameraAnimationEffect;
    }

}
