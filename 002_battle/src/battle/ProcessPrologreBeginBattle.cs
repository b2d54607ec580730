/*
 * On battle READY, sets up magic, generates the teams, hides every unit and requests this process.
 * Begin shows the units again and ends the process at once, and End starts battle events, builds
 * the battle view and begins the first round.
 */
using System;
using battle;

namespace battle
{
	/// <summary>
	/// 战斗序章进入战斗时
	/// </summary>
	public class ProcessPrologreBeginBattle : PorcessBase
	{
		public ProcessPrologreBeginBattle()
		{
			m_ProcessPriority = ProcessPriority.beginBattle;

			BattleEventRegisterControl.Register(BattleEvent.READY.ToString(), BattleReadyEvent);			// 战斗准备
		}

		public override void Begin()
		{
			base.Begin();
			PlayerMgr.Instance.ShowAllUnits();
			m_ProcessState = EnumProcessState.end;
		}

	    public override bool ProcessWhenRequest()
	    {
	        return true;
	    }

		private void BattleReadyEvent(string type, System.Object obj)
		{
			MagicMgr.Instance.Init();
			TeamMembersGenerateControl.General(BattleInfo.Instance.SceneType);
			// Units stay hidden from here until Begin runs.
			PlayerMgr.Instance.HideAllUnits();
	        Request();
		}

		public override void End()
		{
			base.End();
	        BattleEventControl.Begin();
	        UIBattleMgr.instance.ShowBattleView();
	        UIBattleMgr.instance.InitBattleView();
	        UIBattleMgr.instance.ChangeBossHp();
	        BattleEventControl.RoundBegin();
		}

	}
}
