/*
 * Keeps the client-side state of a best-of-three peak arena match and drives its screens and
 * server traffic. PeakArenaDataMgr owns one static PeakArenaData instance and an event stream that
 * views subscribe to. Code that changes the data calls FireData afterwards so open views redraw.
 * NetMsg_PeakArena wraps each arena request type, writes the returned fields into the shared data,
 * and handles server pushes for the same command. PeakArenaLogic connects view events to those
 * requests and walks the flow from the main view through enemy choice, lineup editing, each battle
 * and the result views, then back to the main city; each battle adds one result, and the result
 * count picks the next team.
 */
using System;
using System.Collections.Generic;
using Assets.Script.UICtrl.MainCity.CommonPve;
using battle;
using BattleServer;
using CONFIG_PeakArena;
using CONFIG_RedPoint;
using Embattle;
using FRP;
using GameFramework;
using InterLayer;
using MultiTasks;
using NSGameData;
using PeakArenaService;
using Privilege;
using UIEventSystem;
using UnityEngine;
using RealTimeCounter = MultiTasks.RealTimeCounter;

namespace PeakArena {
    /// <summary>
    /// Every member is static, so one data object and one stream are shared by all callers for the
    /// whole session. Init must run once before views rely on DataUpdator or on logout clearing the
    /// data.
    /// </summary>
    public sealed class PeakArenaDataMgr {
        /// <summary>
        /// Same value as PeakArenaData.TotalBattleCount: one team per battle of the match.
        /// </summary>
        public const int TeamCount = 3;

        /// <summary>
        /// The single data object. The field is assigned only here, and Clear empties its contents
        /// in place, so references held by views and BattleDataMgr stay valid.
        /// </summary>
        private static PeakArenaData data = new PeakArenaData();
        /// <summary>
        /// Every Fire or FireNonNull sends this same data instance, so subscribers see in-place
        /// changes rather than snapshots.
        /// </summary>
        private static EventStreamPower<IPeakArenaData> dataStream = EventStream<IPeakArenaData>.Create(1, null, null);
        /// <summary>
        /// Cancel action for the running cooldown counter, or null when none runs.
        /// PeakArenaData.Clear also releases it.
        /// </summary>
        private static Action cancelCdCountDown = null;

        public static PeakArenaData Data {
            get { return data; }
        }

        public static IEventStream<IPeakArenaData> DataUpdator {
            get { return dataStream; }
        }

        public static void Init() {
            ((IEventStreamSink<IPeakArenaData>) dataStream).Hold(data);
            string logoutEvent = Main.GameMainEvent.OnLogout.ToString();
            // Ties the arena state to the login session. The handler checks the event name again
            // before it clears the data.
            UIEventMgr.Register(logoutEvent, delegate(string arg1, object arg2) {
                if (arg1.Equals(Main.GameMainEvent.OnLogout.ToString())) {
                    Clear();
                }
            });
        }

        public static void Clear() {
            data.Clear();
        }

        public static void ClearBattleResult() {
            data.ClearBattleResult();
        }

        /// <summary>
        /// Callers change the data first and then call this. ProcessMainViewData and ReqEnemyInfo
        /// do not fire, so their callers must do it if views need to redraw.
        /// </summary>
        public static void FireData() {
            dataStream.FireNonNull<IPeakArenaData>(data);
        }

        /// <summary>
        /// Restarts the cooldown counter for a new server value. The old counter is released first,
        /// so two counters never lower CdTime at the same time. A value of zero or less is stored,
        /// but no counter starts.
        /// </summary>
        private static void UpdateCdTime(int countDown) {
            cancelCdCountDown = DelegateExtension.DoOnceNull(cancelCdCountDown);
            data.CdTime = countDown;
            if (countDown > 0) {
                RealTimeCounter.Subscribe(CountDownCD, 1000, out cancelCdCountDown);
            }
        }

        /// <summary>
        /// Called on each counter tick, which may not be on the UI thread. Example: starting from
        /// 3, ticks give 2, 1, 0, -1. At -1 the stop is handed to the UI thread, so CdTime ends
        /// below zero, not at zero.
        /// </summary>
        private static void CountDownCD() {
            data.CdTime -= 1;
            if (data.CdTime < 0) {
                UIThreadEventMgr.SignalUIThread(CheckCountDown);
            }
        }

        /// <summary>
        /// Checks again on the UI thread before releasing the counter, and leaves cancelCdCountDown
        /// null afterwards.
        /// </summary>
        private static void CheckCountDown() {
            if (data.CdTime < 0) {
                cancelCdCountDown = DelegateExtension.DoOnceNull(cancelCdCountDown);
            }
        }

        public static void updateBattleDataByResult(bool state) {
            // The list length is BattleCount, so each call also moves the battle index that later
            // calls use to pick a team.
            data.resultList.Add(state);
        }

        public static void updateBattleRemainTime(int remain) {
            data.battleRemainTime = remain;
        }

        /// <summary>
        /// BattleCount is the index of the battle about to be fought. Example: after one recorded
        /// result it is 1, so teams[1] is parsed. Returns null when there is no enemy, no team
        /// list, or too few teams.
        /// </summary>
        public static ArmyInfo GetCurEnemyTeam() {
            int battleIndex = data.BattleCount;
            if (data.curEnemy == null || data.curEnemy.teams == null || data.curEnemy.teams.Count <= battleIndex) {
                return null;
            }
            return ArmyInfo.fromJson(data.curEnemy.teams[battleIndex].armyInfo);
        }

        /// <summary>
        /// Clears the existing list in place and refills it, so code holding peakArenaInfo.teams
        /// sees the new entries. Each entry is built through TeamInfo.Create from the input team.
        /// </summary>
        public static void UpdateTeams(IEnumerable<TeamInfo> teams) {
            data.peakArenaInfo.teams.Clear();
            foreach (TeamInfo team in teams) {
                TeamInfo copy = TeamInfo.Create(team);
                data.peakArenaInfo.teams.Add(copy);
            }
        }

        /// <summary>
        /// Returns (model id of the team's magic, the team's magic level). It returns (0, 0) when
        /// the index is past the team count or the magic item is not found in GameData.
        /// </summary>
        public static FP.Tuple<int, int> GetMagicInfo(int idx) {
            if (data.peakArenaInfo != null && data.peakArenaInfo.teams != null && idx < data.peakArenaInfo.teams.Count) {
                TeamInfo team = data.peakArenaInfo.teams[idx];
                tagMagicData magic = GameData.Instance.GetMagicByItemID(team.magicId);
                if (magic != null) {
                    return FP.Tuple.Create<int, int>(magic.modelId, team.magicLevel);
                }
                return FP.Tuple.Create<int, int>(0, 0);
            }
            return FP.Tuple.Create<int, int>(0, 0);
        }

        /// <summary>
        /// The list starts with the player's main role (tagPlayerData used as a tagRoleData),
        /// followed by one lookup result per hero id in team order. Lookups are added without
        /// filtering, unlike ResultTeamInfo. An out-of-range index gives an empty list.
        /// </summary>
        public static List<tagRoleData> GetTeamUUID(int idx) {
            List<tagRoleData> result = new List<tagRoleData>();
            if (data.peakArenaInfo != null && data.peakArenaInfo.teams != null && idx < data.peakArenaInfo.teams.Count) {
                TeamInfo team = data.peakArenaInfo.teams[idx];
                result.Add(GameData.MainRole);
                foreach (string heroId in team.heroIds) {
                    tagRoleData role = GameData.Instance.GetRoleDataByUUID(heroId);
                    result.Add(role);
                }
            }
            return result;
        }

        /// <summary>
        /// Sends and receives every peak arena message on the PeakArena command. Request methods
        /// differ in which SendReq or SendMessage path they use, and that choice decides how
        /// failing results are handled.
        /// </summary>
        public class NetMsg_PeakArena {
	        /// <summary>
	        /// Time.time of the last accepted team-switch request, used to drop repeats within 0.1
	        /// seconds.
	        /// </summary>
	        private static float timeCache = 0;

            public static void init() {
                // Messages the server sends on this command without a matching request go to
                // OnMsgArenaData.
                MessageMonitor.AddMessageEvent((int) MsgDef.Command.PeakArena, OnMsgArenaData);
            }


