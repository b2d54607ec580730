/*
 * Keeps the client state for Taoist magic upgrades and drives the upgrade screen. TaoistData holds
 * one dictionary of TaoistInfo per config page, the current page and entry, the server seed and
 * the coin count shown. TaoistLogic raises levels locally on click or press, using a random
 * generator seeded from the server. It counts each level-up in upgradeSeq and shows coins minus
 * the costs so far. CancelandUpdateTaoist later sends that count in one NetMsg_Taoist request and
 * then resets the temporary state. Views follow changes through taoistDataUpdator, and each change
 * is pushed with FireData.
 */
using System;
using System.Collections.Generic;
using CONFIG_TaoistMagic;
using CONFIG_chineseString;
using DataSyn;
using FP;
using FRP;
using static Main;
using MultiTasks;
using NSGameData;
using UnityEngine;

namespace TaoistMagic
{
	public class TaoistDataMgr
	{
		/// <summary>
		/// The single shared state object. Logout, Clear and the TaoistData init methods empty or
		/// rebuild its contents, but the reference itself is never replaced.
		/// </summary>
		private static TaoistDataMgr.TaoistData data = new TaoistDataMgr.TaoistData();

		/// <summary>
		/// Created on first read of taoistDataUpdator. FireData casts this field directly, so that
		/// getter must have run before FireData is called.
		/// </summary>
		private static EventStreamPower<ITaoistData> dataStream;

		/// <summary>
		/// Cached so that every call to Init passes the same delegate instance to
		/// UIEventMgr.Register.
		/// </summary>
		private static Action<string, object> logoutHandler;

		public static void Init()
		{
			string key = GameMainEvent.OnLogout.ToString();
			// The handler checks the event key again, so it only acts on the logout event. It
			// clears both the shared data and TaoistLogic's pending upgrade state.
			if (TaoistDataMgr.logoutHandler == null)
			{
				TaoistDataMgr.logoutHandler = delegate(string arg1, object arg2)
				{
					if (arg1.Equals(GameMainEvent.OnLogout.ToString()))
					{
						TaoistDataMgr.data.Clear();
						TaoistDataMgr.TaoistLogic.ClearData();
					}
				};
			}
			UIEventSystem.UIEventMgr.Register(key, TaoistDataMgr.logoutHandler);
		}

		public static void Clear()
		{
			TaoistDataMgr.data.Clear();
		}

		/// <summary>
		/// Pushes the shared data object to subscribers. Callers change the fields first and fire
		/// afterwards.
		/// </summary>
		public static void FireData()
		{
			((IEventStreamSink<ITaoistData>)TaoistDataMgr.dataStream).Fire(TaoistDataMgr.data);
		}

		/// <summary>
		/// Gives 0 when there is no current entry. CancelandUpdateTaoist treats an ID of 0 or less
		/// as having nothing to send.
		/// </summary>
		public static int CurTaoistID
		{
			get
			{
				if (TaoistDataMgr.data == null || TaoistDataMgr.data.curTaoist == null)
				{
					return 0;
				}
				return TaoistDataMgr.data.curTaoist.taoistID;
			}
		}

		public static IEventStream<ITaoistData> taoistDataUpdator
		{
			get
			{
				// The stream is built on first access with a capacity of 1 and holds the shared
				// data object. This means a late subscriber receives the current state.
				if (TaoistDataMgr.dataStream == null)
				{
					TaoistDataMgr.dataStream = EventStream.Create<ITaoistData>(1, null, null);
					((IEventStreamSink<ITaoistData>)TaoistDataMgr.dataStream).Hold(TaoistDataMgr.data);
				}
				return TaoistDataMgr.dataStream;
			}
		}

		/// <summary>
		/// Searches the pages in order from page 1, and the first page whose dictionary holds the
		/// ID wins. If no page holds the ID, or the cache is empty, curTaoist stays as it was. The
		/// index i - 1 assumes the cache has one dictionary per config page, as InitTaoistData
		/// builds it.
		/// </summary>
		public static void UpdateCurTaoist(int taoistID)
		{
			if (TaoistDataMgr.data.taoistInfoClientCache.IsNullOrEmpty<Dictionary<int, TaoistInfo>>())
			{
				return;
			}
			int totalPage = TaoistMagicCfg.getTotalPage();
			for (int i = 1; i <= totalPage; i++)
			{
				Dictionary<int, TaoistInfo> dictionary = TaoistDataMgr.data.taoistInfoClientCache[i - 1];
				TaoistInfo curTaoist = null;
				bool found = dictionary.TryGetValue(taoistID, out curTaoist);
				if (found)
				{
					TaoistDataMgr.data.curTaoist = curTaoist;
					break;
				}
			}
		}

