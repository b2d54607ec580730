/*
 * Opens the PVE entry window and can route the player straight into one PVE copy type. Most public
 * methods first ask CSharpFunctionToLua.Check whether a Lua version exists. If it does, they pass
 * their arguments to Lua and skip the C# body. GoIntoPve shows the entry view, remembers copyType,
 * sends that type's request and sets isIntoPve. When ShowView then receives the activity list, it
 * either opens the entry view or sends the copy-type request again. The static view,
 * m_PveDataList, copyType, gainData and isIntoPve are shared state across these calls.
 */
using System;
using System.Collections.Generic;
using PveService;

public class PVEEntryLogic
{
    
	/// <summary>
	/// The entry view being tracked. It is reassigned by show, ShowView and the ShowHistoryCopyView
	/// activation callback, and closed by OnButtonBackClose.
	/// </summary>
	private static UIPVEEntryView view;
	
	
	/// <summary>
	/// Opens the entry view with ShowHistoryCopyView as its activation handler, which fills it from
	/// m_PveDataList, then hooks the red-point listeners on the returned view.
	/// </summary>
	public static void show(Action callback = null)
	{
		if (CSharpFunctionToLua.Check("PVEEntryLogic", "show")) {
			CSharpFunctionToLua.CallLuaFunction("PVEEntryLogic", "show", new object[]{callback});
			return;
		}
		view = UIPVEEntryView.Show(new GameFramework.UIActiveEvent(ShowHistoryCopyView));
		AddRedPointListener(view);
	}
	
	
	/// <summary>
	/// Caches the activity list so a later activation through ShowHistoryCopyView can redraw from
	/// it. The view is refreshed at once only if it exists and IsOnShowing is true.
	/// </summary>
	public static void updateView(List<PveActivity> list)
	{
		if (CSharpFunctionToLua.Check("PVEEntryLogic", "updateView")) {
			CSharpFunctionToLua.CallLuaFunction("PVEEntryLogic", "updateView", new object[]{list});
			return;
		}
		// Clearing first keeps the cache equal to the latest list instead of appending to earlier
		// ones.
		m_PveDataList.Clear();
		m_PveDataList.AddRange(list);
		if (view && view.IsOnShowing) {
			view.initData(list);
		}
	}
	
	
	public static bool isInit;
	
	/// <summary>
	/// Handles the activity list. Without a pending GoIntoPve, it opens the entry view with the
	/// list. With one pending, it looks for an activity of the remembered copyType whose
	/// remainSeconds is zero or below. For example, with copyType 3 and an entry {copyTpe 3,
	/// remainSeconds 0}, it skips the view and calls sendMsgByCopyType(3). If no entry matches, the
	/// view opens as in the first case.
	/// </summary>
	public static void ShowView(List<PveActivity> list)
	{
		if (CSharpFunctionToLua.Check("PVEEntryLogic", "ShowView")) {
			CSharpFunctionToLua.CallLuaFunction("PVEEntryLogic", "ShowView", new object[]{list});
			return;
		}
		isInit = false;
		if (!isIntoPve) {
			view = UIPVEEntryView.Show(new GameFramework.UIActiveEvent(ShowHistoryCopyView));
			if (view) {
				view.initData(list);
				AddRedPointListener(view);
			}
			return;
		}
		bool pveOpened = false;
		PveActivity pveActivity = null;
		int i = 0;
		int count = list.Count;
		// Null entries are skipped. The loop runs to the end, but only whether some entry matched
		// affects the result.
		while (i < count) {
			pveActivity = list[i];
			if (pveActivity != null && pveActivity.copyTpe == copyType && pveActivity.remainSeconds <= 0) {
				pveOpened = true;
			}
			i++;
		}
		if (!pveOpened) {
			view = UIPVEEntryView.Show(new GameFramework.UIActiveEvent(ShowHistoryCopyView));
			view.initData(list);
			AddRedPointListener(view);
		} else {
			sendMsgByCopyType(copyType);
		}
		// Clearing the flag makes the next ShowView a plain open until GoIntoPve sets it again.
		isIntoPve = false;
	}
	
	
	public static void OnButtonBackClose(UnityEngine.GameObject source)
	{
		if (CSharpFunctionToLua.Check("PVEEntryLogic", "OnButtonBackClose")) {
			CSharpFunctionToLua.CallLuaFunction("PVEEntryLogic", "OnButtonBackClose", new object[]{source});
			return;
		}
		GameFramework.UIManager.Instance.CloseView(view);
	}

	
	/// <summary>
	/// Set by GoIntoPve and consumed by ShowView to choose between showing the entry list and
	/// entering the chosen copy.
	/// </summary>
	private static bool isIntoPve = false;
	
