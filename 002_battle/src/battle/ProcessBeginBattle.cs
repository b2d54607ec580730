/*
 * Process step that requests itself on READY. When begun, it initialises magic, generates both
 * teams for BattleInfo's scene type, hides them and signals Begin. It then ends immediately, so
 * the manager closes it at its next step.
 */
namespace battle
{
    /// <summary>
    /// 开始战斗
    /// </summary>
    public class ProcessBeginBattle : PorcessBase
    {
        public ProcessBeginBattle()
        {
            m_ProcessPriority = ProcessPriority.beginBattle;
            BattleEventRegisterControl.Register(BattleEvent.READY.ToString(), BattleReadyEvent);
        }

        public override void Begin()
        {
            base.Begin();
            MagicMgr.Instance.Init();
            TeamMembersGenerateControl.General(BattleInfo.Instance.SceneType);
            PlayerMgr.Instance.HideAllUnits();
            BattleEventControl.Begin();
            m_ProcessState = EnumProcessState.end;
        }

        private void BattleReadyEvent(string type, object arg)
        {
            Request();
        }
    }

}