            /// <summary>
            /// Shared request path. handleResp stores response data, successCallback runs only on
            /// ARENA_SUCCESS, and onFailed receives both result-type failures and transport errors.
            /// </summary>
            private static void SendReq(MsgArenaRequest msg, Action<MsgArenaResponse> handleResp = null, Action successCallback = null, Action<eArenaType, int, string> onFailed = null, bool inBackGround = false) {
                Action<int, int, MsgArenaResponse> onFinished = delegate(int cmdId, int seqId, MsgArenaResponse msgRecv) {
                    // handleResp runs before the result type is checked, so every handler also
                    // sees failing responses and must check them itself where that matters, as
                    // ReqFightStart and ReqSwitchTeamOrder do.
                    if (handleResp != null) {
                        handleResp(msgRecv);
                    }

                    if (msgRecv.arenaResultType == eArenaResultType.ARENA_SUCCESS) {
                        DelegateExtension.DoOnceNull(successCallback);
                    } else {
                        if (onFailed != null) {
                            // A failure reported by the result type reaches onFailed as code 403
                            // with an empty message. Transport errors pass the server's own code
                            // and text, which lets callers tell the two apart.
                            onFailed(msg.arenaType, 403, string.Empty);
                        }
                    }
                };

                // Transport failures skip handleResp and successCallback entirely. They are
                // reported to onFailed and logged.
                RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PeakArena, msg, onFinished, delegate(int ErrorCode, string ErrorMsg) {
                    if (onFailed != null) {
                        onFailed(msg.arenaType, ErrorCode, ErrorMsg);
                    }
                    GameDebug.LogError(new object[] {
                        "Fail---- ErrorMsg:" + ErrorMsg
                    });
                }, inBackGround);
            }

            public static void ResetCDTime(Action onSuccess = null, Action<eArenaType, int, string> onFailed = null) {
                MsgArenaRequest task = new MsgArenaRequest();
                task.arenaType = eArenaType.CLEAR_TIME;
                // Writes CdTime directly instead of calling UpdateCdTime, so no data counter
                // starts here. The main view restarts its display timer in its success callback.
                SendReq(task, delegate(MsgArenaResponse resp) {
                    if (resp.resetCostSpecified) {
                        PeakArenaDataMgr.Data.resetCost = resp.resetCost;
                    }
                    if (resp.cdTimeSpecified) {
                        PeakArenaDataMgr.Data.CdTime = resp.cdTime;
                    }
                    PeakArenaDataMgr.FireData();
                }, onSuccess, onFailed, false);
            }

            public static void ReqChangeEnemys(Action onSuccess = null, Action<eArenaType, int, string> onFailed = null) {
                MsgArenaRequest task = new MsgArenaRequest();
                task.arenaType = eArenaType.CHANGE_ENEMY;
                SendReq(task, delegate(MsgArenaResponse resp) {
                    if (resp != null) {
                        // Replaces the candidate list with the server's list; an empty list later
                        // makes ShowPeakChoiceEnemyView show a tip instead of the view.
                        PeakArenaDataMgr.Data.enemyList = resp.listInfo;
                        PeakArenaDataMgr.FireData();
                    }
                }, onSuccess, onFailed, false);
            }

            /// <summary>
            /// Copies only the fields the response marks as specified, so fields the response
            /// leaves out keep their earlier values. It does not fire the stream; OnMsgArenaData
            /// fires after calling it.
            /// </summary>
            private static void ProcessMainViewData(MsgArenaResponse resp) {
                if (resp == null) {
                    return;
                }

                if (resp.maxChallengeCountSpecified) {
                    PeakArenaDataMgr.Data.maxChallengeCnt = resp.maxChallengeCount;
                }
                if (resp.currentBuyCostSpecified) {
                    PeakArenaDataMgr.Data.currentBuyCost = resp.currentBuyCost;
                }
                if (resp.buyCountSpecified) {
                    PeakArenaDataMgr.Data.buyCount = resp.buyCount;
                }
                if (resp.challengeCountSpecified) {
                    PeakArenaDataMgr.Data.challengeCount = resp.challengeCount;
                }
                if (resp.gainCurrencyPerHourSpecified) {
                    PeakArenaDataMgr.Data.gainCurrencyPerHour = resp.gainCurrencyPerHour;
                }
                if (resp.cdTimeSpecified) {
                    // Goes through UpdateCdTime so the data counter restarts from the new value.
                    PeakArenaDataMgr.UpdateCdTime(resp.cdTime);
                }
                if (resp.resetCostSpecified) {
                    PeakArenaDataMgr.Data.resetCost = resp.resetCost;
                }

                if (resp.arenaData != null) {
                    foreach (var item in resp.arenaData.teams) {
                        // Each team gets CheckPosition before the whole ArenaData replaces
                        // peakArenaInfo, so views never see a team list that has skipped this
                        // step.
                        item.CheckPosition();
                    }

                    PeakArenaDataMgr.Data.peakArenaInfo = resp.arenaData;
                }
            }

            //主界面
            public static void SendMsgGetPeakArenaData(Action onSuccess = null, Action<eArenaType, int, string> onFailed = null) {
                var task = new MsgArenaRequest();
                task.arenaType = eArenaType.GET_DATA;
                // The stream holds the same instance, so the main view opened from onSuccess reads
                // the data ProcessMainViewData has just stored.
                SendReq(task, ProcessMainViewData, onSuccess, onFailed, false);
            }

            //巅峰对决战报
            public static void ReqBattleRecord() {
                var task = new MsgArenaRequest();
                task.arenaType = eArenaType.ARENA_RECORD;
                // The record view opens from handleResp, which SendReq runs for any response it
                // receives.
                SendReq(task, delegate(MsgArenaResponse resp) { UIPeakArenaRecord.Show(resp.listRecord); });
            }

            /// <summary>
            /// 请求自选对手
            /// </summary>
            /// <param name="userId"></param>
            /// <param name="onSuccess"></param>
            public static void ReqChallenge(string userId, Action onSuccess) {
                MsgArenaRequest task = new MsgArenaRequest();
                task.arenaType = eArenaType.CHALLENGE;
                task.userId = userId;
                // The enemy is stored and the stream fires before onSuccess runs. That order lets
                // ShowEmbattleView, the usual callback, read the enemy teams from curEnemy.
                SendReq(task, delegate(MsgArenaResponse resp) {
                    if (resp != null) {
                        PeakArenaDataMgr.Data.curEnemy = resp.arenaData;
                    }
                    PeakArenaDataMgr.FireData();
                }, onSuccess, null, false);
            }

            public static void ReqEnemyInfo(string userId, Action onSuccess) {
                MsgArenaRequest task = new MsgArenaRequest();
                task.arenaType = eArenaType.ENEMY_INFO;
                task.userId = userId;
                // Stores the enemy without firing. The caller's onSuccess opens the info view,
                // which reads the shared data.
                SendReq(task, delegate(MsgArenaResponse resp) {
                    if (resp != null) {
                        PeakArenaDataMgr.Data.curEnemy = resp.arenaData;
                    }
                }, onSuccess, null, false);
            }