		/// <summary>
		/// pageNum is only checked to be positive. The page that is read is data.curPageNum, which
		/// the toggle handlers set to the same value just before calling.
		/// </summary>
		public static TaoistInfo GetFirstTaoistByPage(int pageNum)
		{
			if (pageNum <= 0 || TaoistDataMgr.data.curPageNum > TaoistMagicCfg.getTotalPage())
			{
				return null;
			}
			Dictionary<int, TaoistInfo> dictionary = TaoistDataMgr.data.taoistInfoClientCache[TaoistDataMgr.data.curPageNum - 1];
			if (dictionary == null || dictionary.Count <= 0)
			{
				return null;
			}
			// Gives whichever entry the dictionary enumerates first, and null when the page is
			// empty.
			foreach (TaoistInfo result in dictionary.Values)
			{
				return result;
			}
			return null;
		}

		public static class NetMsg_Taoist
		{
			/// <summary>
			/// Shared path for every Taoist request. On a reply, the seed is stored first, then
			/// handleResp merges the data, then successCallback runs. A failure logs the code as
			/// ErrorCode_Taoist and forwards the request type to onFailed.
			/// </summary>
			private static void SendReq(TaoistRequest msg, Action<TaoistResponse> handleResp = null, Action successCallback = null, Action<TaoistRequestType, int, string> onFailed = null)
			{
				Action<int, int, TaoistResponse> cb = delegate(int cmdId, int seqId, TaoistResponse msgRecv)
				{
					// The seed is refreshed before any callback runs, so a generator built later
					// by CheckGenerator uses the newest server seed.
					if (msgRecv != null && msgRecv.criticalRamdomSpecified)
					{
						TaoistDataMgr.data.seed = msgRecv.criticalRamdom;
					}
					if (handleResp != null)
					{
						handleResp(msgRecv);
					}
					successCallback.DoOnceNull();
					if (msgRecv != null && !string.IsNullOrEmpty(msgRecv.resultTip))
					{
						GameDebug.LogWarning(new object[]
						{
							msgRecv.resultTip
						});
					}
				};
				RequestSender.SendMessage<TaoistRequest, TaoistResponse>(MsgDef.Command.Taoist, msg, cb, delegate(int ErrorCode, string ErrorMsg)
				{
					GameDebug.LogWithFormat(GameDebug.Color.red, "errcode : {0}, resultTip : {1}", new object[]
					{
						(ErrorCode_Taoist)ErrorCode,
						ErrorMsg
					});
					if (onFailed != null)
					{
						onFailed(msg.reqType, ErrorCode, ErrorMsg);
					}
				}, false);
			}

			/// <summary>
			/// Fetches the full list and merges it into the page cache that InitData has already
			/// built. ShowTaoistView opens the view only from successCallback.
			/// </summary>
			public static void ReqGetTaoistData(Action successCallback = null, Action<TaoistRequestType, int, string> onFailed = null)
			{
				TaoistRequest taoistRequest = new TaoistRequest();
				taoistRequest.reqType = TaoistRequestType.TaoistType_GetList;
				TaoistDataMgr.NetMsg_Taoist.SendReq(taoistRequest, delegate(TaoistResponse resp)
				{
					if (resp != null)
					{
						TaoistDataMgr.data.UpdateTaoistSet(resp.taoistInfoList);
					}
				}, successCallback, onFailed);
			}

			/// <summary>
			/// upgradeCount is the number of local level-ups made since the last submit, as counted
			/// by CancelandUpdateTaoist.
			/// </summary>
			public static void ReqUpdateTaoistData(int taoistID, int upgradeCount, Action successCallback = null, Action<TaoistRequestType, int, string> onFailed = null)
			{
				TaoistRequest taoistRequest = new TaoistRequest();
				taoistRequest.reqType = TaoistRequestType.TaoistType_UpdateTaoist;
				taoistRequest.taoistId = taoistID;
				taoistRequest.upgradeCount = upgradeCount;
				TaoistDataMgr.NetMsg_Taoist.SendReq(taoistRequest, delegate(TaoistResponse resp)
				{
					if (resp != null)
					{
						TaoistDataMgr.data.UpdateTaoistSet(resp.taoistInfoList);
					}
				}, successCallback, onFailed);
			}

