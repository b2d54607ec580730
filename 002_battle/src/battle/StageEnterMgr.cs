/*
 * Plays entry and re-entry effects on battle units. DoEnter schedules three delayed steps: the
 * entry effects, then showing all units and pausing the given ones, then resuming them and calling
 * the optional callback. The effect used depends on the unit type, and entry effects are skipped
 * in low effect mode.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace battle
{
	public class StageEnterMgr
	{
		private static StageEnterMgr instance = new StageEnterMgr();

        // 一般入场的特效名字
        private const string ENTER_EFFECT_NAME = "Common/fx_unit_show";

        // 助战入场的特效名
        private const string ENTER_EFFECT_FRO_ASSIST_NAME = "Common/effect_zhuzhan";

        // 复活入场的特效名字
        private const string RESHOW_EFFECT_NAME = "Common/fx_500005_end_2";


		public static StageEnterMgr Instance
		{
			get { return instance; }
		}


		/// <summary>
		/// Replaces the shared instance; references taken earlier still point to the old object.
		/// </summary>
		public void Reset()
		{
			instance = new StageEnterMgr();
		}

        /// <summary>
        /// 一般入场
        /// </summary>
        /// <param name="unitList">角色列表</param>
        /// <param name="action">入场完毕后的回调</param>
		public void DoEnter(List<Character> unitList , Action action = null)
		{
            float delyTime = 0.1f;

            // 延时0.1 是因为有部分角色加入的时间间隔有点慢 ,但是为了效果最好延时0.1 秒

			BattleEventRegisterControl.RegisterForDelay(delyTime, () => {
				showEffect(unitList);
			});

			// Steps are timed from the call: effects at 0.1 s, show and pause at 0.35 s, resume at
			// 0.65 s, so units stay paused for 0.3 s.
			BattleEventRegisterControl.RegisterForDelay(0.25f + delyTime, () => {

                PlayerMgr.Instance.ShowAllUnits();

                // 等待0.25秒后暂停队伍中角色动作和AI
				UnitAIControl.Instance.PauseMutilUnit(unitList);
			});

			BattleEventRegisterControl.RegisterForDelay(0.55f + delyTime, () => {

                // 等待0.55秒后恢复动作和AI
                UnitAIControl.Instance.ResumeMutilUnit(unitList);

                if (action != null)
                {
                    action();
                    // Clearing the captured callback means this closure cannot invoke it a second
                    // time.
                    action = null;
                }
            });

		}

        // 重新上场
        public void ReShow(List<Character> unitList)
        {
            // Unlike showEffect, this does not check low effect mode, so the re-entry effect plays
            // in every setting.
            for (int i = 0; i < unitList.Count; ++i)
            {
                playEffect(unitList[i], RESHOW_EFFECT_NAME);
            }
        }

        /// <summary>
        /// 播放入场特效
        /// </summary>
        /// <param name="unitList"></param>
		public void showEffect(List<Character> unitList)
		{
            // 低特效模式下不用播放入场特效
            if (BattleInfo.Instance.LowSetting == true)
            {
                return;
            }
			for(int i = 0; i < unitList.Count; ++i)
			{
                Character character = unitList[i];
                // Assist units get their own effect; every other type uses the common one.
                if (character.m_playerType == BattleCommon.ePlayerType.ASSIST)
                {
                    playEffect(character, ENTER_EFFECT_FRO_ASSIST_NAME);
                }
                else
                {
                    playEffect(character, ENTER_EFFECT_NAME);
                }
			}
		}

        /// <summary>
        /// 播放特效
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="effectName"></param>
        private void playEffect(Character unit, string effectName)
        {
            GameObject go = EffectPrefabLoader.Load(unit, 0, effectName);

            // 绑定特效信息
            EffectPrefabLoader.InitBindInfo(unit, unit, go, string.Empty);
            go.SetActive(true);
        }
	}
}