            /// <summary>
            ///  调整队伍顺序
            /// </summary>
            public static void ReqSwitchTeamOrder(FP.Tuple<int, int> tuple, Action onSuccess) {
                // Drops calls that come within 0.1 seconds of the last accepted one, so rapid taps
                // do not send several reorders.
                if (Time.time - timeCache < 0.1f)
                {
                    return;
                }
                timeCache = Time.time;
                int teamCount = PeakArenaDataMgr.Data.peakArenaInfo.teams.Count;
                // Both indices must be inside the current team list; otherwise nothing is sent.
                // Equal indices are allowed and send the unchanged order.
                if (Math.Max(tuple.p1, tuple.p2) >= teamCount || tuple.p1 < 0 || tuple.p2 < 0) {
                    return;
                }
                List<int> teamIdList = new List<int>();
                for (int i = 0; i < teamCount; i++) {
                    teamIdList.Add(PeakArenaDataMgr.Data.peakArenaInfo.teams[i].teamId);
                }

                // Sends the full id order with the two slots swapped. Example: ids [11, 22, 33]
                // with tuple (0, 2) send [33, 22, 11].
                teamIdList[tuple.p1] = PeakArenaDataMgr.Data.peakArenaInfo.teams[tuple.p2].teamId;
                teamIdList[tuple.p2] = PeakArenaDataMgr.Data.peakArenaInfo.teams[tuple.p1].teamId;

                MsgArenaRequest task = new MsgArenaRequest();
                task.arenaType = eArenaType.REORDER_TEAM;
                task.reorder.AddRange(teamIdList);
                SendReq(task, delegate(MsgArenaResponse resp) {
                    // The local list is swapped only after the server accepts the order, so a
                    // rejected reorder leaves the shown order unchanged. onSuccess is then called
                    // and dropped.
                    if (resp.arenaResultType == eArenaResultType.ARENA_SUCCESS) {
                        TeamInfo tmp = PeakArenaDataMgr.Data.peakArenaInfo.teams[tuple.p1];
                        PeakArenaDataMgr.Data.peakArenaInfo.teams[tuple.p1] = PeakArenaDataMgr.Data.peakArenaInfo.teams[tuple.p2];
                        PeakArenaDataMgr.Data.peakArenaInfo.teams[tuple.p2] = tmp;
                        PeakArenaDataMgr.FireData();
                        onSuccess = DelegateExtension.DoOnceNull(onSuccess);
                    }
                });
            }

            /// <summary>
            /// Saves the edited lineups. A null input sends nothing and calls no callback.
            /// </summary>
            public static void ReqChangeEmbattle(IEnumerable<TeamInfo> teams, Action onSuccess = null) {
                if (teams == null) {
                    return;
                }

                var request = new MsgArenaRequest();
                request.arenaType = eArenaType.CHANGE_EMBATTLE;
                List<TeamInfo> teamInfos = new List<TeamInfo>();
                foreach (var teamId in teams) {
                    // Builds a new TeamInfo per team holding only the id, magic, magic level, hero
                    // ids and positions, so any other fields of the edited team are not sent.
                    TeamInfo sendTeam = new TeamInfo();

                    sendTeam.teamId = teamId.teamId;
                    sendTeam.magicId = teamId.magicId;
                    sendTeam.magicLevel = teamId.magicLevel;
                    sendTeam.heroIds.AddRange(teamId.HeroIds);
                    sendTeam.heroPositions.AddRange(teamId.heroPositions);
                    teamInfos.Add(sendTeam);
                }
                request.teams.AddRange(teamInfos);
                SendReq(request, delegate(MsgArenaResponse obj) {
                    // SendReq runs this for any response it receives, so the local teams are
                    // replaced before the result type is checked.
                    PeakArenaDataMgr.UpdateTeams(teams);
                }, delegate {
                    // Fires the stream only on success, then runs the caller's continuation, such
                    // as closing the embattle view or starting the fight.
                    PeakArenaDataMgr.dataStream.Fire(PeakArenaDataMgr.Data);
                    if (onSuccess != null) {
                        onSuccess();
                    }
                }, delegate(eArenaType type, int errCode, string errMsg) {
                    UIMsgBox box = UIMsgBox.Show(errMsg);
                    // The error box's right button calls ReqChangeEmbattle again with the same
                    // teams and continuation.
                    box.SetRightBtnClickedDelegate(delegate(GameObject a) { ReqChangeEmbattle(teams, onSuccess); });
                });
            }

            //战斗结束
            public static void SendPeakArenaFightFinish(bool win, Action onSuccess, Action onFail) {
                // Reports a finished match. Nothing is sent when no enemy is stored, and then
                // neither callback runs.
                if (PeakArenaDataMgr.Data.curEnemy == null) {
                    return;
                }
                var task = new MsgArenaRequest();
                task.arenaType = eArenaType.COMPLETE_FIGHT;
                task.userId = PeakArenaDataMgr.Data.curEnemy.userId;
                task.win = win;
                task.hurtRecord.Clear();
                // Hurt records come from PeakArenaBattleHeros, which BattleFinishHandler updates
                // before this report.
                task.hurtRecord.AddRange(PeakArenaBattleHeros.Instance.GetBattleHurtRecord());
                SendReq(task, delegate(MsgArenaResponse resp) {
                    if (resp != null) {
                        if (resp.placeUpSpecified) {
                            PeakArenaDataMgr.Data.lastPlaceUp = resp.placeUp;
                        } else {
                            // Set to 0 when the server omits it, so the result views never show a
                            // rank rise left over from an earlier match.
                            PeakArenaDataMgr.Data.lastPlaceUp = 0;
                        }
                        if (resp.placeSpecified) {
                            PeakArenaDataMgr.Data.Place = resp.place;
                        }
                        if (resp.cdTimeSpecified) {
                            PeakArenaDataMgr.Data.CdTime = resp.cdTime;
                        }
                        if (resp.challengeCountSpecified) {
                            PeakArenaDataMgr.Data.challengeCount = resp.challengeCount;
                        }
                    }
                }, onSuccess, delegate(eArenaType type, int effcode, string errmsg) {
                    if (onFail != null) {
                        onFail();
                    }
                }, false);
            }

            /// <summary>
            /// 继续挑战
            /// </summary>
            public static void ReqContinueBattle(Action onSuccess, Action onFail = null) {
                // Asks the server to allow the next battle against the stored enemy. Without a
                // stored enemy nothing is sent and no callback runs.
                if (PeakArenaDataMgr.Data.curEnemy == null) {
                    return;
                }
                var task = new MsgArenaRequest();
                task.arenaType = eArenaType.FIGHT_CONTINUE;
                task.userId = PeakArenaDataMgr.Data.curEnemy.userId;
                SendReq(task, null, onSuccess, delegate(eArenaType arg1, int arg2, string arg3) {
                    if (onFail != null) {
                        onFail();
                    }
                }, false);
            }


            /// <summary>
            /// 开始擂台赛战斗，成功后会进入战斗
            /// </summary>
            public static void ReqFightStart(Action onCopyReqSuccess) {
                MsgArenaRequest task = new MsgArenaRequest();
                task.arenaType = eArenaType.FIGHT_START;
                // curEnemy must not be null here. ReqArenaFightStart checks this before calling.
                task.userId = PeakArenaDataMgr.Data.curEnemy.userId;
                SendReq(task, delegate(MsgArenaResponse msgRecv) {
                    // Outside arena hours the copy request is skipped, so onCopyReqSuccess never
                    // runs and no battle starts.
                    if (msgRecv.arenaResultType == eArenaResultType.NOT_PEAK_ARENA_TIME) {
                        return;
                    }
                    if (msgRecv.challengeCountSpecified) {
                        PeakArenaDataMgr.Data.challengeCount = msgRecv.challengeCount;
                    }

                    // The battle can start only after the copy info request returns a non-null
                    // response. Until then the caller's continuation does not run.
                    NetMsg_Copy.ReqPeakCopyInfo(delegate(CopyService.MsgCopyResponse responseMsg) {
                        if (responseMsg != null && onCopyReqSuccess != null) {
                            onCopyReqSuccess();
                        }
                    });
                });
            }

            /// <summary>
            /// Updates the cost and buy count and fires the stream. Because buyCount is part of
            /// RemainCount, the view's remaining count goes up as well.
            /// </summary>
            public static void ReqBuyMoreTimes() {
                var msg = new MsgArenaRequest();
                msg.arenaType = eArenaType.BUY_CHALLENGE_COUNT;

                SendReq(msg,
                    delegate(MsgArenaResponse resp) {
                        if (resp.currentBuyCostSpecified) {
                            PeakArenaDataMgr.Data.currentBuyCost = resp.currentBuyCost;
                        }
                        if (resp.buyCountSpecified) {
                            PeakArenaDataMgr.Data.buyCount = resp.buyCount;
                        }
                        PeakArenaDataMgr.FireData();
                    });
            }
            /// <summary>
            /// Handles messages the server sends on its own initiative. Those outside arena hours
            /// are dropped before any field is touched.
            /// </summary>
            public static void OnMsgArenaData(int nMsgId, byte[] MsgData) {
                var Respond = ProtobufHelper.DeSerialize<MsgArenaResponse>(MsgData);

                if (Respond.arenaResultType == eArenaResultType.NOT_PEAK_ARENA_TIME) {
                    return;
                }

                // GET_DATA and CHANGE_ENEMY update the data and fire the stream. ENEMY_INFO stores
                // the enemy without firing. COMPLETE_FIGHT and any other type change nothing.
                switch (Respond.arenaType) {
                    case eArenaType.GET_DATA:
                        ProcessMainViewData(Respond);
                        //cd时间和重置
                        PeakArenaDataMgr.FireData();
                        break;
                    case eArenaType.CHANGE_ENEMY:
                        PeakArenaDataMgr.Data.enemyList = Respond.listInfo;
                        //选择界面数据
                        PeakArenaDataMgr.FireData();
                        break;
                    case eArenaType.ENEMY_INFO:
                        PeakArenaDataMgr.Data.curEnemy = Respond.arenaData;
                        break;
                    case eArenaType.COMPLETE_FIGHT:
                        break;
                }
            }