			/// <summary>
			/// Sends an UpdateTaoist-type request with no ID or count. Only the seed refresh in
			/// SendReq acts on the reply.
			/// </summary>
			public static void ReqGetRandom(Action successCallback = null, Action<TaoistRequestType, int, string> onFailed = null)
			{
				TaoistRequest taoistRequest = new TaoistRequest();
				taoistRequest.reqType = TaoistRequestType.TaoistType_UpdateTaoist;
				TaoistDataMgr.NetMsg_Taoist.SendReq(taoistRequest, null, successCallback, onFailed);
			}
		}

		/// <summary>
		/// Data object behind the stream. It is first filled from config by InitData, and server
		/// levels are then merged in by UpdateTaoistSet.
		/// </summary>
		public sealed class TaoistData : ITaoistData
		{
			/// <summary>
			/// Page numbers start at 1. The value is 0 when no pages are configured and after
			/// Clear.
			/// </summary>
			public int curPageNum = 0;

			public TaoistInfo curTaoist;

			/// <summary>
			/// Index = page number - 1. Each dictionary is keyed by taoist ID.
			/// </summary>
			public List<Dictionary<int, TaoistInfo>> taoistInfoClientCache = new List<Dictionary<int, TaoistInfo>>();

			public List<TaoistInfo> taoistInfoList = new List<TaoistInfo>();

			/// <summary>
			/// Random seed sent by the server. CheckGenerator reads it when it builds the upgrade
			/// generator.
			/// </summary>
			public int seed = 0;

			/// <summary>
			/// Coin count shown in the view. It is the real coin count minus the costs of level-ups
			/// not yet submitted.
			/// </summary>
			public long hasNum = 0L;

			public long HasNum
			{
				get
				{
					return this.hasNum;
				}
			}

			/// <summary>
			/// Resets the seed and list first, then rebuilds the page cache. TaoistMagicCfg must
			/// already be loaded, as ShowTaoistView does before calling this.
			/// </summary>
			public void InitData()
			{
				this.InitTaoistServerCache();
				this.InitTaoistData();
			}

			public int CurPageNum
			{
				get
				{
					return this.curPageNum;
				}
			}

			public int OpenPage
			{
				get
				{
					return TaoistMagicCfg.GetOpenPange();
				}
			}

			/// <summary>
			/// Gives null and a length of 0 for a page number of zero or less, for an empty cache,
			/// or for a page past the cache. For example, page 3 with two cached pages gives null.
			/// </summary>
			public IEnumerable<TaoistInfo> GetTaoistSetByPageNum(int pageNum, out int length)
			{
				length = 0;
				if (pageNum <= 0)
				{
					return null;
				}
				if (this.taoistInfoClientCache.IsNullOrEmpty<Dictionary<int, TaoistInfo>>())
				{
					return null;
				}
				if (this.taoistInfoClientCache.Count < pageNum)
				{
					return null;
				}
				Dictionary<int, TaoistInfo> dictionary = this.taoistInfoClientCache[pageNum - 1];
				length = dictionary.Values.Count;
				return dictionary.Values;
			}

			public TaoistInfo CurTaoist
			{
				get
				{
					return this.curTaoist;
				}
			}

			/// <summary>
			/// The list is sized to the number of config keys, and the seed is reset to 0 until a
			/// server reply sets it.
			/// </summary>
			private void InitTaoistServerCache()
			{
				this.seed = 0;
				int count = TaoistMagicCfg.Keys().ToList<int>().Count;
				this.taoistInfoList = new List<TaoistInfo>(count);
			}

			/// <summary>
			/// Builds one dictionary per config page, with one entry per config key created through
			/// TaoistInfo.Create(key, 1). curTaoist becomes the first entry of the first page that
			/// has any entries.
			/// </summary>
			public void InitTaoistData()
			{
				this.curPageNum = 0;
				this.curTaoist = null;
				int totalPage = TaoistMagicCfg.getTotalPage();
				this.taoistInfoClientCache = new List<Dictionary<int, TaoistInfo>>(totalPage);
				if (totalPage > 0)
				{
					this.curPageNum = 1;
				}
				for (int i = 1; i <= totalPage; i++)
				{
					IEnumerable<TaoistMagicCfg> cfgByPage = TaoistMagicCfg.getCfgByPage(i);
					Dictionary<int, TaoistInfo> dictionary = new Dictionary<int, TaoistInfo>();
					// AddOrSetKV lets a repeated key within a page replace the earlier entry
					// instead of failing.
					foreach (TaoistMagicCfg taoistMagicCfg in cfgByPage)
					{
						TaoistInfo value = TaoistInfo.Create(taoistMagicCfg.key, 1);
						dictionary.AddOrSetKV(taoistMagicCfg.key, value);
						if (this.curTaoist == null)
						{
							this.curTaoist = value;
						}
					}
					this.taoistInfoClientCache.Add(dictionary);
				}
			}

