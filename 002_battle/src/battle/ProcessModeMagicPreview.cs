/*
 * Skill preview mode with no settle step and preview-specific checkers. Each round start clears
 * every monster's skills and stores the main player. About once a second, AlwaysUpdate sets that
 * player's MagicPercent to 1 and calls RecoverTimeCount.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 技能预览模式
    /// </summary>
    public class ProcessModeMagicPreview : PorcessModeBase
    {
        private Character m_MainHero;
        private float timeCal;

        public ProcessModeMagicPreview()
        {
            AddProcess(new ProcessBeginBattle());
            AddProcess(new ProcessEnterRoles());
            AddProcess(new ProcessFight());
            AddProcess(new ProcessRunForBattle());
            timeUpChecker = new MagicPreviewTimeUpChecker();
            statusChecker = new MagicPreviewStatusChecker();
        }

        public override void AlwaysUpdate()
        {
            base.AlwaysUpdate();
            // Throttled by real time. timeCal starts at 0, so the first pass runs once
            // realtimeSinceStartup exceeds 1 s, and later passes come about every second
            // regardless of time scale.
            if (Time.realtimeSinceStartup - timeCal > 1f)
            {
                if (m_MainHero != null)
                {
                    m_MainHero.fightForceControl.Data.MagicPercent = 1f;
                }
                timeCal = Time.realtimeSinceStartup;
                if (UIBattleMgr.instance != null)
                {
                    UIBattleMgr.instance.RecoverTimeCount();
                }
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            DamageModeControl.SetMode(new DefaultDamageMode());
            ResultDataControl.SetMode(new DefaultResultData());
        }

        protected override void InitConfig(int round)
        {
            base.InitConfig(round);
            // Set after the base config so that ProcessBeginBattle, which generates teams from
            // SceneType, uses the local PVE scene.
            BattleInfo.Instance.SceneType = BattleSceneType.PVE_NORMAL_LOCAL;
        }

        public override void OnRoundBegin()
        {
            base.OnRoundBegin();
            foreach (Character monster in PlayerMgr.Instance.GetMonsterList())
            {
                monster.skillControl.CleanAllSkill();
            }
            m_MainHero = PlayerMgr.Instance.GetMainPlayer();
        }

        public override void OnEnd()
        {
            base.OnEnd();
        }
    }
}
