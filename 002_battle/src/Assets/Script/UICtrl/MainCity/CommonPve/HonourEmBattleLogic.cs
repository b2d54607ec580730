/*
 * Runs the team-arrangement screen for honour battles and passes the chosen teams on to the
 * battle. Create or Show builds a shared static EmbattleDataMgr from team lists, and its teams are
 * held in a ViewEvents proxy. ShowEmbattleView opens UIEmbattle, and InitEmbattleReactive wires
 * every button of that view to handlers. Each handler changes dataMgr.data and then calls FireData
 * to push the change back to the view. Confirm copies the teams into SelfTeamInfo and sends a
 * HonourInfo request; on success it closes the view and hands the response to Lua. SetData stores
 * the enemy side, and EnterBattle later gives both sides to PeakArenaBattleHeros.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FRP;
using CONFIG_chineseString;
using GameFramework;
using PeakArena;
using UnityEngine;
using PeakArenaService;
using HonourMsg;
using Embattle;

namespace Assets.Script.UICtrl.MainCity.CommonPve
{
    public class HonourEmBattleLogic
    {
        /// <summary>
        /// Carries the confirm, close and challenge events to whoever took the return of
        /// ShowEmbattleView. clearWhenClose swaps in a fresh instance, so a later showing starts
        /// with no old listeners.
        /// </summary>
        private EmbattleLogic.ViewEvents proxy = new EmbattleLogic.ViewEvents();
        /// <summary>
        /// Static and shared by every instance. Each Create or Show call replaces it, so all
        /// handlers work on the data built by the most recent call.
        /// </summary>
        public static EmbattleDataMgr dataMgr;

        /// <summary>
        /// Rebuilt on each confirm click before the server answers, so it holds the last confirmed
        /// teams even if that request failed. EnterBattle reads it.
        /// </summary>
        public static List<TeamInfo> SelfTeamInfo = new List<TeamInfo>();
        /// <summary>
        /// Set only through SetData.
        /// </summary>
        public static string EnemyUserId = string.Empty;
        /// <summary>
        /// Stays null until SetData is called, and EnterBattle passes it on as it is.
        /// </summary>
        public static List<TeamInfo> EnemyTeamInfo = null;

        /// <summary>
        /// 创建数据管理器并监听数据
        /// </summary>
        /// <param name="_teams"></param>
        /// <returns></returns>
        public static HonourEmBattleLogic Create(IEnumerable<TeamInfo> _teams, IEnumerable<TeamInfo> _upTeams, CopyTypeEnum type)
        {
            var logic = new HonourEmBattleLogic();
            // Replaces the static dataMgr, and the proxy then holds that manager's team list.
            dataMgr = EmbattleDataMgr.Create(_teams, _upTeams, type);
            logic.proxy.Hold(dataMgr.data.teams);
            return logic;
        }

        public static void Show(List<TeamInfo> selfTeams)
        {
            // Clears the peak arena data before the new team data is built.
            PeakArenaDataMgr.Clear();

            List<TeamInfo> teamInfos = new List<TeamInfo>();
            // teamInfos now refers to the caller's own list, and the list made on the line above
            // is dropped, so the padding teams below are added to selfTeams itself.
            teamInfos = selfTeams;
            // Pads the list to three teams with empty TeamInfo entries whose TeamID is their
            // index. For example, one incoming team gets two more added, with TeamID 1 and 2.
            if (selfTeams.Count < 3)
            {
                for (int i = selfTeams.Count; i < 3; i++)
                {
                    TeamInfo tmpTeamInfo = new TeamInfo();
                    tmpTeamInfo.TeamID = i;
                    teamInfos.Add(tmpTeamInfo);
                }
            }

            var logic = new HonourEmBattleLogic();
            // There are no up-teams here, and the copy type is always PeakArena.
            dataMgr = EmbattleDataMgr.Create(teamInfos, new List<TeamInfo>(), CopyTypeEnum.PeakArena);
            logic.proxy.Hold(dataMgr.data.teams);
            logic.ShowEmbattleView();
        }

        /// <summary>
        /// PVE/PVP编阵界面
        /// </summary>
        public EmbattleEvent ShowEmbattleView()
        {
            // InitEmbattleReactive is passed as the callback that wires the shown view's events.
            BaseView<UIEmbattle, IUIEmbattle, IEmbattleData>.Show(dataMgr.DataUpdator, InitEmbattleReactive, false);
            // Returns the proxy so the caller can subscribe to the confirm, close and challenge
            // events.
            return proxy;
        }

        private void clearWhenClose()
        {
            // The close event fires before clear, so current listeners still receive the final
            // teams; after that they are dropped and the proxy is replaced.
            proxy.FireCloseClick(dataMgr.data.teams);
            proxy.clear();
            proxy = new EmbattleLogic.ViewEvents();
        }

        private void InitEmbattleReactive(IUIEmbattle view)
        {
            if (view == null) return;

            // The view opens with the All filter highlighted.
            view.HightLightBtn(EnbattleButtonEnum.AllBtn);

            // Collects the unsubscribe actions of every handler below. A close, or a successful
            // confirm, passes it through DoOnceNull and stores the result back.
            Action cancel = null;
            cancel += view.OncloseBtnClick.Subscribe((a, isClose) =>
            {
                cancel = cancel.DoOnceNull();
                // When isClose is true, the handler stops after cancelling. Otherwise
                // clearWhenClose runs only once the hide animation has finished.
                if (isClose)
                {
                    return;
                }
                view.RunHideAnimation(() => { clearWhenClose(); });
            });
            cancel += view.OnallBtnClick.NoCloseSubscribe((a) =>
            {
                // Each of the four filter handlers rebuilds the bottom hero list with a predicate,
                // pushes the data and highlights its own button. The All filter accepts every
                // entry.
                dataMgr.UpdateBottomList(s => { return true; });
                dataMgr.FireData();
                view.HightLightBtn(EnbattleButtonEnum.AllBtn);
            });
            cancel += view.OnfroutBtnClick.NoCloseSubscribe((a) =>
            {
                dataMgr.UpdateBottomList(s => { return EmbattlePositionHelper.IsFront(s); });
                dataMgr.FireData();
                view.HightLightBtn(EnbattleButtonEnum.FrontBtn);
            });
            cancel += view.OnmiddleBtnClick.NoCloseSubscribe((a) =>
            {
                dataMgr.UpdateBottomList(s => { return EmbattlePositionHelper.IsMiddle(s); });
                dataMgr.FireData();
                view.HightLightBtn(EnbattleButtonEnum.MiddleBtn);
            });
            cancel += view.OnbackBtnClick.NoCloseSubscribe((a) =>
            {
                dataMgr.UpdateBottomList(s => { return EmbattlePositionHelper.IsRear(s); });
                dataMgr.FireData();
                view.HightLightBtn(EnbattleButtonEnum.RearBtn);
            });
            cancel += view.OnleftBtnClick.NoCloseSubscribe((a) =>
            {
                // The left and right buttons only scroll the bottom grid and leave the data
                // unchanged.
                view.BottomGridMoveleft();
            });
            cancel += view.OnrightBtnClick.NoCloseSubscribe((a) =>
            {
                view.BottomGridMoveRight();
            });
            cancel += view.OnmagicChangeBtnClick.NoCloseSubscribe((a) =>
            {
                // Moves the state label from the part shown last to the clicked part. If the
                // clicked part is the same one, its label is simply shown again. A close
                // notification is ignored.
                MagicWeaponLogic.TakeMagicTraces.Subscribe((PartRewardItem clickItem, bool isClose) =>
                {
                    if (isClose) return;
                    PartRewardItem stateVisiblePart = MagicWeaponLogic.TakeMagicTraces.Sample();
                    if (stateVisiblePart != clickItem)
                    {
                        if (stateVisiblePart != null)
                        {
                            stateVisiblePart.SetStateShow(false);
                        }
                        if (clickItem != null)
                        {
                            clickItem.SetStateShow(true);
                        }
                    }
                    else if (clickItem != null)
                    {
                        clickItem.SetStateShow(true);
                    }
                });
                // These two locals are shared by the closures below. selectReaction sets
                // selectdItemData, and the part and detail callbacks compare item ids against it
                // to mark the selected magic.
                tagItemData selectdItemData = null;
                PartRewardItem selectedPart = null;

                // Runs when a magic item is chosen. If the item maps to magic data, UpdateMagic
                // applies it to the current team. On success the tip names the magic and the team,
                // with the number shown 1-based (index 0 shows as team 1). Data is pushed and the
                // magic view is refreshed even when the change fails.
                Action<tagItemData> abandonCBReact = (item) =>
                {
                    tagMagicData magicData = NSGameData.GameData.Instance.GetMagicByItemID(item.id);
                    if (magicData != null)
                    {
                        bool changeSucc = dataMgr.UpdateMagic(magicData);
                        if (changeSucc)
                        {
                            MagicCfg cfg = ItemCfgHelper.instance.GetConfig(item.modelId) as MagicCfg;
                            if (cfg != null)
                            {
                                string tips = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("695").Text, cfg.name, dataMgr.data.CurTeamIndex + 1);
                                UIMsgTips.Show(tips);
                            }
                        }
                        dataMgr.FireData();
                        UpdateMagicView(item);
                    }
                };

                Action<tagItemData> selectReaction = (obj) =>
                {
                    selectdItemData = obj;
                };

                Action<tagItemData, PartRewardItem> selectPartAction = (data, part) =>
                {
                    // Keeps the last part whose state label was visible, for the check made after
                    // Show returns.
                    selectedPart = part.isStateLableVisible() ? part : selectedPart;
                    bool isSel = selectdItemData == null ? false : data.id == selectdItemData.id;
                    part.SetStateShow(isSel);
                    part.SetSeletGouShow(isSel);
                };

                Action<GameObject, GameObject, tagItemData> updateDetailAction = (stateObj, equipGo, data) =>
                {
                    // A matching item gets its state object shown and its sprite and button
                    // greyed.
                    bool isSel = selectdItemData == null ? false : data.id == selectdItemData.id;
                    stateObj.FastVisible(isSel);
                    GameUtil.GraySprite(equipGo, isSel);
                    UIButton btn = equipGo.GetComponent<UIButton>();
                    GameUtil.GrayBtn(btn, isSel);
                };

                // Starts the selection from the current team's magic, looked up by its db id. It
                // falls back to the main role's magic when that lookup gives null.
                TeamInfo curTeam = dataMgr.data.teams[dataMgr.data.curTeamIndex];
                selectdItemData = NSGameData.GameData.Instance.GetItemDataByDbId(curTeam.magicId);
                if (selectdItemData == null)
                {
                    selectdItemData = NSGameData.GameData.MainRole.GetMagic();
                }

                eMagicSelectType[] types = new eMagicSelectType[] { eMagicSelectType.FRAGMENT, eMagicSelectType.DECOMPOSE };
                MagicBattleReplaceLogic.Show(abandonCBReact, selectReaction, selectdItemData, selectPartAction, types, updateDetailAction);
                // selectedPart is set only if selectPartAction ran during Show. If its item is not
                // the current team's magic, its state label is hidden.
                if (selectedPart != null)
                {
                    if (selectedPart.ItemCache.id != curTeam.magicId)
                        selectedPart.SetStateShow(false);
                }
            });

            // The three toggles map to team indices 0, 1 and 2.
            cancel += view.Ontoggle_1Click.NoCloseSubscribe((a) =>
            {
                TeamToggleHandler(0);
            });
            cancel += view.Ontoggle_2Click.NoCloseSubscribe((a) =>
            {
                TeamToggleHandler(1);
            });
            cancel += view.Ontoggle_3Click.NoCloseSubscribe((a) =>
            {
                TeamToggleHandler(2);
            });
            cancel += view.OnnextTeamBtnClick.NoCloseSubscribe((a) =>
            {
                // Moves forward only while the index is below the last team index, so it never
                // wraps to the first team.
                if (dataMgr.data.curTeamIndex < EmbattleEntities.max_team_cnt - 1)
                {
                    dataMgr.data.curTeamIndex++;
                    TeamToggleHandler(dataMgr.data.curTeamIndex);
                }
            });
            cancel += view.OnconfirmBtnClick.NoCloseSubscribe((a) =>
            {
                // The confirm event fires and SelfTeamInfo is refilled before the request goes
                // out. Both the request and SelfTeamInfo get the same TeamInfo objects as dataMgr.
                proxy.FireConfirm(dataMgr.data.teams);
                HonourInfoReq req = new HonourInfoReq();
                req.requestType = eHonourRequestType.Team;
                SelfTeamInfo.Clear();
                for (int i = 0; i < dataMgr.data.teams.Count; i++)
                {
                    req.teams.Add(dataMgr.data.teams[i]);
                    SelfTeamInfo.Add(dataMgr.data.teams[i]);
                }

                RequestSender.SendMessage<HonourInfoReq, HonourInfoResp>(MsgDef.Command.HonourInfo, req, (int cmdId, int seqId, HonourInfoResp msgRecv) =>
                {
                    // A failure leaves the view open with its buttons, so the teams can be changed
                    // or the view closed; only a success closes the subscriptions and the view.
                    if (string.IsNullOrEmpty(msgRecv.failMsg) == false)
                    {
                        UIMsgBox.Show(msgRecv.failMsg, (UIMsgBox.FuncDelegate)null);
                        return;
                    }
                    else
                    {
                        // This line is reached only on success. It cancels the subscriptions,
                        // fires the close event, resets the proxy and closes the view.
                        cancel = cancel.DoOnceNull();
                        clearWhenClose();
                        BaseView<UIEmbattle, IUIEmbattle, IEmbattleData>.Close();
                    }
                    // Lua receives the request type as an int together with the response. A
                    // failure returns earlier and never reaches this call.
                    LuaManager.Instance.CallFunction("HonourValleyControl.MsgResponse", (int)msgRecv.requestType, msgRecv);
                });
            });
            cancel += view.OnfireBtnClick.NoCloseSubscribe((a) =>
            {
                FP.Tuple<int, int> tuple = null;
                // If every team already holds the suggested number of heroes, the challenge fires
                // at once. Otherwise a yes/no box names the 1-based team and how many heroes it
                // lacks, and Yes fires the challenge anyway.
                bool enough = CheckTeamCntEnough(out tuple);
                if (enough)
                {
                    proxy.FireChallengeClick(dataMgr.data.teams);
                }
                else
                {
                    string tips = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("696").Text, tuple.p1, tuple.p2);
                    UIMsgBox.Show(tips, (nType) =>
                    {
                        if (nType == eMsgBoxType.MB_YES)
                        {
                            proxy.FireChallengeClick(dataMgr.data.teams);
                        }
                    }, UIMsgBox.SureStr, eMsgBoxType.MB_YESNO);
                }

            });
            cancel += view.ModelClickEvt.NoCloseSubscribe((uuid) =>
            {
                // The main role cannot leave the team. Clicking its model selects it and shows a
                // tip. Clicking any other model clears the selection and removes that hero.
                if (string.Equals(uuid, NSGameData.GameData.MainRole.UUID))            //主角
                {
                    dataMgr.UpdateCurSelHero(uuid);
                    UIMsgTips.Show(ChineseString.GetWithDefault("EMBATTLE_TIPS_PLAYER_MUST_BATTLE", string.Empty));
                    return;
                }
                dataMgr.UpdateCurSelHero(string.Empty);
                dataMgr.RemoveHeroFromTeam(uuid);
                dataMgr.FireData();
            });
            cancel += view.BottomHeadClickEvt.NoCloseSubscribe((uuid) =>
            {
                // A head already in the current team, or the main role, is removed on click. The
                // main role is the exception and gets a tip instead.
                if (dataMgr.data.IsInCurTeamOrIsMainRole(uuid))
                {
                    if (NSGameData.GameData.Instance.IsMainRole(uuid))  //主角
                    {
                        UIMsgTips.Show(CommonConst.EMBATTLE_TIPS_PLAYER_MUST_BATTLE);
                    }
                    else
                    {
                        dataMgr.RemoveHeroFromTeam(uuid);
                        dataMgr.FireData();
                    }
                    return;
                }
                int heroCnt = dataMgr.data.GetHeroCnt(dataMgr.data.curTeamIndex);
                // This check caps a team at four heroes. When a message box is already showing,
                // the tip is not shown.
                if (heroCnt >= 4)
                {
                    View alertView = GameFramework.UIManager.Instance.GetView(ViewID.UIMsgBox);
                    if (alertView && alertView.IsOnShowing == true)
                    {
                        return;
                    }
                    UIMsgTips.Show(ChineseString.GetWithDefault("EMBATTLE_TIPS_ROLE_NUM_MORE_THAN_MAX", string.Empty));
                    return;
                }

                tagRoleData currMovingHero = dataMgr.data.allHeroList.Find((hero) => { return hero.UUID.Equals(uuid); });
                // Searches every team, the current one included. A hero found in the current team
                // returns silently further below.
                TeamInfo heroInOtherTeam = dataMgr.data.teams.Find((team) =>
                {
                    return team.heroIds.Exists((s) => { return s.Equals(uuid); });
                });
                // A hero in no team moves straight into the current team, and data is pushed only
                // if the move succeeded.
                if (heroInOtherTeam == null)
                {
                    bool succ = dataMgr.MoveHeroIntoTeam(uuid, dataMgr.data.curTeamIndex);
                    if (succ)
                    {
                        dataMgr.UpdateCurSelHero(uuid);
                        dataMgr.FireData();
                    }
                    return;
                }
                //已在其它编队中
                int hisTeamIdx = dataMgr.data.GetTeamIndex(heroInOtherTeam.teamId);
                if (hisTeamIdx == dataMgr.data.curTeamIndex)
                {
                    return;
                }
                // The ChineseString entry is used as the template, with config text 697 as the
                // fallback. It is filled with the hero's name and the other team's 1-based number.
                // Yes moves the hero into the current team.
                string template = ChineseString.GetWithDefault("PeakEmbattleMoveHeroTip", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("697").Text);
                string tips = string.Format(template, currMovingHero.Name, hisTeamIdx + 1);
                UIMsgBox.Show(tips, (nType) =>
                {
                    if (nType == eMsgBoxType.MB_YES)
                    {
                        bool succ = dataMgr.MoveHeroIntoTeam(uuid, dataMgr.data.curTeamIndex);
                        if (succ)
                        {
                            dataMgr.UpdateCurSelHero(uuid);
                            dataMgr.FireData();
                        }
                    }
                }, UIMsgBox.SureStr, eMsgBoxType.MB_YESNO);
            });
        }

        /// <summary>
        /// 编队人员是否都上阵了
        /// </summary>
        /// <param name="tuple"></param>
        /// <returns></returns>
        private bool CheckTeamCntEnough(out FP.Tuple<int, int> tuple)
        {
            // The capacity is five, and one less than that is suggested per team. Remaining = all
            // hero items − 1 − heroes already in teams, and suggest = min(4, remaining). The first
            // team below suggest is reported as (team number, shortfall). Example: 12 items and 6
            // placed give remaining 5 and suggest 4, so a first team holding 2 gives (1, 2). With
            // remaining 0 the result is true, and tuple stays null.
            tuple = null;
            int teamHeroCapacity = 5;
            int allHeroCnt = NSGameData.GameData.Instance.getHeroItemList().Count;
            int totalHisTeamCnt = dataMgr.data.GetHeroCntInTeams();
            int remainHeroCnt = allHeroCnt - 1 - totalHisTeamCnt;
            if (remainHeroCnt == 0)
            {
                return true;
            }
            int suggestCnt = Mathf.Min(teamHeroCapacity - 1, remainHeroCnt);
            int teamIdx = 0;
            foreach (TeamInfo team in dataMgr.data.teams)
            {
                if (team.HeroCnt < suggestCnt)
                {
                    tuple = FP.Tuple.Create(teamIdx + 1, suggestCnt - team.HeroCnt);
                    return false;
                }
                ++teamIdx;
            }

            return true;
        }

        /// <summary>
        /// Clears the selected hero, switches the team index and pushes the data so the view
        /// redraws that team.
        /// </summary>
        private void TeamToggleHandler(int teamIdx)
        {
            dataMgr.data.curSelectHero = null;
            dataMgr.data.curTeamIndex = teamIdx;
            dataMgr.FireData();
        }


        /// <summary>
        /// Refreshes the magic attributes only while an EmbattleView is open and showing.
        /// </summary>
        private void UpdateMagicView(tagItemData magicData)
        {
            EmbattleView embattleView = GameFramework.UIManager.Instance.GetView(ViewID.EmbattleView) as EmbattleView;
            if (null != embattleView && embattleView.IsOnShowing == true)
            {
                embattleView.SetMagicAttribute(magicData);
            }
        }

        /// <summary>
        /// Stores the enemy side for EnterBattle to read.
        /// </summary>
        public static void SetData(string enemyUserId, List<TeamInfo> emenyTeamInfos)
        {
            EnemyUserId = enemyUserId;
            EnemyTeamInfo = emenyTeamInfos;
        }

        /// <summary>
        /// Gives PeakArenaBattleHeros the teams from the last confirm and the enemy teams from
        /// SetData, then starts the honour battle.
        /// </summary>
        public static void EnterBattle()
        {
            PeakArenaBattleHeros.Instance.ClearData();
            PeakArenaBattleHeros.Instance.SetBattleData(SelfTeamInfo, EnemyTeamInfo);
            PeakArenaDataMgr.PeakArenaLogic.EnterHonourBattle();
        }
    }
}