			/// <summary>
			/// Each server entry is placed on the page given by its config tagNum. Entries are
			/// skipped if they have no config, a tagNum of zero or less, or a page past the cache.
			/// IDs missing from that page are only logged.
			/// </summary>
			public void UpdateTaoistSet(List<TaoistInfo> list)
			{
				if (list.IsNullOrEmpty<TaoistInfo>())
				{
					return;
				}
				foreach (TaoistInfo taoistInfo in list)
				{
					TaoistMagicCfg magicCfg = TaoistMagicCfg.GetByKey(taoistInfo.taoistID);
					// tagNum is the 1-based page index into taoistInfoClientCache.
					if (magicCfg != null && magicCfg.tagNum > 0)
					{
						if (this.taoistInfoClientCache != null)
						{
							if (this.taoistInfoClientCache.Count >= magicCfg.tagNum)
							{
								Dictionary<int, TaoistInfo> dictionary = this.taoistInfoClientCache[magicCfg.tagNum - 1];
								if (dictionary != null)
								{
									TaoistInfo value = null;
									dictionary.TryGetValue(taoistInfo.taoistID, out value);
									if (value == null)
									{
										GameDebug.Log(new object[]
										{
											"temp == null"
										});
									}
									else if (value.lastLevel == value.level)
									{
										// lastLevel equals level, so no local change is pending
										// and both fields take the server level. For example, 5/5
										// with a server level of 7 becomes 7/7.
										value.lastLevel = value.level = taoistInfo.level;
									}
									else
									{
										// A local change is pending, so only level takes the
										// server value and lastLevel is kept. For example,
										// lastLevel 5 and level 8 with a server level of 8 keeps
										// lastLevel at 5.
										value.level = taoistInfo.level;
									}
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Empties the cache and list and resets the shown coins to the real coin count.
			/// curTaoist and seed keep their values.
			/// </summary>
			public void Clear()
			{
				if (this.taoistInfoClientCache != null)
				{
					this.taoistInfoClientCache.Clear();
				}
				if (this.taoistInfoList != null)
				{
					this.taoistInfoList.Clear();
				}
				this.curPageNum = 0;
				this.hasNum = GameData.MainRole.Coin;
			}
		}

		public class TaoistLogic
		{
			/// <summary>
			/// When a Lua version of this function exists, it runs in place of the C# body. The
			/// same check guards ShowTaoistView and InitTaoistView.
			/// </summary>
			public static void ClearData()
			{
				if (CSharpFunctionToLua.Check("TaoistLogic", "ClearData"))
				{
					CSharpFunctionToLua.CallLuaFunction("TaoistLogic", "ClearData", new object[0]);
					return;
				}
				// Passes both pending cancel actions through DoOnceNull. Dropping the generator
				// makes the next upgrade build a new one from the current seed.
				TaoistDataMgr.TaoistLogic.cancelPress = TaoistDataMgr.TaoistLogic.cancelPress.DoOnceNull();
				TaoistDataMgr.TaoistLogic.cancelClick = TaoistDataMgr.TaoistLogic.cancelClick.DoOnceNull();
				TaoistDataMgr.TaoistLogic.randomSeqGenerator = null;
				TaoistDataMgr.TaoistLogic.consumeAcc = 0;
				TaoistDataMgr.data.hasNum = GameData.MainRole.Coin;
				TaoistDataMgr.TaoistLogic.hasClick = false;
			}

			/// <summary>
			/// Runs in order: open-level check, career check, state reset, config loads, cache
			/// build, server fetch. The configs must load before InitData, which reads
			/// TaoistMagicCfg.
			/// </summary>
			public static void ShowTaoistView()
			{
				if (CSharpFunctionToLua.Check("TaoistLogic", "ShowTaoistView"))
				{
					CSharpFunctionToLua.CallLuaFunction("TaoistLogic", "ShowTaoistView", new object[0]);
					return;
				}
				if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.TAOIST, true))
				{
					return;
				}
				if (GameData.MainRole.Career == 0)
				{
					UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("957").Text);
					return;
				}
				TaoistDataMgr.TaoistLogic.ClearData();
				TaoistCriticalPlanCfg.Load();
				TaoistConsumeCfg.Load();
				TaoistMagicCfg.Load();
				TaoistDataMgr.data.InitData();
				// The view is shown only after the list arrives. The failure callback is empty, so
				// a failed fetch leaves no view open.
				TaoistDataMgr.NetMsg_Taoist.ReqGetTaoistData(delegate
				{
					BaseView<TaoistView, ITaoistView, ITaoistData>.Show(TaoistDataMgr.taoistDataUpdator, new Action<TaoistView>(TaoistDataMgr.TaoistLogic.InitTaoistView), false);
				}, delegate(TaoistRequestType reqType, int errcode, string resultTip)
				{
				});
			}

			/// <summary>
			/// Every subscription is combined into one cancel action. OnClose runs that action to
			/// drop all the subscriptions, submits pending upgrades for the current entry, and then
			/// resets the temporary state.
			/// </summary>
			public static void InitTaoistView(ITaoistView view)
			{
				if (CSharpFunctionToLua.Check("TaoistLogic", "InitTaoistView"))
				{
					CSharpFunctionToLua.CallLuaFunction("TaoistLogic", "InitTaoistView", new object[]
					{
						view
					});
					return;
				}
				if (view == null)
				{
					return;
				}
				Action cancel = null;
				// Deactivating the upgrade button submits whatever level-ups are pending for the
				// current entry.
				cancel = (Action)Delegate.Combine(cancel, view.DeactiveUpgradeClick.Subscribe(delegate(object none, bool isClose)
				{
					TaoistInfo curTaoist = TaoistDataMgr.data.curTaoist;
					TaoistDataMgr.TaoistLogic.CancelandUpdateTaoist(curTaoist.taoistID);
				}));
				cancel = (Action)Delegate.Combine(cancel, view.OnClose.Subscribe(delegate(object a, bool b)
				{
					cancel = cancel.DoOnceNull();
					TaoistInfo curTaoist = TaoistDataMgr.data.curTaoist;
					TaoistDataMgr.TaoistLogic.CancelandUpdateTaoist(curTaoist.taoistID);
					UIMainTopBar.Instance.ResetView();
					TaoistDataMgr.TaoistLogic.ClearData();
				}));
				cancel = (Action)Delegate.Combine(cancel, view.Ontoogle_0Click.NoCloseSubscribe(delegate(UIToggle obj)
				{
					// Sets curPageNum before calling GetFirstTaoistByPage, because that method
					// reads curPageNum rather than its argument.
					TaoistDataMgr.data.curPageNum = 1;
					TaoistDataMgr.data.curTaoist = TaoistDataMgr.GetFirstTaoistByPage(TaoistDataMgr.data.curPageNum);
					TaoistDataMgr.FireData();
				}));
				cancel = (Action)Delegate.Combine(cancel, view.Ontoogle_1Click.NoCloseSubscribe(delegate(UIToggle obj)
				{
					TaoistDataMgr.data.curPageNum = 2;
					TaoistDataMgr.data.curTaoist = TaoistDataMgr.GetFirstTaoistByPage(TaoistDataMgr.data.curPageNum);
					TaoistDataMgr.FireData();
				}));
				cancel = (Action)Delegate.Combine(cancel, view.Ontoogle_2Click.NoCloseSubscribe(delegate(UIToggle obj)
				{
					TaoistDataMgr.data.curPageNum = 3;
					TaoistDataMgr.data.curTaoist = TaoistDataMgr.GetFirstTaoistByPage(TaoistDataMgr.data.curPageNum);
					TaoistDataMgr.FireData();
				}));
				cancel = (Action)Delegate.Combine(cancel, view.TaoistItemClick.NoCloseSubscribe(delegate(int toaistID)
				{
					// Pending upgrades for the entry being left are submitted under its own ID
					// before the selection changes.
					TaoistDataMgr.TaoistLogic.CancelandUpdateTaoist(TaoistDataMgr.CurTaoistID);
					TaoistDataMgr.UpdateCurTaoist(toaistID);
					TaoistDataMgr.FireData();
				}));
				cancel = (Action)Delegate.Combine(cancel, view.ConfirmBtnClick.NoCloseSubscribe(delegate(bool isClick)
				{
					TaoistDataMgr.TaoistLogic.ConfirmBtnClickHandler(isClick, delegate(int critical)
					{
						view.ShowFloatTip(critical);
					});
				}));
				cancel = (Action)Delegate.Combine(cancel, view.ConfirmBtnPress.NoCloseSubscribe(delegate(bool isPress)
				{
					TaoistDataMgr.TaoistLogic.ConfirmBtnPressHandler(isPress, delegate(int critical)
					{
						view.ShowFloatTip(critical);
					});
				}));
				cancel = (Action)Delegate.Combine(cancel, view.OnlockBtn_2Click.NoCloseSubscribe(delegate(UIButton a)
				{
					TaoistDataMgr.TaoistLogic.ShowOpenTip(2);
				}));
				cancel = (Action)Delegate.Combine(cancel, view.OnlockBtn_3Click.NoCloseSubscribe(delegate(UIButton a)
				{
					TaoistDataMgr.TaoistLogic.ShowOpenTip(3);
				}));
				// Tracks coin changes from outside. hasNum is overwritten and refired only when
				// the sampled data is null or its Coin differs from the incoming value.
				IEventStream<MajorData> userMajorDataUpdator = MajorDataHolder.updatingData;
				cancel = (Action)Delegate.Combine(cancel, userMajorDataUpdator.Subscribe(delegate(MajorData arg1, bool isClose)
				{
					if (!isClose)
					{
						MajorData majorData = userMajorDataUpdator.Sample();
						if (majorData == null || majorData.Coin != arg1.Coin)
						{
							TaoistDataMgr.data.hasNum = arg1.Coin;
							TaoistDataMgr.FireData();
						}
					}
				}));
			}

			/// <summary>
			/// A false isToggle always passes. For example, with level 30 and page 2 opening at 40,
			/// the tip is formatted with 40 and 2, and the method returns false.
			/// </summary>
			public static bool CheckTaoistOpen(bool isToggle, int pageNum)
			{
				if (!isToggle)
				{
					return true;
				}
				int totalPage = TaoistMagicCfg.getTotalPage();
				if (pageNum > totalPage)
				{
					return false;
				}
				int level = GameData.MainRole.Level;
				int openLevel = TaoistMagicCfg.getOpenLevel(pageNum);
				if (level < openLevel)
				{
					string openTipFormat = ChineseString.GetWithDefault("TAOIST_OPENLEVEL_TIP", "{0}/{1}");
					UIMsgTips.Show(string.Format(openTipFormat, openLevel, pageNum));
					return false;
				}
				return true;
			}

			/// <summary>
			/// Shows the same open-level tip as CheckTaoistOpen without checking the player level.
			/// A page past the total shows nothing.
			/// </summary>
			private static void ShowOpenTip(int pageNum)
			{
				int totalPage = TaoistMagicCfg.getTotalPage();
				if (pageNum > totalPage)
				{
					return;
				}
				string openTipFormat = ChineseString.GetWithDefault("TAOIST_OPENLEVEL_TIP", "{0}/{1}");
				UIMsgTips.Show(string.Format(openTipFormat, TaoistMagicCfg.getOpenLevel(pageNum), pageNum));
			}

			/// <summary>
			/// Built once per session from the seed, ID and level at the first upgrade. Later
			/// upgrades reuse it until ClearData sets it to null.
			/// </summary>
			private static void CheckGenerator(TaoistInfo curTaoist)
			{
				if (TaoistDataMgr.TaoistLogic.randomSeqGenerator == null)
				{
					TaoistDataMgr.TaoistLogic.randomSeqGenerator = RandomSeqHelpter.CreateRandomSeqGenerator(TaoistDataMgr.data.seed, curTaoist.taoistID, curTaoist.level);
				}
			}

			/// <summary>
			/// Schedules a submit of the pending upgrades after delatTime, and keeps the returned
			/// action in cancelClick.
			/// </summary>
			private static void waitNextClickOrStop(float delatTime, TaoistInfo curTaoist, Action stopFloatTip)
			{
				TaoistDataMgr.TaoistLogic.cancelClick = MultiTasks.AsynUITask.Run(delatTime, delegate()
				{
					TaoistDataMgr.TaoistLogic.CancelandUpdateTaoist(curTaoist.taoistID);
					if (stopFloatTip != null)
					{
						stopFloatTip();
					}
				}, null);
			}

			/// <summary>
			/// Stops with a tip when the config is missing or the player is below the open level.
			/// It stops when the entry has reached the cap, which is the lower of the player level
			/// and the config maximum. For example, player level 50 and max 60 give a cap of 50, so
			/// level 50 is blocked.
			/// </summary>
			private static bool CheckCanStart(TaoistInfo curTaoist, out int consume)
			{
				consume = 0;
				tagPlayerData mainRole = GameData.MainRole;
				TaoistMagicCfg magicCfg = TaoistMagicCfg.GetByKey(curTaoist.taoistID);
				if (magicCfg == null)
				{
					UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("958").Text);
					return false;
				}
				int level = mainRole.Level;
				if (level < magicCfg.openLevel)
				{
					UIMsgTips.Show(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("959").Text, magicCfg.openLevel));
					return false;
				}
				int levelCap = Mathf.Min(mainRole.Level, TaoistMagicCfg.getMaxCfgLevel(curTaoist.taoistID));
				if (curTaoist.level >= levelCap)
				{
					string maxLevelTip = ChineseString.GetWithDefault("TAOIST_LEVEL_MAX", string.Empty);
					if (!string.IsNullOrEmpty(maxLevelTip))
					{
						UIMsgTips.Show(maxLevelTip);
					}
					return false;
				}
				// Cost of the next step, read for the entry's current level.
				consume = TaoistMagicCfg.getConsumeCoin(curTaoist.taoistID, curTaoist.level);
				// The result is the negation of GameUtil.checkEnoughByType for the costs already
				// summed plus this step's cost.
				return !GameUtil.checkEnoughByType(eSpecialItemId.Coin, TaoistDataMgr.TaoistLogic.consumeAcc + consume);
			}

			/// <summary>
			/// One click performs at most one upgrade and then submits right away. Setting hasClick
			/// makes later press events do nothing until ClearData.
			/// </summary>
			private static void ConfirmBtnClickHandler(bool isPress, Action<int> levelUpSuccess)
			{
				tagPlayerData mainRole = GameData.MainRole;
				TaoistInfo curTaoist = TaoistDataMgr.data.curTaoist;
				TaoistDataMgr.TaoistLogic.cancelPress = TaoistDataMgr.TaoistLogic.cancelPress.DoOnceNull();
				TaoistDataMgr.TaoistLogic.cancelClick = TaoistDataMgr.TaoistLogic.cancelClick.DoOnceNull();
				FP.Tuple<int, int> tuple = null;
				if (TaoistDataMgr.TaoistLogic.PressOneCoreLogic(curTaoist, out tuple) && levelUpSuccess != null && tuple != null)
				{
					levelUpSuccess(tuple.p1);
				}
				TaoistDataMgr.TaoistLogic.hasClick = true;
				TaoistDataMgr.TaoistLogic.CancelandUpdateTaoist(curTaoist.taoistID);
			}

			/// <summary>
			/// Does one local upgrade. If critical is negative or the target level does not go
			/// above the current level, it returns false and changes nothing. Otherwise it records
			/// the step, adds the cost, lowers the shown coins, sets the level and fires.
			/// </summary>
			private static bool PressOneCoreLogic(TaoistInfo curTaoist, out FP.Tuple<int, int> tuple)
			{
				tuple = null;
				int consume;
				if (!TaoistDataMgr.TaoistLogic.CheckCanStart(curTaoist, out consume))
				{
					return false;
				}
				tagPlayerData mainRole = GameData.MainRole;
				TaoistDataMgr.TaoistLogic.CheckGenerator(curTaoist);
				tuple = RandomSeqHelpter.GetRandomCriticalResult(TaoistDataMgr.TaoistLogic.randomSeqGenerator, curTaoist.taoistID, curTaoist.level);
				int critical = tuple.p1;
				if (critical < 0)
				{
					return false;
				}
				// The second tuple value is the level reached by this step. It can jump past level
				// + 1.
				int targetLevel = tuple.p2;
				if (curTaoist.level >= targetLevel)
				{
					return false;
				}
				// Only the number of entries is sent: each entry counts as one upgrade in
				// CancelandUpdateTaoist.
				TaoistDataMgr.TaoistLogic.upgradeSeq.Add(critical);
				TaoistDataMgr.TaoistLogic.consumeAcc += consume;
				// For example, 1000 coins with 200 already spent and a step of 150 gives
				// consumeAcc 350 and shows 650.
				TaoistDataMgr.data.hasNum = mainRole.Coin - TaoistDataMgr.TaoistLogic.consumeAcc;
				UIMainTopBar.Instance.UpdateCoin(TaoistDataMgr.data.hasNum);
				curTaoist.setlevel(targetLevel);
				TaoistDataMgr.FireData();
				return true;
			}

			/// <summary>
			/// A press schedules repeated upgrades through TimingEventGenerator, and a release
			/// submits the pending upgrades. Nothing happens once a click has been handled.
			/// </summary>
			private static void ConfirmBtnPressHandler(bool isPress, Action<int> levelUpSuccess)
			{
				if (TaoistDataMgr.TaoistLogic.hasClick)
				{
					return;
				}
				tagPlayerData mainRole = GameData.MainRole;
				TaoistInfo curTaoist = TaoistDataMgr.data.curTaoist;
				if (isPress)
				{
					TaoistDataMgr.TaoistLogic.time = 0f;
					TaoistDataMgr.TaoistLogic.cancelPress = TaoistDataMgr.TaoistLogic.cancelPress.DoOnceNull();
					TaoistDataMgr.TaoistLogic.cancelClick = TaoistDataMgr.TaoistLogic.cancelClick.DoOnceNull();
					// If an upgrade is refused, the schedule is cancelled and the pending upgrades
					// are submitted.
					TaoistDataMgr.TaoistLogic.cancelPress = TimingEventGenerator.Schedule(defaultPressTime, timeDuration, delegate(TimingController ctl)
					{
						if (TaoistDataMgr.TaoistLogic.hasClick)
						{
							TaoistDataMgr.TaoistLogic.cancelPress = TaoistDataMgr.TaoistLogic.cancelPress.DoOnceNull();
							TaoistDataMgr.TaoistLogic.cancelClick = TaoistDataMgr.TaoistLogic.cancelClick.DoOnceNull();
						}
						TaoistDataMgr.TaoistLogic.time = ctl.getDuration();
						FP.Tuple<int, int> tuple = null;
						if (TaoistDataMgr.TaoistLogic.PressOneCoreLogic(curTaoist, out tuple))
						{
							if (levelUpSuccess != null && tuple != null)
							{
								levelUpSuccess(tuple.p1);
							}
							// Extends the run while upgrades keep succeeding. For example, a total
							// of 10 at duration 9.6 leaves 0.4, which is under 0.5, so the total
							// becomes 20.
							if (ctl.getTotal() - ctl.getDuration() < timeDuration)
							{
								ctl.resetTotalSecond(ctl.getTotal() + defaultPressTime);
							}
						}
						else
						{
							TaoistDataMgr.TaoistLogic.CancelandUpdateTaoist(curTaoist.taoistID);
						}
					}, false, false);
				}
				else
				{
					TaoistDataMgr.TaoistLogic.time = 0f;
					TaoistDataMgr.TaoistLogic.CancelandUpdateTaoist(curTaoist.taoistID);
				}
			}

			private static void ResetAllTempState()
			{
				TaoistDataMgr.TaoistLogic.ClearData();
				UIMainTopBar.Instance.ResetView();
			}

			/// <summary>
			/// Cancels the press and click tasks, then takes the step count and empties upgradeSeq
			/// before sending, so new steps start a fresh count. For example, three level-ups give
			/// an upgradeCount of 3.
			/// </summary>
			private static void CancelandUpdateTaoist(int taoistID)
			{
				TaoistDataMgr.TaoistLogic.cancelPress = TaoistDataMgr.TaoistLogic.cancelPress.DoOnceNull();
				TaoistDataMgr.TaoistLogic.cancelClick = TaoistDataMgr.TaoistLogic.cancelClick.DoOnceNull();
				int count = TaoistDataMgr.TaoistLogic.upgradeSeq.Count;
				TaoistDataMgr.TaoistLogic.upgradeSeq.Clear();
				// With no valid ID or no steps there is nothing to send, so only the local state
				// is reset.
				if (taoistID <= 0 || count <= 0)
				{
					TaoistDataMgr.TaoistLogic.ResetAllTempState();
					return;
				}
				int taoistID2 = taoistID;
				int upgradeCount = count;
				Action successCallback = delegate()
				{
					TaoistDataMgr.TaoistLogic.ResetAllTempState();
					TaoistDataMgr.FireData();
				};
				Action<TaoistRequestType, int, string> onFailed = delegate(TaoistRequestType reqType, int errcode, string resultTip)
				{
					TaoistDataMgr.TaoistLogic.ResetAllTempState();
					TaoistDataMgr.FireData();
				};
				// Success and failure both reset the temporary state and refire. Any later
				// correction of levels comes from the server list merged by UpdateTaoistSet.
				TaoistDataMgr.NetMsg_Taoist.ReqUpdateTaoistData(taoistID2, upgradeCount, successCallback, onFailed);
			}

			private const float BEFROE_START_PRESS = 0.2f;

			private const float timeDuration = 0.5f;

			/// <summary>
			/// Total length of a press schedule, and the amount added each time it is extended.
			/// </summary>
			private const float defaultPressTime = 10f;

			private static Action cancelPress;

			/// <summary>
			/// Sum of step costs not yet submitted. It is subtracted from the real coin count to
			/// give hasNum.
			/// </summary>
			private static int consumeAcc = 0;

			private static RamdomSeqGen.RandomSeqGenerator randomSeqGenerator = null;

			private static float time = 0f;

			/// <summary>
			/// Set by a click and cleared only by ClearData. While it is set, press handling does
			/// nothing.
			/// </summary>
			private static bool hasClick = false;

			private static Action cancelClick;

			/// <summary>
			/// Holds the critical value of each local step. Its count is the upgradeCount sent to
			/// the server.
			/// </summary>
			private static List<int> upgradeSeq = new List<int>();
		}
	}
}