	private static List<PveService.PveActivity> m_PveDataList = new List<PveService.PveActivity>();
	
	/// <summary>
	/// Requests fresh PVE info, throttled by Unity's Time.time. A call within 3 seconds of the last
	/// send returns without sending. For example, after a send at 10.0, a call at 12.5 is dropped
	/// and lastSend stays 10.0. Because lastSend starts at 0, calls before Time.time reaches 3 are
	/// dropped too.
	/// </summary>
	public static void PVEBackSend()
	{
		if (CSharpFunctionToLua.Check("PVEEntryLogic", "PVEBackSend")) {
			CSharpFunctionToLua.CallLuaFunction("PVEEntryLogic", "PVEBackSend", new object[0]);
			return;
		}
		if (UnityEngine.Time.time - lastSend < 3.0f) {
			return;
		}
		NetMsg_Pve.SendMsgPveInfo(null);
		lastSend = UnityEngine.Time.time;
	}
	
	private static float lastSend = 0f;
	
	/// <summary>
	/// Activation callback given to UIPVEEntryView.Show. It re-captures the view and, when the
	/// cache has entries, redraws it and re-adds the red-point listeners. With an empty cache the
	/// view is stored but left unfilled.
	/// </summary>
	private static void ShowHistoryCopyView(GameFramework.View baseView)
	{
		view = baseView as UIPVEEntryView;
		if (view && m_PveDataList.Count > 0) {
			view.initData(m_PveDataList);
			AddRedPointListener(view);
		}
	}
	