            //[C->S] 积分
            public static void SendRequestScoreData(Action<MsgArenaResponse> handleResp) {
                // The score reward and record requests below use SendMessage, so their handlers
                // run only on ARENA_SUCCESS.
                MsgArenaRequest messageRequest = new MsgArenaRequest();
                messageRequest.arenaType = eArenaType.GET_SCORE_REWARD_VIEW;

                SendMessage(messageRequest, handleResp);
            }

            //[C->S] 领取积分奖励
            public static void SendGetScoreReward(int scoreId, Action<MsgArenaResponse> handleResp) {
                MsgArenaRequest messageRequest = new MsgArenaRequest();
                messageRequest.arenaType = eArenaType.GET_SCORE_REWARD;
                // The unsigned cast means a negative id is sent as a large unsigned value.
                messageRequest.scoreRewardId = (uint) scoreId;

                SendMessage(messageRequest, handleResp);
            }

            //[C->S] 一键领取所有积分奖励
            public static void SendGetAllScoreReward(Action<MsgArenaResponse> handleResp) {
                MsgArenaRequest messageRequest = new MsgArenaRequest();
                messageRequest.arenaType = eArenaType.GET_ALL_SCORE_REWARD;

                SendMessage(messageRequest, handleResp);
            }

            //[C->S] 获取巅峰对决战报
            public static void SendGetBattlefield(Action<MsgArenaResponse> handleResp) {
                MsgArenaRequest messageRequest = new MsgArenaRequest();
                messageRequest.arenaType = eArenaType.GET_RECORD;

                SendMessage(messageRequest, handleResp);
            }

            //[C->S] 获取巅峰对决战报详情
            public static void SendGetBattlefieldDetail(uint recordId, Action<MsgArenaResponse> handleResp) {
                MsgArenaRequest messageRequest = new MsgArenaRequest();
                messageRequest.arenaType = eArenaType.GET_RECORD_DETAIL;
                messageRequest.recordId = recordId;

                SendMessage(messageRequest, handleResp);
            }

            //[C->S] 获取巅峰对决战报伤害详情
            public static void SendGetBattlefileHurt(uint recordId, int index, Action<MsgArenaResponse> handleResp) {
                MsgArenaRequest messageRequest = new MsgArenaRequest();
                messageRequest.arenaType = eArenaType.GET_HURT_DETAIL;
                messageRequest.recordId = recordId;
                messageRequest.hurtIndex = (uint) index;

                SendMessage(messageRequest, handleResp);
            }

