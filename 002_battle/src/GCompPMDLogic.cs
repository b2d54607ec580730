/*
 * Keeps the GCompPMD view open only while a group competition view is on screen, and passes main
 * messages to it. TimerUpdate compares the view's state with IsInGCompView, opening the view when
 * any listed view shows and closing it when none does. AddInfo opens the view first, so that
 * GCompPMDView, which subscribes to GCompPMDCome in OnShowView, is listening when the message is
 * raised. It then closes the view again if no competition view is showing. Each public entry first
 * offers the call to Lua and skips its own body when Lua takes it.
 */
using System.Collections.Generic;
using groupCompetition;
using UnityEngine;
using ChatService;
using InterLayer;

public class GCompPMDLogic
		 : GameFramework.ITimerBehaviour
{
		/// <summary>
		/// The sixteen competition views whose presence keeps the GCompPMD view open;
		/// InitModelViews fills it once.
		/// </summary>
		private System.Collections.Generic.List<ViewID> modelViewIDs;

		private GameFramework.TimerInfo timerInfo;

		public GCompPMDLogic()
		{
				// When Lua takes the constructor, neither the view list nor the timer is set up on
				// the C# side.
				if (CSharpFunctionToLua.Check("GCompPMDLogic", "GCompPMDLogic")) {
						CSharpFunctionToLua.CallLuaFunction("GCompPMDLogic", "GCompPMDLogic", new object[0]);
						return;
				}
				this.InitModelViews();
				this.InitTimerInfo();
		}

		public static GCompPMDLogic Instance {
				get {
						return SingletonPool.Get<GCompPMDLogic>();
				}
		}

		private void InitTimerInfo()
		{
				this.timerInfo = new GameFramework.TimerInfo(this, 0.2f, 0f, false);
				GameFramework.TimerManager.Instance.AddTimerEvent(this.timerInfo);
		}

		public void TimerUpdate()
		{
				if (CSharpFunctionToLua.Check("GCompPMDLogic", "TimerUpdate")) {
						CSharpFunctionToLua.CallLuaFunction("GCompPMDLogic", "TimerUpdate", new object[0]);
						return;
				}
				if (this.IsInGCompView() && !GameFramework.UIManager.Instance.IsOnShowing(ViewID.GCompPMD)) {
						GCompPMDView.ShowView(new GameFramework.UIActiveEvent(this.InitView));
				} else if (!this.IsInGCompView() && GameFramework.UIManager.Instance.IsOnShowing(ViewID.GCompPMD)) {
						GameFramework.UIManager.Instance.CloseView(ViewID.GCompPMD, null);
				}
		}

		private void InitView(GameFramework.View view)
		{
		}

		public void AddInfo(MainMsg.MainMsgResponse msg)
		{
				if (CSharpFunctionToLua.Check("GCompPMDLogic", "AddInfo")) {
						CSharpFunctionToLua.CallLuaFunction("GCompPMDLogic", "AddInfo", new object[] {
				msg
			});
						return;
				}
				// The view must be showing before the raise, because it subscribes to GCompPMDCome
				// only in OnShowView; otherwise the message would not reach it.
				if (!GameFramework.UIManager.Instance.IsOnShowing(ViewID.GCompPMD)) {
						GCompPMDView.ShowView(new GameFramework.UIActiveEvent(this.InitView));
				}
				UIEventSystem.UIEventMgr.Raise(GCompEvent.GCompPMDCome.ToString(), msg);
				if (!this.IsInGCompView()) {
						GameFramework.UIManager.Instance.CloseView(ViewID.GCompPMD, null);
				}
		}

        private void InitModelViews()
		{
				this.modelViewIDs = new System.Collections.Generic.List<ViewID>();
				this.modelViewIDs.Add(ViewID.GCompAudition);
				this.modelViewIDs.Add(ViewID.GCompBattle);
				this.modelViewIDs.Add(ViewID.GCompMatchGuess);
				this.modelViewIDs.Add(ViewID.GCompMatchGuessCreate);
				this.modelViewIDs.Add(ViewID.GCompCreateTeam);
				this.modelViewIDs.Add(ViewID.GCompGroupRank);
				this.modelViewIDs.Add(ViewID.GCompPersonalRank);
				this.modelViewIDs.Add(ViewID.GCompMain);
				this.modelViewIDs.Add(ViewID.GCompReward);
				this.modelViewIDs.Add(ViewID.GCompRule);
				this.modelViewIDs.Add(ViewID.GCompGroupMatching);
				this.modelViewIDs.Add(ViewID.GCompLivePlayback);
				this.modelViewIDs.Add(ViewID.GCompPrepareView);
				this.modelViewIDs.Add(ViewID.GCompPersonalMatching);
				this.modelViewIDs.Add(ViewID.GCompBattleResult);
				this.modelViewIDs.Add(ViewID.GCompGroupInfo);
		}

		private bool IsInGCompView()
		{
				for (int i = 0; i < this.modelViewIDs.Count; i++) {
						if (GameFramework.UIManager.Instance.IsOnShowing(this.modelViewIDs[i]))
								return true;
				}
				return false;
		}
}
