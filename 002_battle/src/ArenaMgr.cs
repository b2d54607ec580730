/*
 * Client-side controller for the arena PVP mode. It caches the player's arena data, enemy list,
 * costs and battle records from server replies, and drives the UIArena view. Every request goes
 * over PVP_BATTLE_ARENA as a MsgArenaRequest told apart by arenaType. Replies are merged by
 * UpdateArenaData before any view is refreshed. Entering the mode fetches GET_INFO, starts the
 * one-second cooldown timer, then shows the view. The single reset button's action is picked from
 * remainCount and cdTime, and the timer decrements cdTime in place, so button state follows the
 * countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Arena;
using ArenaService;
using FashionService;
using GameFramework;
using InterLayer;
using MultiTasks;
using NSGameData;
using Privilege;
using UIEventSystem;
using UnityEngine;

public class ArenaMgr
{
	/// <summary>
	/// Lazily created on the first read of instance; the constructor's event registration therefore
	/// happens at that moment.
	/// </summary>
	private static ArenaMgr m_Instance;

	private List<ArenaService.ArenaInfo> m_EnemyList = new List<ArenaService.ArenaInfo>();

	/// <summary>
	/// Keyed by int record id, each value a List&lt;HurtValue&gt;; ShowBattleResult reads it as a
	/// cache before asking the server.
	/// </summary>
	private Hashtable m_battleRecordTable = new Hashtable();

	/// <summary>
	/// Latest list from an ARENA_RECORD reply; it is the reference that
	/// DeleteUselessElementInRecordTable prunes the cache against.
	/// </summary>
	private List<ArenaService.ArenaRecord> m_RecordList;

	private int buyTimes;

	private int buyTimesCost;

	private int resetcost;

	private int changeEnemyCost;

	/// <summary>
	/// Attack lineup from the last ARENA_FIGHT_PREPARE reply, handed to the attack embattle view.
	/// </summary>
	private List<string> m_HeroTempList = new List<string>();

	private ArenaService.ArenaData m_MyArenaData;

	private string m_ArenaEnemyUUID;

	/// <summary>
	/// Starts as an empty response object, so ArenaRankRewardLogic gets a non-null value even
	/// before the server has sent one.
	/// </summary>
	private ArenaService.ArenaHistoryResponse historyReward = new ArenaService.ArenaHistoryResponse();

	private System.Action unsubscribeShowBattleResult;

	/// <summary>
	/// Handle of the pending one-second tick from AsynUITask.Run; DoOnceNull is called on the
	/// previous handle before a new tick is stored.
	/// </summary>
	private System.Action mainArenaAction;

	public static ArenaMgr instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new ArenaMgr();
			}
			return m_Instance;
		}
	}

	public ArenaMgr()
	{
		// The returned delegate is kept so Clear can run it and drop the ShowBattleResult
		// subscription.
		unsubscribeShowBattleResult = UIEventMgr.Register(ArenaEvents.ShowBattleResult.ToString(), delegate(string typ, object arg)
		{
			ShowBattleResult(typ, arg);
		});
	}

	private void Clear()
	{
		unsubscribeShowBattleResult = unsubscribeShowBattleResult.DoOnceNull();
	}

	public void ShowBattleResult(string type, object arg)
	{
		// arg is parsed through ToString, so it must hold a decimal record id; any other text
		// makes int.Parse throw FormatException.
		int recordId = int.Parse(arg.ToString());
		if (m_battleRecordTable.ContainsKey(recordId))
		{
			List<HurtValue> list = (List<HurtValue>)m_battleRecordTable[recordId];
			HurtInfoLogic.ShowPVPViewWithHurtValues(list);
			return;
		}
		// Cache miss: ask the server for this record's damage list and convert each service entry
		// with HurtValue.createWithServiceData. A reply whose hurtValue is null opens no view.
		MsgArenaRequest msgArenaRequest = new MsgArenaRequest();
		msgArenaRequest.arenaType = eArenaType.GET_HURT_VALUE;
		msgArenaRequest.recordId = recordId;
		RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PVP_BATTLE_ARENA, msgArenaRequest, delegate(int cmdId, int seqId, MsgArenaResponse msgRecv)
		{
			if (msgRecv.hurtValue != null)
			{
				List<HurtValue> hurtValues = new List<HurtValue>(msgRecv.hurtValue.Count);
				foreach (global::ArenaService.HurtValue item in msgRecv.hurtValue)
				{
					HurtValue hurtValue = HurtValue.createWithServiceData(item);
					hurtValues.Add(hurtValue);
				}
				HurtInfoLogic.ShowPVPViewWithHurtValues(hurtValues);
			}
		});
	}

	/// <summary>
	/// Removes cached damage lists whose record id no longer appears in m_RecordList, so the cache
	/// only covers records the server still lists.
	/// </summary>
	private void DeleteUselessElementInRecordTable()
	{
		// Keys are copied out first because a Hashtable cannot be changed while its keys are being
		// enumerated. Only the first staleCount slots hold real keys.
		int[] staleKeys = new int[m_battleRecordTable.Count];
		int staleCount = 0;
		foreach (int key in m_battleRecordTable.Keys)
		{
			ArenaService.ArenaRecord arenaRecord = m_RecordList.Find((ArenaService.ArenaRecord s) => s.recordId == key);
			if (arenaRecord == null)
			{
				staleKeys[staleCount] = key;
				staleCount++;
			}
		}
		foreach (int staleKey in staleKeys)
		{
			m_battleRecordTable.Remove(staleKey);
		}
	}

	/// <summary>
	/// The record list must be stored before pruning, because the pruning step compares against it.
	/// </summary>
	private void UpdateRecordList(List<ArenaService.ArenaRecord> recordList)
	{
		m_RecordList = recordList;
		DeleteUselessElementInRecordTable();
		UIArenaRecord.ShowView(m_RecordList);
	}

	public ArenaService.ArenaData GetMyArenaData()
	{
		return m_MyArenaData;
	}

	/// <summary>
	/// Merges a reply field by field and only overwrites when the field is present: non-null for
	/// objects, above zero for counts and costs. A reply carrying cost 0 therefore leaves the
	/// earlier cost in place.
	/// </summary>
	public void UpdateArenaData(MsgArenaResponse data)
	{
		if (data.arenaData != null)
		{
			m_MyArenaData = data.arenaData;
		}
		if (data.listInfo != null)
		{
			m_EnemyList = data.listInfo;
		}
		if (data.resetCost > 0)
		{
			resetcost = data.resetCost;
		}
		if (data.buyTimesCost > 0)
		{
			buyTimesCost = data.buyTimesCost;
		}
		if (data.buyTimes > 0)
		{
			buyTimes = data.buyTimes;
		}
		if (data.historyReward != null)
		{
			historyReward = data.historyReward;
		}
	}

	public string GetArenaEnemyUUID()
	{
		return m_ArenaEnemyUUID;
	}

	/// <summary>
	/// Does nothing if the CareerArena view is not open or is not a UIArena.
	/// </summary>
	public void refreshArenaViews(List<ArenaService.HeroData> heros)
	{
		UIArena uIArena = UIManager.Instance.GetView(ViewID.CareerArena) as UIArena;
		if (uIArena != null)
		{
			uIArena.refreshHeros(heros);
		}
	}

	/// <summary>
	/// Needs the arena config. When it is found, the attack embattle view opens with the lineup
	/// saved by ReqMsgArenaFightPrepare; otherwise only an error is logged.
	/// </summary>
	private void ArenaFightStart()
	{
		CONFIG_arena.arenaInfo arenaInfoConfig = ArenaCfgHelper.Instance.GetArenaInfoConfig();
		if (arenaInfoConfig != null)
		{
			int copyID = int.Parse(arenaInfoConfig.copyId);
			ArenaEmbattleLogic.ShowAtkEmbattleView(m_HeroTempList);
		}
		else
		{
			GameDebug.LogError("Arena Config not found!");
		}
	}

	private void ReqArenaBattleRecord()
	{
		MsgArenaRequest msgArenaRequest = new MsgArenaRequest();
		msgArenaRequest.arenaType = eArenaType.ARENA_RECORD;
		RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PVP_BATTLE_ARENA, msgArenaRequest, delegate(int cmdId, int seqId, MsgArenaResponse msgRecv)
		{
			UpdateRecordList(msgRecv.listRecord);
		});
	}

	/// <summary>
	/// Merges the reply before showing the view so maxPlace and historyReward are current. Passes
	/// null as the failure callback.
	/// </summary>
	public void ReqArenaHistoryRankRewardView()
	{
		MsgArenaRequest msgArenaRequest = new MsgArenaRequest();
		msgArenaRequest.arenaType = eArenaType.HIS_RANK_REWARD_VIEW;
		RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PVP_BATTLE_ARENA, msgArenaRequest, delegate(int cmdId, int seqId, MsgArenaResponse msgRecv)
		{
			UpdateArenaData(msgRecv);
			ArenaRankRewardLogic.ShowView(m_MyArenaData.maxPlace, historyReward);
		}, null);
	}

	public void ReqArenaHistoryRankRewardGain(ArenaHistoryRewardCfg cfg)
	{
		MsgArenaRequest msgArenaRequest = new MsgArenaRequest();
		msgArenaRequest.arenaType = eArenaType.HIS_RANK_GET_REWARD;
		msgArenaRequest.historyRewardId = cfg.StageId;
		RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PVP_BATTLE_ARENA, msgArenaRequest, delegate(int cmdId, int seqId, MsgArenaResponse msgRecv)
		{
			// Only a success result shows the reward pop-up and refreshes the view; any other
			// result does nothing, and a transport failure shows a tip.
			if (msgRecv.gainRewardResult == eArenaResultType.ARENA_SUCCESS)
			{
				HistoryRankRewardPopUpView(cfg);
				UpdateArenaData(msgRecv);
				ArenaRankRewardLogic.UpdateView(m_MyArenaData.maxPlace, historyReward);
			}
		}, delegate
		{
			UIMsgTips.Show("recv failed");
		});
	}

	private void HistoryRankRewardPopUpView(ArenaHistoryRewardCfg cfg)
	{
		List<TagItemInfo> list = new List<TagItemInfo>();
		// cfg.Reward is a comma list of id_count pairs, e.g. "1001_5,2002_1" becomes item 1001 ×5
		// and item 2002 ×1. An entry without '_' or with non-numeric parts throws.
		string[] array = cfg.Reward.Split(',');
		foreach (string text in array)
		{
			string[] pair = text.Split('_');
			int itemId = int.Parse(pair[0]);
			int itemNum = int.Parse(pair[1]);
			TagItemInfo tagItemInfo = new TagItemInfo();
			tagItemInfo.itemID = itemId;
			tagItemInfo.itemNum = itemNum;
			list.Add(tagItemInfo);
		}
		ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.arenaHistoryRank, list);
	}

	/// <summary>
	/// Same decision as GetResetBtnType. With challenges left and no cooldown it changes the enemy;
	/// with challenges left and a cooldown it offers to clear it; with no challenges left it offers
	/// to buy more.
	/// </summary>
	private void ResetBtnClicked()
	{
		if (m_MyArenaData.remainCount > 0)
		{
			if (m_MyArenaData.cdTime <= 0)
			{
				ChangeEnemy();
			}
			else
			{
				ResetArenaCD();
			}
		}
		else
		{
			BuyMoreBattleTimes();
		}
	}

	private void BuyMoreBattleTimes()
	{
		tagPlayerData mainRole = GameData.MainRole;
		int remainTimes = 0;
		// Checks the privilege limit against buyTimes, the purchase count from the server. When
		// the limit is reached the flow stops here; the final true argument is passed through as
		// is.
		bool canBuy = PrivilegeDataMgr.CheckCnt(ArenaPrivilegeNames.BuyBattleTimesLimit, buyTimes, out remainTimes, true);
		if (!canBuy)
		{
			return;
		}
		// A cost of zero or less sends the purchase straight away with no confirmation box.
		if (buyTimesCost <= 0)
		{
			ReqBuyMoreTimes();
			return;
		}
		// Not enough gold: hand the shortfall check to GameUtil and stop, with no request sent.
		if (mainRole.Gold < buyTimesCost)
		{
			GameUtil.checkEnoughByType(eSpecialItemId.Gold, buyTimesCost);
			return;
		}
		// The localized tip is a format string whose {0} receives the cost.
		string s = ChineseCfgHelper.instance.GetString("ARENA_BATTLETIMES_CONSUME_TIP");
		UIMsgBox uIMsgBox = UIMsgBox.Show(string.Format(s, buyTimesCost.ToString()));
		uIMsgBox.SetRightBtnClickedDelegate(delegate
		{
			ReqBuyMoreTimes();
		});
	}

	private void ReqBuyMoreTimes()
	{
		MsgArenaRequest msgArenaRequest = new MsgArenaRequest();
		msgArenaRequest.arenaType = eArenaType.BUY_TIMES;
		RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PVP_BATTLE_ARENA, msgArenaRequest, delegate(int cmd, int seqID, MsgArenaResponse response)
		{
			GameDebug.LogWithFormat(GameDebug.Color.red, "arena reset request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
			if (response != null)
			{
				UpdateArenaData(response);
				RefreshArenaCDTime();
				UIArena uIArena = UIManager.Instance.GetView(ViewID.CareerArena) as UIArena;
				if ((bool)uIArena)
				{
					UpdateOprationInfo(uIArena);
					uIArena.RefreshChallengeTimesLabel(m_MyArenaData.remainCount, -1);
				}
			}
		});
	}

	/// <summary>
	/// On reply, merges the data and redraws only the enemy list from this reply's listInfo.
	/// </summary>
	private void ChangeEnemy()
	{
		MsgArenaRequest msgArenaRequest = new MsgArenaRequest();
		msgArenaRequest.arenaType = eArenaType.CHANGE_ENEMY;
		RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PVP_BATTLE_ARENA, msgArenaRequest, delegate(int cmd, int seqID, MsgArenaResponse response)
		{
			GameDebug.LogWithFormat(GameDebug.Color.red, "ChangeEnemy request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
			if (response != null)
			{
				UpdateArenaData(response);
				UIArena uIArena = UIManager.Instance.GetView(ViewID.CareerArena) as UIArena;
				if (uIArena != null)
				{
					uIArena.refreshEnemy(response.listInfo);
				}
			}
		});
	}

	/// <summary>
	/// Opens the defense lineup editor with the ids of the heroes currently in m_MyArenaData.heros.
	/// </summary>
	private void ShowDefAdjustView()
	{
		List<string> list = new List<string>();
		foreach (global::ArenaService.HeroData hero in m_MyArenaData.heros)
		{
			list.Add(hero.heroId);
		}
		ArenaEmbattleLogic.ShowDefEmbattleView(list);
	}

	/// <summary>
	/// Calls DoOnceNull on the pending tick handle and redraws the cooldown label from cdTime; it
	/// does not schedule a new tick itself.
	/// </summary>
	public void RefreshArenaCDTime()
	{
		mainArenaAction.DoOnceNull();
		UIArena uIArena = UIManager.Instance.GetView(ViewID.CareerArena) as UIArena;
		if (uIArena != null)
		{
			uIArena.RefreshUICDTime((int)m_MyArenaData.cdTime);
		}
	}

	/// <summary>
	/// Unlike BuyMoreBattleTimes, a resetcost of zero or less still goes through the confirmation
	/// box, showing that value. The gold check applies only when the cost is positive.
	/// </summary>
	private void ResetArenaCD()
	{
		tagPlayerData mainRole = GameData.MainRole;
		bool isEnable = PrivilegeDataMgr.CheckIsEnable(ArenaPrivilegeNames.CleanCD, true);
		if (!isEnable)
		{
			return;
		}
		if (resetcost > 0 && mainRole.Gold < resetcost)
		{
			GameUtil.checkEnoughByType(eSpecialItemId.Gold, resetcost);
			return;
		}
		string text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("68").Text;
		UIMsgBox uIMsgBox = UIMsgBox.Show(string.Format(text, resetcost.ToString()));
		uIMsgBox.SetRightBtnClickedDelegate(delegate
		{
			ReqResetCD();
		});
	}

	/// <summary>
	/// After a successful clear, the merged cdTime drives the label and the button switches
	/// according to GetResetBtnType.
	/// </summary>
	private void ReqResetCD()
	{
		MsgArenaRequest msgArenaRequest = new MsgArenaRequest();
		msgArenaRequest.arenaType = eArenaType.CLEAR_TIME;
		RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PVP_BATTLE_ARENA, msgArenaRequest, delegate(int cmd, int seqID, MsgArenaResponse response)
		{
			GameDebug.LogWithFormat(GameDebug.Color.red, "Arena ReqResetCD request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
			if (response != null)
			{
				UpdateArenaData(response);
				RefreshArenaCDTime();
				UIArena uIArena = UIManager.Instance.GetView(ViewID.CareerArena) as UIArena;
				if ((bool)uIArena)
				{
					UpdateOprationInfo(uIArena);
				}
			}
		});
	}

	public void EnterArenaMainView()
	{
		RequestEnterArenaMainView(delegate
		{
			ShowArenaView();
		});
	}

	/// <summary>
	/// Maps a button type to its cached cost, or 0 for Invalid and any other type; used when the
	/// countdown finishes.
	/// </summary>
	private int GetConsumeCost(ResetBtnType type)
	{
		if (type == ResetBtnType.BuyTimes)
		{
			return buyTimesCost;
		}
		if (type == ResetBtnType.ResetCDTime)
		{
			return resetcost;
		}
		if (type == ResetBtnType.ChangeEnemy)
		{
			return changeEnemyCost;
		}
		return 0;
	}

	/// <summary>
	/// One-second countdown on the shared m_MyArenaData.cdTime. It does not start without data,
	/// with no challenges left, or when there is no cooldown.
	/// </summary>
	private void RunTimer()
	{
		if (m_MyArenaData == null || m_MyArenaData.remainCount <= 0 || m_MyArenaData.cdTime <= 0)
		{
			return;
		}
		// Declared before assignment so the tick lambda can reschedule itself by name.
		System.Action action = null;
		System.Action countFinish = delegate
		{
			UIArena uIArena2 = UIManager.Instance.GetView(ViewID.CareerArena) as UIArena;
			if ((bool)uIArena2)
			{
				uIArena2.RefreshUICDTime((int)m_MyArenaData.cdTime);
				ResetBtnType resetBtnType = GetResetBtnType();
				int consumeCost = GetConsumeCost(resetBtnType);
				uIArena2.RefreshOprationBtnAndConsumeLabel(resetBtnType, consumeCost);
			}
		};
		System.Action countCallback = delegate
		{
			UIArena uIArena = UIManager.Instance.GetView(ViewID.CareerArena) as UIArena;
			if ((bool)uIArena)
			{
				uIArena.RefreshUICDTime((int)m_MyArenaData.cdTime);
			}
		};
		// Each tick shows the current value, decrements, and schedules the next tick. With cdTime
		// 3 the label shows 3, 2, 1 on the first three ticks. The fourth tick sees 0 and runs
		// countFinish, which redraws the label and switches the button to ChangeEnemy.
		action = delegate
		{
			mainArenaAction.DoOnceNull();
			if (m_MyArenaData.cdTime > 0)
			{
				countCallback?.Invoke();
				m_MyArenaData.cdTime--;
				mainArenaAction = AsynUITask.Run(1f, action);
			}
			else
			{
				countFinish?.Invoke();
			}
		};
		// Stops any earlier countdown so that re-entering the mode does not run two timers on the
		// same cdTime.
		mainArenaAction.DoOnceNull();
		mainArenaAction = AsynUITask.Run(1f, action);
	}

	private void RequestEnterArenaMainView(System.Action callback)
	{
		MsgArenaRequest msgArenaRequest = new MsgArenaRequest();
		msgArenaRequest.arenaType = eArenaType.GET_INFO;
		RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PVP_BATTLE_ARENA, msgArenaRequest, delegate(int cmd, int seqID, MsgArenaResponse response)
		{
			GameDebug.LogWithFormat(GameDebug.Color.red, "Arena request enter mainview success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
			// A reply without arenaData is ignored completely, so neither the timer nor the
			// callback runs.
			if (response != null && response.arenaData != null)
			{
				UpdateArenaData(response);
				RunTimer();
				callback?.Invoke();
			}
		});
	}

	/// <summary>
	/// Returns silently until GET_INFO has filled m_MyArenaData; EnterArenaMainView calls it only
	/// after that reply.
	/// </summary>
	public void ShowArenaView()
	{
		if (m_MyArenaData == null)
		{
			return;
		}
		// InitCallback is passed along so a re-created view is refilled from the cache and then
		// refreshed from the server.
		UIArena uIArena = UIArena.Show(m_MyArenaData.place, m_MyArenaData.maxPlace, m_MyArenaData.remainCount, m_MyArenaData.fighting, (int)m_MyArenaData.cdTime, m_MyArenaData.heros, m_EnemyList, InitCallback);
		uIArena.SetRecordHandler(delegate
		{
			ReqArenaBattleRecord();
		});
		uIArena.SetAdjustHandler(delegate
		{
			ShowDefAdjustView();
		});
		uIArena.SetResetHandler(delegate
		{
			ResetBtnClicked();
		});
		UpdateOprationInfo(uIArena);
		AddRedPointListener(uIArena);
		UIWaiting.Close();
	}

	/// <summary>
	/// Registers three red-point types. Each forwards the node's type and its "default" visibility
	/// to the view.
	/// </summary>
	private void AddRedPointListener(UIArena arenaView)
	{
		RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.ARENA_WINDOW_BATTLE_LOG, arenaView, delegate(RedPointNode node)
		{
			arenaView.SetRedPointState(node.GetNodeType(), node.IsShow("default"));
		});
		RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.ARENA_WINDOW_SUM_POINT, arenaView, delegate(RedPointNode node)
		{
			arenaView.SetRedPointState(node.GetNodeType(), node.IsShow("default"));
		});
		RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.ARENA_WINDOW_RANK_REWARD_POINT, arenaView, delegate(RedPointNode node)
		{
			arenaView.SetRedPointState(node.GetNodeType(), node.IsShow("default"));
		});
	}

	/// <summary>
	/// Only BuyTimes and ResetCDTime show a cost; ChangeEnemy and Invalid pass 0.
	/// </summary>
	private void UpdateOprationInfo(UIArena arenaView)
	{
		if (arenaView == null)
		{
			return;
		}
		ResetBtnType resetBtnType = GetResetBtnType();
		switch (resetBtnType)
		{
		case ResetBtnType.BuyTimes:
			arenaView.RefreshOprationBtnAndConsumeLabel(resetBtnType, buyTimesCost);
			break;
		case ResetBtnType.ResetCDTime:
			arenaView.RefreshOprationBtnAndConsumeLabel(resetBtnType, resetcost);
			break;
		default:
			arenaView.RefreshOprationBtnAndConsumeLabel(resetBtnType, 0);
			break;
		}
	}

	/// <summary>
	/// Never returns Invalid. Example: remainCount 2 and cdTime 30 gives ResetCDTime; remainCount 2
	/// and cdTime 0 gives ChangeEnemy; remainCount 0 gives BuyTimes whatever cdTime is.
	/// </summary>
	private ResetBtnType GetResetBtnType()
	{
		ResetBtnType result = ResetBtnType.Invalid;
		if (m_MyArenaData.remainCount > 0)
		{
			if (m_MyArenaData.cdTime > 0)
			{
				return ResetBtnType.ResetCDTime;
			}
			return ResetBtnType.ChangeEnemy;
		}
		return ResetBtnType.BuyTimes;
	}

	/// <summary>
	/// Ignores a null view or one that is not a UIArena.
	/// </summary>
	private void InitCallback(GameFramework.View view)
	{
		if (!view)
		{
			return;
		}
		UIArena arenaView = view as UIArena;
		if (!arenaView)
		{
			return;
		}
		// First fills the view from cached data, then fills it again after a fresh GET_INFO, so it
		// shows something at once and is corrected when the reply arrives.
		RecoverArenaView(arenaView);
		RequestEnterArenaMainView(delegate
		{
			RecoverArenaView(arenaView);
		});
		AddRedPointListener(arenaView);
	}

	/// <summary>
	/// Rebinds the same three button handlers as ShowArenaView, because a re-created view does not
	/// keep the earlier ones.
	/// </summary>
	private void RecoverArenaView(UIArena arenaView)
	{
		if (!arenaView)
		{
			GameDebug.LogError("arenaView is null");
			return;
		}
		arenaView.UpdateData(m_MyArenaData.place, m_MyArenaData.maxPlace, m_MyArenaData.remainCount, m_MyArenaData.fighting, (int)m_MyArenaData.cdTime, m_MyArenaData.heros, m_EnemyList);
		arenaView.Refresh();
		arenaView.refreshEnemy(m_EnemyList);
		arenaView.SetRecordHandler(delegate
		{
			ReqArenaBattleRecord();
		});
		arenaView.SetAdjustHandler(delegate
		{
			ShowDefAdjustView();
		});
		arenaView.SetResetHandler(delegate
		{
			ResetBtnClicked();
		});
		UpdateOprationInfo(arenaView);
	}

	/// <summary>
	/// Stores the reply's attack list and the opponent's userId before ArenaFightStart reads them;
	/// GetArenaEnemyUUID returns this value afterwards.
	/// </summary>
	public void ReqMsgArenaFightPrepare(string userId, FashionUsed fashionUsing)
	{
		MsgArenaRequest msgArenaRequest = new MsgArenaRequest();
		msgArenaRequest.arenaType = eArenaType.ARENA_FIGHT_PREPARE;
		msgArenaRequest.userId = userId;
		RequestSender.SendMessage<MsgArenaRequest, MsgArenaResponse>(MsgDef.Command.PVP_BATTLE_ARENA, msgArenaRequest, delegate(int cmdId, int seqId, MsgArenaResponse msgResp)
		{
			m_HeroTempList = msgResp.atkList;
			m_ArenaEnemyUUID = msgResp.arenaData.userId;
			ArenaFightStart();
		});
	}

	public void ShowRankChangeView(HistoryRankingRise data)
	{
		// Equal rankings also select UpPlace; DownPlace is used only when currentRanking is below
		// historyRanking.
		ArenaTipType type = ((data.currentRanking >= data.historyRanking) ? ArenaTipType.UpPlace : ArenaTipType.DownPlace);
		ArenaRankTipView.ShowWithType(type, data.historyRanking, data.currentRanking, data.rankingUp, data.goldAward);
	}
}