            /// <summary>
            /// handleResp is called without a null check, so every caller must pass one.
            /// NOT_PEAK_ARENA_TIME shows config tip "113". Other failing results and transport
            /// errors only reach the error log.
            /// </summary>
            private static void SendMessage(MsgArenaRequest msg, Action<MsgArenaResponse> handleResp) {
                Action<int, int, MsgArenaResponse> onFinished = delegate(int cmdId, int seqId, MsgArenaResponse msgRecv) {
                    if (msgRecv.arenaResultType == eArenaResultType.ARENA_SUCCESS) {
                        handleResp(msgRecv);
                    }
                    else if (msgRecv.arenaResultType == eArenaResultType.NOT_PEAK_ARENA_TIME)
                    {
                        string tip = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("113").Text;
                        UIMsgTips.Show(tip);
                    }
                };

                RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PeakArena, msg, onFinished, delegate(int ErrorCode, string ErrorMsg) {
                    GameDebug.LogError(new object[] {
                        "Fail---- ErrorMsg:" + ErrorMsg
                    });
                });
            }
        }

        /// <summary>
        /// One object serves several view interfaces, and the view-data properties below return it
        /// through each narrower type. Fields written by NetMsg_PeakArena are public. Derived
        /// counts such as BattleCount and WinCount are recomputed from resultList on each read.
        /// </summary>
        public class PeakArenaData : IPeakBattleTopBarInfo, IPeakArenaData, IPeakEnemyInfoData, IPeakChoiceEnemyData, IPeakResultData, IMainViewData {
            /// <summary>
            /// Wins needed to take the match; getBattleState uses the same threshold of 2.
            /// </summary>
            public const int WinCondition = 2;
            /// <summary>
            /// Remaining battle time passed in by BattleFinishHandler for the result views.
            /// </summary>
            public int battleRemainTime;
            /// <summary>
            /// Backing field for curEnemy. Its setter must be used so place and hidden-team
            /// handling are applied.
            /// </summary>
            private ArenaData _currentEnemy;
            public int maxChallengeCnt;
            public int currentBuyCost;
            public int buyCount;
            public int gainCurrencyPerHour;
            public int challengeCount;
            /// <summary>
            /// Lowered by PeakArenaDataMgr's counter and overwritten by server responses.
            /// </summary>
            private int cdTime;
            public int resetCost;
            /// <summary>
            /// Rank rise from the last reported match; SendPeakArenaFightFinish resets it to 0 when
            /// absent.
            /// </summary>
            public int lastPlaceUp;
            /// <summary>
            /// One entry per finished battle of the current match, true for a win, in battle order.
            /// </summary>
            public List<bool> resultList = new List<bool>();
            public ArenaData peakArenaInfo = new ArenaData();
            public List<ArenaInfo> enemyList = new List<ArenaInfo>();

            public IRoleHeadInfo PlayerSelf {
                get {
                    tagPlayerData selfInfo = GameData.MainRole;
                    // A new head info is built on every read, with the player's current win count
                    // as the score.
                    return new PeakRoleHeadInfo(selfInfo.UserName, selfInfo.HeadImage, selfInfo.HeadFrame, WinCount);
                }
            }

            public IRoleHeadInfo PlayerEnemy {
                get {
                    if (curEnemy != null) {
                        // The enemy's score is its win count, the battles played minus the
                        // player's wins. Example: results [true, false] give the enemy 1. It is
                        // null when no enemy is stored.
                        return new PeakRoleHeadInfo(curEnemy.name, curEnemy.headImage, curEnemy.headFrame, BattleCount - WinCount);
                    }
                    return null;
                }
            }

            public int ShowBattleNum {
                // One-based number of the battle in progress: 1 before any result is recorded.
                get { return BattleCount + 1; }
            }

            public ArenaData curEnemy {
                get { return _currentEnemy; }
                set {
                    // A place of -1 is filled in from the candidate list entry with the same
                    // userId; the first match is used. Example: an enemy with place -1 listed at
                    // place 57 is stored with place 57.
                    if (value != null && value.place == -1 && enemyList != null) {
                        for (int i = 0; i < enemyList.Count; i++) {
                            if (enemyList[i].userId == value.userId) {
                                value.place = enemyList[i].place;
                                break;
                            }
                        }
                    }
                    _currentEnemy = value;
                    // Runs on every assignment, including null, so each stored enemy passes
                    // through FillHideByRule.
                    TeamInfoExt.FillHideByRule(_currentEnemy);
                }
            }

            /// <summary>
            /// The view-data properties below all return this same object.
            /// </summary>
            public IMainViewData MainViewData {
                get { return this; }
            }

            public IPeakChoiceEnemyData ChoiceEnemyViewData {
                get { return this; }
            }

            public IPeakEnemyInfoData PeakEnemyInfoData {
                get { return this; }
            }

            public IPeakResultData PeakResultData {
                get { return this; }
            }

            public int GainCurrencyPerHour {
                get { return gainCurrencyPerHour; }
            }

            public long GainScore {
                get { return RoleMgr.GetReward(eSpecialItemId.PeakArenaCoin); }
            }

            public int Place {
                get { return peakArenaInfo.place; }
                set { peakArenaInfo.place = value; }
            }

            public int CdTime {
                get { return cdTime; }
                set { cdTime = value; }
            }

            public int MaxPlace {
                get { return peakArenaInfo.maxPlace;}
            }

            public int RemainCount {
                // Example: 5 free challenges plus 2 bought, with 6 used, leaves 1.
                get { return maxChallengeCnt + buyCount - challengeCount; }
            }

            public int TotalCount {
                get { return maxChallengeCnt + buyCount; }
            }

            public int CurrentBuyCost {
                get { return currentBuyCost; }
            }

            public int BuyCount {
                get { return buyCount; }
            }

            public int ResetCost {
                get { return resetCost; }
            }

            public IEnumerable<TeamInfo> teams {
                get {
                    // Null when peakArenaInfo is null, unlike TeamCount, which returns 0.
                    if (peakArenaInfo == null) {
                        return null;
                    }
                    return peakArenaInfo.teams;
                }
            }

            public int TeamCount {
                get { 
                    if (peakArenaInfo == null || peakArenaInfo.teams == null) {
                        return 0;
                    }
                    return peakArenaInfo.teams.Count;
                }
            }

            /// <summary>
            /// Linear search for a team id. Returns its position in the current order, or -1 when
            /// the id or the team list is missing.
            /// </summary>
            public int GetTeamIdx(int teamID) {
                if (peakArenaInfo == null || peakArenaInfo.teams == null) {
                    return -1;
                }

                for (int i = 0; i < peakArenaInfo.teams.Count; ++i) {
                    TeamInfo teamData = peakArenaInfo.teams[i];
                    if (teamData.teamId == teamID) {
                        return i;
                    }
                }
                return -1;
            }

            public int PlaceUp {
                get { return lastPlaceUp; }
            }

            public ArenaInfo getEnemyByIndex(int i) {
                // Null when i is past the end of the candidate list.
                if (enemyList == null || enemyList.Count <= i) {
                    return null;
                }
                return enemyList[i];
            }

            public IEnumerable<ArenaInfo> Enemies {
                get { return enemyList; }
            }

            public ArenaData GetEnemy {
                get { return curEnemy; }
            }

            public int BattleCount {
                // Number of battles already played in this match, which is also the index of the
                // next battle's team.
                get { return resultList.Count; }
            }

            public int WinCount {
                get {
                    int count = 0;
                    for (int i = 0; i < resultList.Count; i++) {
                        if (resultList[i]) {
                            count++;
                        }
                    }
                    return count;
                }
            }

            public int TotalBattleCount {
                // Fixed match length of three battles, the upper bound used by getBattleState.
                get { return 3; }
            }

            /// <summary>
            /// Best of three, with win checked first. [true, false, true] gives WIN on the third
            /// battle. [false, true, false] has 1 win after 3 battles and gives LOSE. [false,
            /// false] gives LOSE after only two battles. Anything else is UNKNOW, meaning the match
            /// goes on.
            /// </summary>
            public BattleState getBattleState() {
                if (WinCount >= 2) {
                    return BattleState.WIN;
                }
                if (BattleCount >= TotalBattleCount) {
                    return BattleState.LOSE;
                }

                if (BattleCount - WinCount >= 2) {
                    return BattleState.LOSE;
                }

                return BattleState.UNKNOW;
            }

            public IEnumerable<tagRoleData> ResultTeamInfo(out int length) {
                length = 0;
                // Returns null when fewer teams are stored than battles played.
                if (peakArenaInfo == null || peakArenaInfo.teams == null || peakArenaInfo.teams.Count < BattleCount) {
                    return null;
                }
                List<tagRoleData> result = new List<tagRoleData>();
                // Takes the team used in the battle just played, at index BattleCount - 1, and
                // skips heroes missing from GameData. Example: after two results it lists
                // teams[1]. With no results it returns an empty list.
                if (BattleCount > 0 && BattleCount <= peakArenaInfo.teams.Count) {
                    foreach (var s in peakArenaInfo.teams[BattleCount - 1].heroIds) {
                        var data = GameData.Instance.GetHeroByUUId(s);
                        if (data != null) {
                            result.Add(data);
                        }
                    }
                }
                return result;
            }

            public bool IsFinal {
                get { return getBattleState() != BattleState.UNKNOW; }
            }

            public bool GetSingleResult {
                // False when nothing has been played; otherwise the outcome of the latest battle.
                get { return BattleCount > 0 && resultList[BattleCount - 1]; }
            }

            public int remainTime {
                get { return battleRemainTime; }
            }

            public IEnumerable<bool> GetResult {
                get { return resultList; }
            }

            /// <summary>
            /// Stops the cooldown counter, replaces peakArenaInfo, clears the enemy through its
            /// setter, and empties both lists. Scalar fields such as cdTime, costs and counts keep
            /// their values until the next response overwrites them.
            /// </summary>
            public void Clear() {
                PeakArenaDataMgr.cancelCdCountDown = DelegateExtension.DoOnceNull(PeakArenaDataMgr.cancelCdCountDown);
                peakArenaInfo = new ArenaData();
                curEnemy = null;
                enemyList.Clear();
                resultList.Clear();
            }

            public void ClearBattleResult() {
                // Clears only the match results, leaving the lineup and the enemy in place.
                resultList.Clear();
            }
        }

        /// <summary>
        /// Static control flow for the arena screens. Subscriptions are kept in cancel actions,
        /// which are released to drop every handler registered at that point.
        /// </summary>
        public class PeakArenaLogic {
            /// <summary>
            /// Tick interval passed to TimingEventGenerator.Schedule for the cooldown display.
            /// </summary>
            private const int countDownDuration = 1;

            static PeakArenaLogic() {
            }

            //after click peakarena button 
            public static void ShowPeakArenaView() {
                // A Lua handler, when present for this name, replaces the C# flow completely.
                if (CSharpFunctionToLua.Check("PeakArenaLogic", "ShowPeakArenaView")) {
                    CSharpFunctionToLua.CallLuaFunction("PeakArenaLogic", "ShowPeakArenaView");
                    return;
                }
                // Stops when the feature's open-level check fails; the true argument is passed
                // along to it.
                if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.PEAK_ARENA, true)) {
                    return;
                }

                // A main role with no career gets message box text from config "699" and no
                // request is sent.
                if (GameData.MainRole.Career == eCareerType.None) {
                    UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("699").Text);
                    return;
                }

                // The main view opens only after the data request succeeds.
                NetMsg_PeakArena.SendMsgGetPeakArenaData(//getInfo
                    delegate {
                        PeakArenaView.Show(PeakArenaDataMgr.DataUpdator, InitPeakArenaView, false);
                    });
            }

            public static void ShowReverInfo() {
                // Releases every main-view subscription held in cancel.
                cancel = DelegateExtension.DoOnceNull(cancel);
            }

            /// <summary>
            /// Cancel action for the cooldown display timer. It is null when no timer runs, which
            /// ISCDTimeCounting relies on.
            /// </summary>
            private static Action timeCancel;
            /// <summary>
            /// Cancel action that collects all main-view subscriptions added in InitPeakArenaView.
            /// </summary>
            private static Action cancel;

            /// <summary>
            /// Subscribes the main view's events and starts the cooldown timer and red point
            /// listener. Every subscription is added to the static cancel so one release removes
            /// them all.
            /// </summary>
            private static void InitPeakArenaView(IPeakArenaView view) {
                if (view == null) {
                    return;
                }

                // Closing the view releases all handlers. When the second argument is false it
                // also stops the display timer and clears the session data.
                cancel += view.OnClose.Subscribe((o, b) => {
                    cancel = DelegateExtension.DoOnceNull(cancel);
                    if (b == false) {
                        timeCancel = DelegateExtension.DoOnceNull(timeCancel);
                        PeakArenaDataMgr.Clear();
                    }
                });

                cancel += view.OnadjustBtnClick.NoCloseSubscribe((obj) => {
                    ShowEmbattleView();
                });

                cancel += view.OnfuncBtnClick.NoCloseSubscribe(arg1 => {
                	const string tipsKey = "700";
                    // The CD time and remaining count together choose between challenging,
                    // resetting the cooldown and buying more attempts.
                    PeakArenaOperateState op = PeakArenaHelper.GetOperateState(PeakArenaDataMgr.Data.CdTime, PeakArenaDataMgr.Data.RemainCount);
                    switch (op) {
                        case PeakArenaOperateState.Challenge: {
                            // Checks the remaining count again; with none left, config tip "700"
                            // is shown and the enemy choice is not opened.
                            if (PeakArenaDataMgr.Data.RemainCount <= 0) {
                                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(tipsKey).Text);
                                return;
                            }
                            ShowPeakChoiceEnemyView();
                        }
                            break;
                        case PeakArenaOperateState.ResetCD: {
                            // The reset goes ahead only if the privilege check passes.
                            bool checkPriv = PrivilegeDataMgr.CheckIsEnable(PeakArenaPrivilegeNames.ResetArenaCountDown, true);
                            if (checkPriv) {
                                int cost = PeakArenaDataMgr.Data.MainViewData.ResetCost;
                                // The confirm box appears when the cost is zero or less, or when
                                // checkEnoughByType returns false for the cost.
                                bool haveEnouth = cost <= 0 || !GameUtil.checkEnoughByType(eSpecialItemId.Gold, cost);
                                if (haveEnouth) {
                                    UIMsgBox gmmsg_box = UIMsgBox.Show(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("701").Text, cost), null, eMsgBoxType.MB_YESNO);
                                    gmmsg_box.SetRightBtnClickedDelegate( (btn) => {
                                        // After the reset succeeds the display timer restarts from
                                        // the new CdTime; it does not restart when that value is
                                        // zero or less.
                                        NetMsg_PeakArena.ResetCDTime(() => {UpdateTimingEventGenerator(view.UpdateCDTime);});
                                    });
                                }
                            }
                        }
                            break;
                        case PeakArenaOperateState.BuyMoreTimes: {
                            int max;
                            // Checks the privilege count against the current buy count before any
                            // cost check.
                            bool checkPriv = PrivilegeDataMgr.CheckCnt(PeakArenaPrivilegeNames.BuyArenaCount, PeakArenaDataMgr.Data.buyCount, out max, true);
                            if (checkPriv) {
                                bool isGoldEnough = !GameUtil.checkEnoughByType(eSpecialItemId.Gold, PeakArenaDataMgr.Data.currentBuyCost);
                                if (isGoldEnough) {
                                    int cost = PeakArenaDataMgr.Data.currentBuyCost;
                                    // A positive cost asks for confirmation with text from the
                                    // string table, falling back to config "702". A cost of zero
                                    // or less buys straight away.
                                    if (cost > 0) {
                                    	const string constTips = "702";
                                        string tipsWithDefault = CONFIG_chineseString.ChineseString.GetWithDefault("PEAK_ARENA_BUY_CHALLENGE_TIP", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg(constTips).Text);
                                        string msg = string.Format(tipsWithDefault, cost);
                                        UIMsgBox.Show(msg, (nType) => {
                                            if (nType == eMsgBoxType.MB_YES) {
                                                NetMsg_PeakArena.ReqBuyMoreTimes();
                                            }
                                        }, UIMsgBox.SureStr, eMsgBoxType.MB_YESNO);
                                    } else {
                                        NetMsg_PeakArena.ReqBuyMoreTimes();
                                    }
                                }
                            }
                        }
                            break;
                    }
                });

                (view as PeakArenaView).SetSwitchBtnEvent(() => {
                    view.ShowTeamSwitchBtn();
                });

                cancel += view.OnrankBtnClick.NoCloseSubscribe(arg1 => {
                });

                cancel += view.OnstoreBtnClick.NoCloseSubscribe(arg1 => {
                    StoreMgr.instance.ShowStoreView(eStoreType.PeakStore, true);
                });

                cancel += view.OnrecordBtnClick.NoCloseSubscribe(arg1 => {
                    NetMsg_PeakArena.ReqBattleRecord();
                });

                cancel += view.OnruleBtnClick.NoCloseSubscribe(arg1 => {
                    PeakArenaData data = PeakArenaDataMgr.Data;
                    string desp = ArenaCfgHelper.Instance.GetPeakArenaInfoConfig().describe;
                    List<string[]> awards = ArenaCfgHelper.Instance.GetArenaPrizePrizes(data.Place);
                    List<ArenaRuleCfg> rules = ArenaCfgHelper.Instance.GetPeakArenaRuleCfgList();
                    // Shows the rules with the current and best place and the configured
                    // description.
                    UIArenaRules.ShowByRuleInfo(data.Place, data.MaxPlace, desp, rules);
                });

                cancel += view.OnTeamSwitchEvt.NoCloseSubscribe(arg1 => {
                    // A null index pair is ignored. Otherwise the swap request tells the view on
                    // success.
                    if (arg1 == null) {
                        return;
                    }
                    NetMsg_PeakArena.ReqSwitchTeamOrder(arg1, view.SignalTeamSwitchSuccess);
                });

                cancel += view.BattleResultTipEvt.NoCloseSubscribe(obj => {
                    // Clears the results and fires the stream so the view stops showing the last
                    // match's result.
                    PeakArenaDataMgr.Data.resultList.Clear();
                    PeakArenaDataMgr.FireData();
                });

                // Starts the display timer, which does nothing while CdTime is zero or less, and
                // hooks the red point.
                UpdateTimingEventGenerator(view.UpdateCDTime);
                AddRedPointListener(view);
            }

            private static void AddRedPointListener(IPeakArenaView view) {
                // Only nodes of the score reward type change the view's red point, using the
                // node's "default" state.
                RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.PEAK_ARENA_SCORE_REWARD, view,
                    node => {
                        var type = node.GetNodeType();
                        if(type == RedPointMap.RedPointType.PEAK_ARENA_SCORE_REWARD) {
                            (view as PeakArenaView).SetRedPointState(node.IsShow("default"));
                        }                        
                });
            }

            /// <summary>
            /// Releases any earlier display timer first so only one calls the view. If CdTime is
            /// zero or less, timeCancel stays null.
            /// </summary>
            private static void UpdateTimingEventGenerator(Action<int> timeCallback) {
                timeCancel = DelegateExtension.DoOnceNull(timeCancel);
                if (PeakArenaDataMgr.Data.CdTime <= 0) {
                    return;
                }

                // The timer only reads CdTime; the data counter started in UpdateCdTime lowers it.
                // Each tick runs on the UI thread and passes the current value to the view.
                timeCancel = TimingEventGenerator.Schedule(PeakArenaDataMgr.Data.CdTime, countDownDuration, ctl => {
                    UIThreadEventMgr.CheckRunInUIThread(() => {
                        if (timeCallback != null) {
                            PeakArenaOperateState op = PeakArenaHelper.GetOperateState(PeakArenaDataMgr.Data.CdTime, PeakArenaDataMgr.Data.RemainCount);
                            timeCallback(PeakArenaDataMgr.Data.CdTime);
                        }
                        // When the cooldown runs out the stream fires, so the view recomputes
                        // which action its function button offers.
                        if (PeakArenaDataMgr.Data.CdTime <= 0) {
                            PeakArenaDataMgr.FireData();
                        }
                    });
                }, true);
            }

            public static bool ISCDTimeCounting() {
                // True while a display timer is scheduled, because timeCancel is cleared whenever
                // the timer is released.
                return timeCancel != null;
            }

            public static EmbattleLogic embattleLogic;
            private static Action embattleCancel;

            /// <summary>
            /// Opens lineup editing with the player's teams and, if one is stored, the enemy's
            /// teams. Earlier embattle subscriptions are released only after the new view is shown.
            /// </summary>
            public static void ShowEmbattleView() {
                PeakArenaData peakArenaData = PeakArenaDataMgr.Data;
                System.Collections.Generic.IEnumerable<TeamInfo> enemyInfos = peakArenaData.curEnemy == null ? null : peakArenaData.curEnemy.teams;
                embattleLogic = EmbattleLogic.Create(peakArenaData.peakArenaInfo.teams, enemyInfos, CopyTypeEnum.PeakArena);
                EmbattleEvent evt = embattleLogic.ShowEmbattleView();
                embattleCancel = DelegateExtension.DoOnceNull(embattleCancel);

                // Challenge saves the lineup first, then releases the subscriptions and starts the
                // fight. The embattle view closes once the fight is about to begin, or at once if
                // the arena is closed.
                embattleCancel += evt.OnChallengeBtnClick.NoCloseSubscribe(teams => {
                    NetMsg_PeakArena.ReqChangeEmbattle(teams, () => {
                        embattleCancel = DelegateExtension.DoOnceNull(embattleCancel);
                        ReqArenaFightStart(FRP.BaseView<UIEmbattle, IUIEmbattle, IEmbattleData>.Close);
                    });
                });

                // Confirm saves the lineup, then closes the view and releases the subscriptions,
                // without starting a fight.
                embattleCancel += evt.OnConfirmBtnClick.NoCloseSubscribe(teams => {
                    NetMsg_PeakArena.ReqChangeEmbattle(teams, () => {
                        FRP.BaseView<UIEmbattle, IUIEmbattle, IEmbattleData>.Close();
                        embattleCancel = DelegateExtension.DoOnceNull(embattleCancel);
                    });
                });

                // On close, edited teams are compared with the stored ones by position. Example:
                // three edited teams against three stored, with the second differing, counts as
                // changed. Extra edited teams also count, but fewer edited teams do not.
                embattleCancel += evt.OnCloseBtnClick.NoCloseSubscribe(editedTeams => {
                    var tams = editedTeams as System.Collections.Generic.IEnumerable<TeamInfo>;
                    if (tams != null) {
                        List<TeamInfo> srcTeams = PeakArenaDataMgr.Data.peakArenaInfo.teams;
                        int index = 0;
                        bool changed = false;
                        foreach (TeamInfo team in tams) {
                            if (index >= srcTeams.Count || !TeamInfo.Compare(team, srcTeams[index])) {
                                changed = true;
                                break;
                            }
                            ++index;
                        }

                        if (changed) {
                            string tips = CONFIG_chineseString.ChineseString.GetWithDefault("PEAK_TEAM_NOT_CHANGE", string.Empty);
                            // The tip appears only when its string table entry is not empty.
                            if (!string.IsNullOrEmpty(tips)) {
                                UIMsgTips.Show(tips);
                            }
                        }
                    }

                    // Leaving the editor always drops the chosen enemy, so the next challenge must
                    // choose one again.
                    PeakArenaDataMgr.Data.curEnemy = null;
                    PeakArenaDataMgr.FireData();
                    embattleCancel = DelegateExtension.DoOnceNull(embattleCancel);
                });
            }

            private static void ClearEmbattleData() {
                // Drops the stored logic and releases the embattle subscriptions.
                embattleLogic = null;
                embattleCancel = DelegateExtension.DoOnceNull(embattleCancel);
            }

            //request start
            private static void EnterBattle() {
                // Gives BattleDataMgr the shared data for the battle view, then requests the arena
                // copy against the stored enemy, which must not be null.
                BattleDataMgr.Instance.SetBattleItem(null);
                BattleDataMgr.Instance.SetPeakArenaBattleViewData(PeakArenaDataMgr.Data);
                CopyCfg copyInfo = CopyCfgHelper.Instance.GetCopyCfg(CopyCfgHelper.PEAK_ARENA);
                BattleServerPara battleServerPara = new BattleServerPara();
                battleServerPara.copyId = CopyCfgHelper.PEAK_ARENA;
                battleServerPara.enemyUserId = PeakArenaDataMgr.data.curEnemy.userId;
                // Both position keys are the index of the battle about to be played, for example
                // "0" for the first and "1" after one result.
                battleServerPara.posTypeKey = PeakArenaDataMgr.Data.BattleCount.ToString();
                battleServerPara.posTypeKeyOfEnemy = PeakArenaDataMgr.Data.BattleCount.ToString();
                BattleDataMgr.Instance.RequestEnterBattle(copyInfo, GameSceneType.MainCity, battleServerPara);
            }

            //request honour start
            public static void EnterHonourBattle()
            {
                // Same setup as EnterBattle, but uses copy 195005 and takes the enemy id from
                // HonourEmBattleLogic instead of curEnemy.
                BattleDataMgr.Instance.SetBattleItem(null);
                BattleDataMgr.Instance.SetPeakArenaBattleViewData(PeakArenaDataMgr.Data);
                CopyCfg copyInfo = CopyCfgHelper.Instance.GetCopyCfg(195005);
                BattleServerPara battleServerPara = new BattleServerPara();
                battleServerPara.copyId = 195005;
                battleServerPara.enemyUserId = Assets.Script.UICtrl.MainCity.CommonPve.HonourEmBattleLogic.EnemyUserId;
                battleServerPara.posTypeKey = PeakArenaDataMgr.Data.BattleCount.ToString();
                battleServerPara.posTypeKeyOfEnemy = PeakArenaDataMgr.Data.BattleCount.ToString();
                BattleDataMgr.Instance.RequestEnterBattle(copyInfo, GameSceneType.MainCity, battleServerPara);
            }

            //pk start 
            public static void ReqArenaFightStart(Action onBeforeStartBattle) {
                // Without a stored enemy it only logs; onBeforeStartBattle is not run, so the
                // embattle view stays open.
                if (PeakArenaDataMgr.Data.curEnemy == null) {
                    GameDebug.LogError(new object[] {
                        "has not enemy"
                    });
                    return;
                }
                // In the closed period the close tip is shown and onBeforeStartBattle runs without
                // a request.
                if(PeakArenaCloseCfg.isCloseTime())
                {
                    UIMsgTips.Show(CONFIG_PeakArena.PeakArenaCloseCfg.CloseTip);
                    onBeforeStartBattle = DelegateExtension.DoOnceNull(onBeforeStartBattle);
                    return;
                }
                NetMsg_PeakArena.ReqFightStart(delegate {
                    // The embattle view closes and the battle is requested only after the server
                    // accepts the start and the copy info arrives.
                    onBeforeStartBattle = DelegateExtension.DoOnceNull(onBeforeStartBattle);

                    EnterBattle();

                    // Battle hero data is reset and refilled from both lineups for the new match.
                    PeakArenaBattleHeros.Instance.ClearData();
                    PeakArenaBattleHeros.Instance.SetBattleData(PeakArenaDataMgr.Data.peakArenaInfo, PeakArenaDataMgr.Data.curEnemy);
                });
            }


            //get result then redirect to page battle finishx
            public static void BattleFinishHandler(bool isWin, int remainTime) {
                // A Lua handler, when present, takes over result handling completely.
                if (CSharpFunctionToLua.Check("PeakArenaLogic", "BattleFinishHandler")) {
                    CSharpFunctionToLua.CallLuaFunction("PeakArenaLogic", "BattleFinishHandler",isWin,remainTime);
                    return;
                }
                // Hurt data is saved and the result appended before the state check, so
                // getBattleState includes this battle.
                PeakArenaBattleHeros.Instance.SetPeakArenaBattleHurt();
                PeakArenaDataMgr.updateBattleDataByResult(isWin);
                PeakArenaDataMgr.updateBattleRemainTime(remainTime);

                BattleState state = PeakArenaDataMgr.Data.getBattleState();

                // Shows the view for this single battle, which can differ from the match outcome.
                Action func = delegate {
                    if (isWin) {
                        ShowWinView();
                    } else {
                        ShowLoseView();
                    }
                };

                // Only a finished match is reported to the server. A match still in progress shows
                // its result view at once, and BattleFinish later asks to continue.
                if (state != BattleState.UNKNOW) {
                    if (battle.BattleInfo.Instance.LevelType == (int) CopyType.COPY_TYPE_HONOURPEAK_ARENA) {
                        //send msg to server
                        Assets.Script.Common.HonourMsgUtils.currHonourScore = NSGameData.GameData.GetUserGameDataByDataHolder().HonourScore;
                        // Honour matches record the current honour score, then report through the
                        // honour command. The enemy is cleared after the reply whether it succeeds
                        // or fails.
                        HonourMsg.HonourInfoReq req = new HonourMsg.HonourInfoReq();
                        req.requestType = HonourMsg.eHonourRequestType.HonourPeakFightFinish;
                        req.win = isWin;
                        RequestSender.SendMessage<HonourMsg.HonourInfoReq, HonourMsg.HonourInfoResp>(
                            MsgDef.Command.HonourInfo, req,
                            delegate(int cmdId, int seqId, HonourMsg.HonourInfoResp msgRecv) {
                                func();
                                PeakArenaDataMgr.Data.curEnemy = null;
                            }, delegate(int a, string b) {
                                PeakArenaDataMgr.Data.curEnemy = null;
                                MainCityOpenWindow.BackMainSceen();
                            });
                    } else {
                        // On success the result view opens before the enemy is cleared. On failure
                        // the enemy is cleared and the player returns to the main city without a
                        // result view.
                        NetMsg_PeakArena.SendPeakArenaFightFinish(isWin, delegate {
                            func();
                            PeakArenaDataMgr.Data.curEnemy = null;
                        }, delegate {
                            PeakArenaDataMgr.Data.curEnemy = null;
                            MainCityOpenWindow.BackMainSceen();
                        });
                    }
                } else {
                    func();
                }
            }

            /// <summary>
            /// 选择挑战
            /// </summary>
            public static void ShowPeakChoiceEnemyView() {
                // A Lua handler, when present, takes over opening the enemy choice view.
                if (CSharpFunctionToLua.Check("PeakArenaLogic", "ShowPeakChoiceEnemyView")) {
                    CSharpFunctionToLua.CallLuaFunction("PeakArenaLogic", "ShowPeakChoiceEnemyView");
                    return;
                }
                // The candidate list is refreshed first. An empty or missing list shows a tip
                // instead of the view.
                NetMsg_PeakArena.ReqChangeEnemys(delegate {
                    List<ArenaInfo> enemyList = PeakArenaDataMgr.Data.enemyList;
                    if (enemyList.IsNullOrEmpty()) {
                        UIMsgTips.Show(CONFIG_chineseString.ChineseString.GetWithDefault("PEAK_NO_ENEMY", string.Empty));
                    } else {
                        PeakChoiceEnemyView.Show(PeakArenaDataMgr.DataUpdator, InitPeakChoiceEnemyView, false);
                    }
                });
            }

            /// <summary>
            /// A Lua handler, when present, takes over wiring this view.
            /// </summary>
            public static void InitPeakChoiceEnemyView(IPeakChoiceEnemyView view) {
                if (CSharpFunctionToLua.Check("PeakArenaLogic", "InitPeakChoiceEnemyView")) {
                    CSharpFunctionToLua.CallLuaFunction("PeakArenaLogic", "InitPeakChoiceEnemyView", view);
                    return;
                }
                if (view == null) {
                    return;
                }
                // Local cancel collects this view's handlers, and hiding the view releases them
                // all.
                Action cancel = null;
                cancel += view.HideEvent.Subscribe((arg1, arg2) => {
                    cancel = DelegateExtension.DoOnceNull(cancel);
                });

                // Refreshes candidates unless the event comes from closing; the stream update
                // redraws the view.
                cancel += view.OnChangeBtnClick.Subscribe((arg1, isClose) => {
                    if (isClose) {
                        return;
                    }
                    NetMsg_PeakArena.ReqChangeEnemys();
                });

                // Loads the clicked enemy's details into curEnemy, then opens the info view.
                cancel += view.OnEnemyItemClick.NoCloseSubscribe(info => {
                    string userId = info.userId;
                    NetMsg_PeakArena.ReqEnemyInfo(userId, delegate() {
                        PeakEnemyInfoView.Show(PeakArenaDataMgr.DataUpdator, InitPeakEnemyView, false);
                    });
                });

                cancel += view.ChallengeEnemyEvt.NoCloseSubscribe(info => {
                    // Choosing an enemy to challenge stores it as curEnemy and then opens lineup
                    // editing.
                    NetMsg_PeakArena.ReqChallenge(info.userId, ShowEmbattleView); // 第二步
                });
            }

            private static void InitPeakEnemyView(IPeakEnemyInfoView view) {
                if (view == null) {
                    return;
                }
                Action cancel = null;
                // Handlers are released only when the hide event is not a close.
                cancel += view.HideEvent.Subscribe((arg1, isClose) => {
                    if (!isClose) {
                        cancel = DelegateExtension.DoOnceNull(cancel);
                    }
                });
            }

            private static void ShowWinView() {
                // Opens the win view bound to the shared stream.
                UIPeakResultWin.Show(PeakArenaDataMgr.DataUpdator, InitWinviewReactive, false);
            }

            private static void InitWinviewReactive(IUIPeakResultWin view) {
                if (view == null) {
                    return;
                }
                Action cancel = null;
                // A close with a false second argument goes on to BattleFinish; a true one only
                // releases the handlers.
                cancel += view.OnClose.Subscribe((arg1, arg2) => {
                    cancel = DelegateExtension.DoOnceNull(cancel);
                    if (arg2) {
                        return;
                    }
                    BattleFinish();
                });

                cancel += view.OndetailBtnClick.NoCloseSubscribe(obj => {
                });

                cancel += view.OnnextBtnClick.NoCloseSubscribe(a => {
                    // Handlers are released before Close, so the OnClose handler cannot run
                    // BattleFinish a second time.
                    cancel = DelegateExtension.DoOnceNull(cancel);
                    FRP.BaseView<UIPeakResultWin, IUIPeakResultWin, IPeakArenaData>.Close();
                    BattleFinish();
                });
            }

            private static void ShowLoseView() {
                // Opens the loss view bound to the shared stream.
                PeakResultLose.Show(PeakArenaDataMgr.DataUpdator, InitLoseViewReactive, false);
            }

            private static void InitLoseViewReactive(IPeakResultLose view) {
                if (view == null) {
                    return;
                }
                Action cancel = null;
                // Same close handling as the win view: BattleFinish only when the second argument
                // is false.
                cancel += view.OnClose.Subscribe((arg1, arg2) => {
                    cancel = DelegateExtension.DoOnceNull(cancel);
                    if (arg2) {
                        return;
                    }
                    BattleFinish();
                });
                cancel += view.OndetailBtnClick.NoCloseSubscribe(obj => {
                });
                cancel += view.OnnextBtnClick.NoCloseSubscribe(a => {
                    cancel = DelegateExtension.DoOnceNull(cancel);
                    FRP.BaseView<PeakResultLose, IPeakResultLose, IPeakArenaData>.Close();
                    BattleFinish();
                });

                // The upgrade buttons each show the upgrade tip through func.
                cancel += view.OnequipBtnClick.NoCloseSubscribe(a => {
                    func(RoleListLogic.Show);
                });

                cancel += view.OnmagicBtnClick.NoCloseSubscribe(a => {
                    func(MagicMainLogic.Show);
                });

                cancel += view.OnskillBtnClick.NoCloseSubscribe(a => {
                    func(RoleListLogic.Show);
                });

                cancel += view.OnstarBtnClick.NoCloseSubscribe(a => {
                    func(RoleListLogic.Show);
                });
            }

            private static void BattleFinish() {
                //judge go to next battle or dialog show
                if (!PeakArenaDataMgr.Data.IsFinal) {
                    // An unfinished honour match raises BattleEnd and goes straight into the next
                    // honour battle.
                    if (battle.BattleInfo.Instance.LevelType == (int) CopyType.COPY_TYPE_HONOURPEAK_ARENA) {
                        UIEventSystem.UIEventMgr.Raise(BattleEnums.eBattleStatus.BattleEnd.ToString());
                        HonourEmBattleLogic.EnterBattle();
                    } else {
                        // An unfinished arena match waits for the server to allow continuing.
                        // EnterBattle then uses the advanced BattleCount, so the next team and
                        // position key are used.
                        NetMsg_PeakArena.ReqContinueBattle(delegate {
                            UIEventSystem.UIEventMgr.Raise(BattleEnums.eBattleStatus.BattleEnd.ToString());
                            EnterBattle();
                        }, null);
                    }
                } else {
                    // A finished match returns to the main city.
                    MainCityOpenWindow.BackMainSceen();
                }
            }

            private static void func(Action callback) {
                // Shows the upgrade tip from the string table, falling back to config "703".
                string tip = CONFIG_chineseString.ChineseString.GetWithDefault("PEAK_LOSE_UPGRADE_TIP", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("703").Text);
                UIMsgTips.Show(tip);
            }
        }
    }
}
