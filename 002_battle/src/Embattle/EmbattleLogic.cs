/*
 * Sets up and drives the lineup editor for up to three teams. Create builds an EmbattleDataMgr and
 * a ViewEvents proxy that it hands back to the caller from ShowEmbattleView. The view's callback,
 * InitEmbattleReactive, wires every button to edits on dataMgr followed by FireData to refresh the
 * view. Confirm, challenge and close clicks are published through the proxy with the current team
 * list. Closing fires the close event, shuts the proxy's streams, swaps in a fresh proxy and
 * clears dataMgr. Each public entry first asks CSharpFunctionToLua whether to hand the call to Lua
 * instead.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using FRP;
using UnityEngine;
using GameFramework;
using PeakArenaService;
using FP;
using CONFIG_role;
using CONFIG_chineseString;
using UnityEngine.UI;
using PeakArena;

namespace Embattle {
	public class EmbattleLogic {

		/// <summary>
		/// Owns the team lists, hero lists and current team index; every handler below edits it and
		/// then calls FireData.
		/// </summary>
		public EmbattleDataMgr dataMgr;
		/// <summary>
		/// Replaced with a new instance in clearWhenClose, so the events object returned earlier is
		/// not used again after a close.
		/// </summary>
		private ViewEvents proxy = new ViewEvents();

		private EmbattleLogic() {
		}

		/// <summary>
		/// When CSharpFunctionToLua.Check succeeds, the arguments go to the Lua function and its
		/// converted result is returned, skipping the C# construction.
		/// </summary>
		static public EmbattleLogic Create(IEnumerable<TeamInfo> _teams, IEnumerable<TeamInfo> _upTeams, CopyTypeEnum type) {
			if (CSharpFunctionToLua.Check("EmbattleLogic", "Create"))
			{
				object o = CSharpFunctionToLua.CallLuaFunction("EmbattleLogic", "Create", _teams, _upTeams, type);
				return (EmbattleLogic)CSharpFunctionToLua.ConvertReturnValue(o, "EmbattleLogic");
			}
			EmbattleLogic logic = new EmbattleLogic();
			logic.dataMgr = EmbattleDataMgr.Create(_teams, _upTeams, type);
			// The proxy's confirm and challenge streams are given the live team list before the
			// view opens.
			logic.proxy.Hold(logic.dataMgr.data.teams);
			return logic;
		}

		public EmbattleEvent ShowEmbattleView() {
			if (CSharpFunctionToLua.Check("EmbattleLogic", "ShowEmbattleView"))
			{
				CSharpFunctionToLua.CallLuaFunction("EmbattleLogic", "ShowEmbattleView");
				return proxy;
			}
			
			// DataUpdator feeds view refreshes, and InitEmbattleReactive runs with the created
			// view to attach the handlers.
			BaseView<UIEmbattle, IUIEmbattle, IEmbattleData>.Show(
				dataMgr.DataUpdator,
				InitEmbattleReactive);
			return proxy;
		}

		/// <summary>
		/// The close event is fired before the streams are closed so subscribers still receive it,
		/// and dataMgr is cleared last.
		/// </summary>
		private void clearWhenClose() {
			proxy.FireCloseClick(dataMgr.data.teams);
			proxy.clear();
			proxy = new ViewEvents();
			dataMgr.Clear();
		}

		private void InitEmbattleReactive(IUIEmbattle view) {
			if (view == null) {
				return;
			}
			view.HightLightBtn(EnbattleButtonEnum.AllBtn);
			// Collects the unsubscribe actions of the view subscriptions below so the close
			// handler can release them together.
			Action cancel = null;


			cancel += view.OncloseBtnClick.Subscribe((UIButton arg1, bool isClose) => {
				// Releasing here stops further button handling once a close starts.
				cancel = cancel.DoOnceNull();
				if (isClose) {
					clearWhenClose();
				}
				//-关闭动画再关闭界面
				view.RunHideAnimation(() => {
					clearWhenClose();
				});

                //点击返回都要请求山海数据
                PeakArena.PeakArenaDataMgr.PeakArenaLogic.ShowReverInfo();
			});

			cancel += view.OnallBtnClick.NoCloseSubscribe((UIButton a) => {
				// The predicate picks which heroes show in the bottom list: all of them here,
				// front, middle or rear in the next three handlers.
				dataMgr.UpdateBottomList(s => true);
				dataMgr.FireData();
				view.HightLightBtn(EnbattleButtonEnum.AllBtn);
			});

			cancel += view.OnfroutBtnClick.NoCloseSubscribe((a) => {
				dataMgr.UpdateBottomList(s => s.IsFront());
				dataMgr.FireData();
				view.HightLightBtn(EnbattleButtonEnum.FrontBtn);
			});

			cancel += view.OnmiddleBtnClick.NoCloseSubscribe((a) => {
				dataMgr.UpdateBottomList(s => s.IsMiddle());
				dataMgr.FireData();
				view.HightLightBtn(EnbattleButtonEnum.MiddleBtn);
			});

			cancel += view.OnbackBtnClick.NoCloseSubscribe((a) => {
				dataMgr.UpdateBottomList(s => s.IsRear());
				dataMgr.FireData();
				view.HightLightBtn(EnbattleButtonEnum.RearBtn);
			});

			cancel += view.OnleftBtnClick.NoCloseSubscribe((a) => {
				view.BottomGridMoveleft();
			});

			cancel += view.OnrightBtnClick.NoCloseSubscribe((a) => {
				view.BottomGridMoveRight();
			});

			// Opens the magic picker for the current team, preselecting the team's magic or, when
			// its id does not resolve, the main role's magic.
			cancel += view.OnmagicChangeBtnClick.NoCloseSubscribe((a) => {
				// Runs when a magic is chosen; the tip appears only if UpdateMagic reports
				// success, and it shows the magic name with the 1-based team number.
				Action<tagItemData> callback = (item) => {
					tagMagicData magicData = NSGameData.GameData.Instance.GetMagicByItemID(item.id);
					if (magicData != null) {
						bool resAvailable = dataMgr.UpdateMagic(magicData);
						if (resAvailable) {
							//-TID_MAGIC_change_tip
							MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(item.modelId) as MagicCfg;
							if (magicCfg != null) {
								CodeChineseCfg chineseCfg = ICfgHelper<CodeChineseHelper,
									CodeChineseCfg>.instance.GetCfg("695");
								string chineseTips =
									string.Format(
										chineseCfg.Text,
										magicCfg.name,
										dataMgr.data.CurTeamIndex + 1);

								UIMsgTips.Show(chineseTips);
							}
						}
						dataMgr.FireData();
						UpdateMagicView(item);
					}
				};
				//处理选择法宝修炼残页事件
				MagicWeaponLogic.TakeMagicTraces.Subscribe((PartRewardItem clickItem, bool isClose) =>
				{
					if (isClose)
					{
						return;
					}
					// Compares the previous selection with the clicked part so only one part shows
					// its state mark.
					PartRewardItem lastSelectPart = MagicWeaponLogic.TakeMagicTraces.Sample();
					if (lastSelectPart != clickItem)
					{
						if (lastSelectPart != null)
						{
							lastSelectPart.SetStateShow(false);
						}
						if (clickItem != null)
						{
							clickItem.SetStateShow(true);
						}
					}
					else
					{
						if (clickItem != null)
						{
							clickItem.SetStateShow(true);
						}
					}
				});
				//确认选中法宝opart
				PartRewardItem selectedPart = null;
				// curTeamIndex indexes teams directly, so it must stay within the team list's
				// range.
				PeakArenaService.TeamInfo teamInfo = dataMgr.data.teams[dataMgr.data.curTeamIndex];
				tagItemData selectdItemData = NSGameData.GameData.Instance.GetItemDataByDbId(teamInfo.magicId);
				if (selectdItemData == null) {
					selectdItemData = NSGameData.GameData.MainRole.GetMagic();
				}
				eMagicSelectType[] tabType = { eMagicSelectType.FRAGMENT, eMagicSelectType.DECOMPOSE };

				MagicBattleReplaceLogic.Show(callback, (obj) => {
					selectdItemData = obj;
				}
				    , selectdItemData,
					(tagItemData data, PartRewardItem part) => {
						// Keeps the last part whose state label is visible while the picker lays
						// out its items.
						selectedPart = (part.isStateLableVisible()) ? part : selectedPart;
						bool isSelect = selectdItemData != null && data.id == selectdItemData.id;
						part.SetStateShow(isSelect);
						part.SetSeletGouShow(isSelect);
					}, tabType, (GameObject stateObj, GameObject equipGo, tagItemData data) => {
						bool isSelect = selectdItemData != null && data.id == selectdItemData.id;
						stateObj.FastVisible(isSelect);
						GameUtil.GraySprite(equipGo, isSelect);
						UIButton button_equip = equipGo.GetComponent<UIButton>();
						GameUtil.GrayBtn(button_equip, isSelect);
					});
				//去掉mock
				if (selectedPart != null && selectedPart.ItemCache.id != teamInfo.magicId) {
					// Hides the mark on a visible part whose item is not the team's current magic.
					selectedPart.SetStateShow(false);
				}
			});

			// The three toggles map to team indexes 0, 1 and 2.
			cancel += view.Ontoggle_1Click.NoCloseSubscribe((UIToggle a) => {
				TeamToggleHandler(0);
			});

			cancel += view.Ontoggle_2Click.NoCloseSubscribe((a) => {
				TeamToggleHandler(1);
			});

			cancel += view.Ontoggle_3Click.NoCloseSubscribe((a) => {
				TeamToggleHandler(2);
			});

			cancel += view.OnnextTeamBtnClick.NoCloseSubscribe((a) => {
				// Stops at index 2, so the button does nothing on the third team.
				if (dataMgr.data.curTeamIndex < 2) {
					dataMgr.data.curTeamIndex++;
					TeamToggleHandler(dataMgr.data.curTeamIndex);
				}
			});

			cancel += view.OnconfirmBtnClick.NoCloseSubscribe((a) => {

				proxy.FireConfirm(dataMgr.data.teams);

                //确认编辑后 应该都请求山海数据界面
                PeakArena.PeakArenaDataMgr.PeakArenaLogic.ShowReverInfo();
            });


			// Enough players goes straight to challenge; otherwise a yes/no box names the short
			// team and how many it lacks, and yes still challenges.
			cancel += view.OnfireBtnClick.NoCloseSubscribe((a) => {

				FP.Tuple<int, int> tuple = null;
				var isCntEnough = CheckTeamCntEnough(out tuple);

				if (isCntEnough) {
					proxy.FireChallengeClick(dataMgr.data.teams);
				} else {

					CodeChineseCfg chineseCfg = ICfgHelper<CodeChineseHelper,
						CodeChineseCfg>.instance.GetCfg("696");
					string chineseTips =
						string.Format(
							chineseCfg.Text,
							tuple.p1,
							tuple.p2);

					UIMsgBox.Show(chineseTips, (eMsgBoxType nType) => {
						if (nType == eMsgBoxType.MB_YES) {
							proxy.FireChallengeClick(dataMgr.data.teams);
						}
					}, UIMsgBox.SureStr, eMsgBoxType.MB_YESNO);
				}
			});

			cancel += view.ModelClickEvt.NoCloseSubscribe((uuid) => {
				// 点击角色，如果角色是主角，那么显示主角相关tips，点击无效
				// 如果角色不是主角，那么直接从队伍移除（不管布阵是否已点击）
				if (string.Equals(uuid, NSGameData.GameData.MainRole.UUID)) {
					// The main role is selected but never removed from its team.
					dataMgr.UpdateCurSelHero(uuid);
					UIMsgTips.Show(ChineseString.GetWithDefault("EMBATTLE_TIPS_PLAYER_MUST_BATTLE", string.Empty));
				} else {
					dataMgr.UpdateCurSelHero(string.Empty);
					dataMgr.RemoveHeroFromTeam(uuid);
					dataMgr.FireData();
				}
			});

			cancel += view.BottomHeadClickEvt.NoCloseSubscribe((uuid) => {
				// A head already in the current team, or the main role, is removed instead of
				// added, except the main role, which only shows a tip.
				if (dataMgr.data.IsInCurTeamOrIsMainRole(uuid)) {
					if (NSGameData.GameData.Instance.IsMainRole(uuid)) {
						UIMsgTips.Show(CommonConst.EMBATTLE_TIPS_PLAYER_MUST_BATTLE);
					} else {
						dataMgr.RemoveHeroFromTeam(uuid);
						dataMgr.FireData();
					}
					return;
				}
				int heroCnt = dataMgr.data.GetHeroCnt(dataMgr.data.curTeamIndex);

				// A team holds at most four heroes; the tip is skipped while a message box is on
				// screen.
				if (heroCnt >= 4) {
					// 队伍已满4个，无法再添加
					GameFramework.View msgBox = UIManager.Instance.GetView(ViewID.UIMsgBox);
					if (msgBox != null && msgBox.IsOnShowing) {
						return;
					}

					UIMsgTips.Show(ChineseString.GetWithDefault("EMBATTLE_TIPS_ROLE_NUM_MORE_THAN_MAX", string.Empty));
					return;
				}

				var tempHero = dataMgr.data.allHeroList.Find((hero) => {
					return hero.UUID.Equals(uuid);
				});
				PeakArenaService.TeamInfo peerTeam = dataMgr.data.teams.Find((team) => {
					return team.heroIds.Exists((s) => {
						return s.Equals(uuid);
					});
				});

				// A hero in no team is moved in directly; a hero in another team needs
				// confirmation, which names the hero and that team's 1-based number.
				if (peerTeam == null) {
					var addHeroState = dataMgr.MoveHeroIntoTeam(uuid, dataMgr.data.curTeamIndex);
					if (addHeroState) {
						//-选中
						dataMgr.UpdateCurSelHero(uuid);
						dataMgr.FireData();
					}


				} else {
					var peerTeamIndex = dataMgr.data.GetTeamIndex(peerTeam.teamId);
					if (peerTeamIndex == dataMgr.data.curTeamIndex) {
						//-不需要处理
						return;
					}
					//如果角色已存在某个队伍
					var msgTemplate = ChineseString.GetWithDefault("PeakEmbattleMoveHeroTip",
						ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("697").Text);
					var msgContent = string.Format(msgTemplate, tempHero.Name, peerTeamIndex + 1);
					UIMsgBox.Show(msgContent, (eMsgBoxType nType) => {
						if (nType == eMsgBoxType.MB_YES) {
							bool res = dataMgr.MoveHeroIntoTeam(uuid, dataMgr.data.curTeamIndex);
							if (res) {
								//-选中
								dataMgr.UpdateCurSelHero(uuid);
								dataMgr.FireData();
							}
						}
					}, UIMsgBox.SureStr, eMsgBoxType.MB_YESNO);
				}
			});
		}


		/// <summary>
		/// Returns false with tuple set to (1-based team number, heroes missing) for the first team
		/// below target. Example: 10 heroes with 3 in teams leaves 10-1-3=6, target min(4,6)=4, so
		/// a first team with 2 gives (1,2). With no heroes left over it returns true and tuple
		/// stays null.
		/// </summary>
		private Boolean CheckTeamCntEnough(out FP.Tuple<int, int> tuple) {
			tuple = null;
			var limitTeamNum = 5;
			var totalHeroCnt = NSGameData.GameData.Instance.getHeroItemList().Count;
			var inTeamHeroCnt = dataMgr.data.GetHeroCntInTeams();
			//除去主角的剩余人数
			var restHeroCnt = totalHeroCnt - 1 - inTeamHeroCnt;
			if (restHeroCnt == 0) {
				return true;
			}
			//一个队伍的目标最少人数
			var expectOneTeamCnt = Mathf.Min(limitTeamNum - 1, restHeroCnt);
			int teamIdx = 0;
			foreach (var team in dataMgr.data.teams) {
				if (team.HeroCnt < expectOneTeamCnt) {
					tuple = FP.Tuple.Create(teamIdx + 1, expectOneTeamCnt - team.HeroCnt);
					return false;
				}
				teamIdx++;
			}
			return true;
		}

		private void TeamToggleHandler(int teamIdx) {
			// Switching teams clears the selected hero before the refresh.
			dataMgr.data.curSelectHero = null;
			dataMgr.data.curTeamIndex = teamIdx;
			dataMgr.FireData();
		}


		private void UpdateMagicView(tagItemData magicData) {
			EmbattleView view = (UIManager.Instance.GetView(ViewID.EmbattleView)) as EmbattleView;
			// Casting to UnityEngine.Object makes the null test use Unity's check, which also
			// treats a destroyed view as null.
			if ((UnityEngine.Object)null != view && view.IsOnShowing) {
				view.SetMagicAttribute(magicData);
			}
		}

		/// <summary>
		/// Carries confirm, challenge and close streams out to the code that opened the editor.
		/// </summary>
		public class ViewEvents : EmbattleEvent {

			private EventStreamPower<IEnumerable<PeakArenaService.TeamInfo>> confirm =
				EventStream.Create<IEnumerable<TeamInfo>>();

			private EventStreamPower<IEnumerable<PeakArenaService.TeamInfo>> challenge =
				EventStream.Create<IEnumerable<TeamInfo>>();

			private EventStreamPower<object> close = EventStream.Create<object>();

			public ViewEvents() {
			}

			/// <summary>
			/// Closes each stream and sets the field to the returned value.
			/// </summary>
			public void clear() {
				challenge = challenge.CloseOnceNull();
				confirm = confirm.CloseOnceNull();
				close = close.CloseOnceNull();

			}

			public void Hold(List<PeakArenaService.TeamInfo> data) {
				challenge.Hold(data);
				confirm.Hold(data);

			}

			public void FireConfirm(List<PeakArenaService.TeamInfo> data) {
				confirm.Fire(data);
			}

			public IEventStream<IEnumerable<PeakArenaService.TeamInfo>> OnConfirmBtnClick {
				get {
					return confirm;
				}
			}

			public void FireChallengeClick(List<PeakArenaService.TeamInfo> data) {
				challenge.Fire(data);
			}

			public IEventStream<IEnumerable<TeamInfo>> OnChallengeBtnClick {
				get {
					return challenge;
				}
			}

			public IEventStream<object> OnCloseBtnClick {
				get {
					return close;
				}
			}

			/// <summary>
			/// Sends the edited teams as the close payload.
			/// </summary>
			public void FireCloseClick(List<PeakArenaService.TeamInfo> editedTeams) {
				close.Fire(editedTeams);
			}

		}

	}
}