	/// <summary>
	/// Registers one red-point handler for each of three types, each tied to a hot-point slot:
	/// battle tower to 7, magic secret score reward to 6, team battle to 8. The handlers capture
	/// this parameter, not the static field, so each keeps updating the view it was registered
	/// with. Each rechecks the node type and non-null view before applying node.IsShow().
	/// </summary>
	private static void AddRedPointListener(UIPVEEntryView view)
	{
		InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.PVE_WINDOW_BATTLE_TOWER, view, delegate(InterLayer.RedPointNode node) {
			CONFIG_RedPoint.RedPointMap.RedPointType nodeType = node.GetNodeType();
			if (nodeType == CONFIG_RedPoint.RedPointMap.RedPointType.PVE_WINDOW_BATTLE_TOWER && null != view) {
				view.UpdateHotPoint(7, node.IsShow());
			}
		});
		InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.PVE_MAGIC_SECRET_SCORE_REWARD, view, delegate(InterLayer.RedPointNode node) {
			CONFIG_RedPoint.RedPointMap.RedPointType nodeType = node.GetNodeType();
			if (nodeType == CONFIG_RedPoint.RedPointMap.RedPointType.PVE_MAGIC_SECRET_SCORE_REWARD && null != view) {
				view.UpdateHotPoint(6, node.IsShow());
			}
		});
		InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.PVE_TEAMBATTLE, view, delegate(InterLayer.RedPointNode node) {
			CONFIG_RedPoint.RedPointMap.RedPointType nodeType = node.GetNodeType();
			if (nodeType == CONFIG_RedPoint.RedPointMap.RedPointType.PVE_TEAMBATTLE && null != view) {
				view.UpdateHotPoint(8, node.IsShow());
			}
		});
	}
	
	/// <summary>
	/// Opens the entry view, records type, sends that type's request, and then sets isIntoPve so
	/// the next ShowView can enter the copy instead of only listing it.
	/// </summary>
	public static void GoIntoPve(int type)
	{
		if (CSharpFunctionToLua.Check("PVEEntryLogic", "GoIntoPve")) {
			CSharpFunctionToLua.CallLuaFunction("PVEEntryLogic", "GoIntoPve", new object[]{type});
			return;
		}
		PVEEntryLogic.show();
		copyType = type;
		sendMsgByCopyType(copyType);
		isIntoPve = true;
	}
	
	/// <summary>
	/// Copy type remembered for ShowView's check. sendMsgByCopyType acts only on values 2 to 7.
	/// </summary>
	private static int copyType;
	
	private static EquipItemGainDataTrial gainData;
	
	/// <summary>
	/// Level gate. The type is mapped to an open-level category, and a main role below that
	/// category's minLevel gets a tip with the limit formatted into config text 719, with nothing
	/// sent. At exactly minLevel the call proceeds.
	/// </summary>
	public static void GoIntoPveWithLvCheck(int type, EquipItemGainDataTrial gainDataTrial = null)
	{
		if (CSharpFunctionToLua.Check("PVEEntryLogic", "GoIntoPveWithLvCheck")) {
			CSharpFunctionToLua.CallLuaFunction("PVEEntryLogic", "GoIntoPveWithLvCheck", new object[]{type, gainDataTrial});
			return;
		}
		eOpenLevelType openLvType = GetOpenLevelType(type);
		int lvLimit = OpenLevelLimitHelper.instance.GetOpenLevelLimitCfg(openLvType).minLevel;
		if (NSGameData.GameData.MainRole.Level < lvLimit) {
			UIMsgTips.Show(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("719").Text, lvLimit));
			return;
		}
		// gainData is stored before GoIntoPve sends its request, so for type 4 that request carries
		// it; sendMsgByCopyType clears it after use.
		gainData = gainDataTrial;
		PVEEntryLogic.GoIntoPve(type);
	}
	
	/// <summary>
	/// Returns the lowest minLevel over the categories of all non-null PVE copy entries, or -1 when
	/// there are none. For example, categories needing 20, 15 and 30 give 15. The levelLimit &lt; 0
	/// test lets the first non-null entry set the starting value.
	/// </summary>
	public static int getMineOpenLevel()
	{
		int levelLimit = -1;
		eOpenLevelType activityType = eOpenLevelType.TRIAL;
		List<CONFIG_pve.copyEntry> list = CopyInfoCfgHelper.Instance.GetPVECopyEntryList();
		int count = list.Count;
		CONFIG_pve.copyEntry cfg = null;
		for (int i = 0; i < count; i++) {
			cfg = list[i];
			if (cfg == null) {
				continue;
			}
			eOpenLevelType type = getOpenLevelType(cfg);
			int tmp = OpenLevelLimitHelper.instance.GetOpenLevelLimitCfg(type).minLevel;
			if (levelLimit < 0 || tmp < levelLimit) {
				levelLimit = tmp;
				activityType = type;
			}
		}
		return levelLimit;
	}

    /// <summary>
    /// Maps a copy type to its open-level category: 3 to TRIAL, 4 to CELETRIAL, 5 to TOWER, 6 to
    /// COPY_TYPE_WARFARE, and both 7 and 25 to BATTLETOWER. 2 and every unlisted value give TRIAL2.
    /// </summary>
    public static eOpenLevelType GetOpenLevelType(int typeP)
    {
        eOpenLevelType openLvType = eOpenLevelType.TRIAL2;
        if (typeP == 2) {
            openLvType = eOpenLevelType.TRIAL2;
        } else if (typeP == 3) {
            openLvType = eOpenLevelType.TRIAL;
        } else if (typeP == 4) {
            openLvType = eOpenLevelType.CELETRIAL;
        } else if (typeP == 5) {
            openLvType = eOpenLevelType.TOWER;
        } else if (typeP == 6) {
            openLvType = eOpenLevelType.COPY_TYPE_WARFARE;
        } else if (typeP == 7 || typeP == 25) {
            openLvType = eOpenLevelType.BATTLETOWER;
        }

        return openLvType;
    }

	private static eOpenLevelType getOpenLevelType(CONFIG_pve.copyEntry cfg)
	{
		return PVEEntryLogic.GetOpenLevelType(cfg.copyType);
	}
	
	/// <summary>
	/// Sends the request or opens the view for one copy type. Types 2, 3 and 4 first set
	/// PVETrialLogic.showType, which PVETrialLogic.ShowInfo later uses to choose the card. Types 5
	/// and 6 send their own requests, and 7 opens the battle tower view directly. Any other value
	/// does nothing.
	/// </summary>
	private static void sendMsgByCopyType(int copyType)
	{
	    switch (copyType)
	    {
	        case 3:
	        {
                PVETrialLogic.showType = 3;

                NetMsg_Trial.SendTrailValley();
	        }
	            break;
            case 2:
                {
                    PVETrialLogic.showType = 2;

                    NetMsg_Trial.SendMsgOfTrialData();
                }
                break;
            case 4:
                {
                    PVETrialLogic.showType = 4;

                    NetMsg_Trial.SendMsgOfCelestialData(gainData); //数据请求
                    gainData = null;
                }
                break;
            case 5:
                {
                    NetMsg_Tower.SendMsgGetTowerPanel();
                }
	            break;
            case 6:
                {
                    NetMsg_UnendingWar.getInfoRequest();
                }
	            break;
	        case 7:
	            {
	                BattleTowerDataMgr.BattleTowerMainViewLogic.ShowBattleTowerMainView();
	            }
	            break;
	    }
	}
}
