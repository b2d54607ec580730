/*
 * Drives the group secret entry screen. It fetches main-screen data from the server, opens
 * GroupSecretEntryView, wires its buttons and rebuilds the slot list that reaches the view through
 * m_ViewData. Show checks group membership and requests OPEN_MAIN_VIEW, and it opens the view with
 * InitViewEvent only after a successful response; later showings and UpdateViewDataAndFire repeat
 * the request and refire the data. The plunder button either reopens the stored enemy mine or pays
 * for a new match, with the view's effect playing around SendMatchEnemyRequest. Show and the
 * request methods first offer each call to a Lua replacement.
 */
using System.Collections.Generic;
using groupSecret;
using UnityEngine;

public class GroupSecretEntryLogic
{
    private const int totalCount = 4;

	private GroupSecretEntryViewData m_ViewData = new GroupSecretEntryViewData();

	public static GroupSecretEntryLogic Instance()
	{
		return SingletonPool.Get<GroupSecretEntryLogic>();
	}
	
	public static void Show()
	{

        // When CSharpFunctionToLua.Check reports a Lua version of this method, the call is
        // forwarded with its arguments and the C# body is skipped. GetMainViewInfoFromServer,
        // UpdateViewDataAndFire and SendMatchEnemyRequest open with the same guard.
        if (CSharpFunctionToLua.Check("GroupSecretEntryLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretEntryLogic", "Show", new object[0]);

            return;
        }

		if (!UserGroupDataHolder.Instance.hasGroup())
		{
			UIMsgTips.Show(GroupSecretUtil.GroupCheck);
			return;
		}
		
        Instance().GetMainViewInfoFromServer(() =>
            {
                GroupSecretEntryView.show(Instance().InitViewEvent);
            });
	}

	public void GetMainViewInfoFromServer(System.Action recvSuccAction)
	{
		if (CSharpFunctionToLua.Check("GroupSecretEntryLogic", "GetMainViewInfoFromServer"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretEntryLogic", "GetMainViewInfoFromServer", new object[] { recvSuccAction });
			return;
		}

		GroupSecretCommonReqMsg req = new GroupSecretCommonReqMsg();
		req.reqType = RequestType.OPEN_MAIN_VIEW;
		
		req.version = GroupSecretVersionData.getVersionAsJson();
		// Any tipMsg is shown, and recvSuccAction runs only when isSuccess is set, so a failed
		// request opens or refreshes nothing.
		System.Action<int, int, GroupSecretCommonRspMsg> action = (arg1, arg2, resp) =>
		{
			
			if (!string.IsNullOrEmpty(resp.tipMsg))
			{
				UIMsgTips.Show(resp.tipMsg);
			}
			
			if(resp.isSuccess)
			{
				recvSuccAction();
			}
		};
		
		RequestSender.SendMessage<GroupSecretCommonReqMsg, GroupSecretCommonRspMsg> (MsgDef.Command.GROUP_SECRET_COMMON,req, action);
	}


    /// <summary>
    /// Handlers are attached, the data is built and UpdateView is registered before the first Fire,
    /// so that first Fire already reaches the view.
    /// </summary>
    private void InitViewEvent(GroupSecretEntryView view)
    {
        if (view)
        {
            view.SetOnViewShowEvent(OnViewShowEvent);
            view.SetHideBtnEvent(ClickHideEvent);
            view.SetPlunderBtnEvent(ClickPlunderEvent);
			view.SetRecordBtnEvent(ClickRecordEvent);
			view.SetRuleBtnEvent (ClickRuleEvent);
			view.OnEnergyLongPress();

			SetViewData(view);
			m_ViewData.Register(view.UpdateView);
			m_ViewData.Fire();
        }
    }

	/// <summary>
	/// Every later showing fetches the main data again before rebuilding it and firing it.
	/// </summary>
	private void OnViewShowEvent(GroupSecretEntryView view)
	{
		GetMainViewInfoFromServer(() =>
            {
                SetViewData(view);
                m_ViewData.Fire();
            });
	}

	public void UpdateViewDataAndFire()
	{
		if (CSharpFunctionToLua.Check("GroupSecretEntryLogic", "UpdateViewDataAndFire"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretEntryLogic", "UpdateViewDataAndFire", new object[0]);
			return;
		}

		GroupSecretEntryView view = GameFramework.UIManager.Instance.GetView(ViewID.UI_GroupSecretEntry) as GroupSecretEntryView;
		// Nothing is requested unless the entry view exists and is currently showing.
		if (null == view || !GameFramework.UIManager.Instance.IsOnShowing(ViewID.UI_GroupSecretEntry))
		{
			return;
		}
		
		GetMainViewInfoFromServer(() =>
            {
                SetViewData(view);
                m_ViewData.Fire();
            });
	}

	/// <summary>
	/// 关闭
	/// </summary>
	/// <param name="view">View.</param>
    private void ClickHideEvent(GroupSecretEntryView view)
	{
        if (view)
		{
            GameFramework.UIManager.Instance.CloseView(view);
		}
	}

	private void ClickRecordEvent()
	{
		GroupSecretRecordLogic.Instance.ShowView ();
	}

	private void ClickRuleEvent()
	{
		GroupSecretRuleView.Show (GroupSecretLogic.Instance.InitRuleView);
	}

	private void ClickPlunderEvent(GroupSecretEntryView view)
	{
        // With no stored enemy mine a new match is paid for; otherwise the stored mine is reopened
        // while its protection time lasts.
        SecretBaseInfoSynData matchInfo = SecretBaseInfoSynDataHolder.Instance.GetEnemySecretInfo();
        if (matchInfo == null)
		{
			int totalCost = GroupSecretUtil.CalMatchEnemyCost();

            // When checkEnoughByType returns true the click ends here, before any effect or
            // request.
            if (GameUtil.checkEnoughByType(eSpecialItemId.Coin, totalCost))
            {
                return;
            }

            if (view)
            {
                // The effect plays first. Its finish callback sends the match request, and the
                // answer stops the effect and opens the enemy view only when a mine was found.
                view.PlunderEffectShow(() =>
                {
                    GameDebug.Log("特效播完了。。。");
                    SendMatchEnemyRequest((find) =>
                    {
                        view.PlunderEffectEnd();

                        if (find)
                        {
                            GroupSecretEnermyLogic.Show();
                        }
                    });
                });
            }
        }
		else
		{
            // Example: ProtectTime 10 gives 600 seconds. A mine created 450 seconds ago has 150
            // left and is reopened, while one created 700 seconds ago clamps to 0 and starts a new
            // match.
            int passTime = (int)((TimeUtil.GetServerTime() - matchInfo.CreatTime) / 1000);
            GroupSecretResourceCfg resCfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(matchInfo.CfgId.ToString());
			int leftTime = System.Math.Max(0, resCfg.ProtectTime * 60 - passTime);

			// A CreatTime of 0 also reopens the stored mine, whatever leftTime came out as.
			if((leftTime > 0 && matchInfo.CreatTime > 0) || matchInfo.CreatTime == 0)
            {
                GroupSecretEnermyLogic.Show();
            }
            else
            {
                int totalCost = GroupSecretUtil.CalMatchEnemyCost();

                if (GameUtil.checkEnoughByType(eSpecialItemId.Coin, totalCost))
                {
                    return;
                }

                if (view)
                {
                    view.PlunderEffectShow(() =>
                    {
                        GameDebug.Log("特效播完了。。。");
                        SendMatchEnemyRequest((find) =>
                        {
                            view.PlunderEffectEnd();

                            if (find)
                            {
                                GroupSecretEnermyLogic.Show();
                            }
                        });
                    });
                    // Returning here keeps the re-match path from also showing the finished-mine
                    // tip.
                    return;
                }
            }

			// Reached after the stored mine was reopened, or when the re-match path had no live
			// view; a finished mine then also shows GainRewardFirst.
			if(matchInfo.IsFinish)
			{
				UIMsgTips.Show(GroupSecretUtil.GainRewardFirst);
			}
		}
	}
    
	public void SendMatchEnemyRequest(System.Action<bool> successAction)
	{
		if (CSharpFunctionToLua.Check("GroupSecretEntryLogic", "SendMatchEnemyRequest"))
		{
			CSharpFunctionToLua.CallLuaFunction("GroupSecretEntryLogic", "SendMatchEnemyRequest", new object[] { successAction });
			return;
		}

		GroupSecretMatchCommonReqMsg req = new GroupSecretMatchCommonReqMsg();
		req.reqType = MatchRequestType.SEARCHING_ENEMY;

		req.version = GroupSecretVersionData.getVersionAsJson ();
		System.Action<int, int, GroupSecretMatchCommonRspMsg> action = (arg1, arg2, resp) =>
		{
			if (!string.IsNullOrEmpty(resp.tipMsg))
			{
				UIMsgTips.Show(resp.tipMsg);
			}
			// true is reported only when isSuccess holds and searchingRspMsg is present, and a
			// failed response reports false.
			if(resp.isSuccess)
            {
				if (resp.searchingRspMsg != null)
                {
					GameDebug.Log("需找敌人矿洞成功。。。。。");
					successAction(true);
				}

			}
			else
			{
				GameDebug.Log("需找敌人矿洞fail。。。。。");
				successAction(false);
			}
		};
		
		RequestSender.SendMessage<GroupSecretMatchCommonReqMsg, GroupSecretMatchCommonRspMsg> (MsgDef.Command.GROUP_SECRET_MATCH,req, action);
	}

    /// <summary>
    /// Real mines come first, then placeholders fill the missing positions 1 to totalCount until
    /// the list holds totalCount entries. The list is stored with the key counts and the panel
    /// depth.
    /// </summary>
    private void SetViewData(GroupSecretEntryView view)
    {
        List<SecretBaseInfoSynData> mineData = SecretBaseInfoSynDataHolder.Instance.GetAllSecretInfo();
        int curKeyCount = UserGroupSecretBaseDataHolder.Instance.getUserGroupSecretBaseData().KeyCount;
        int totalKeyCount = ICfgHelper<GroupSecretBaseCfgHelper, GroupSecretBaseCfg>.instance.GetOnlyOneCfg().KeyRecoveryLimit;
        List<SecretBaseInfoDetail> details = new List<SecretBaseInfoDetail>();
		
		string nextVip;
		int count =	GetMaxCount(out nextVip);
		GameDebug.Log(string.Format (ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("618").Text, count));
		
        if (mineData != null && mineData.Count > 0)
        {
            foreach (var item in mineData)
            {
                // Only mines whose view type is Defen or Reward take a slot.
                if (item.ViewType != GroupSecretViewType.Defen && item.ViewType != GroupSecretViewType.Reward)
                {
                    continue;
                }
				
				// Mines at a position beyond the privilege count are logged and left out.
				if(item.CurPos > count)
				{
					GameDebug.LogError(string.Format (ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("619").Text,item.CurPos,count));
					continue;
				}
				
                GroupSecretResourceCfg resCfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(item.CfgId.ToString());
                if (resCfg == null)
                {
                    GameDebug.LogError("GroupSecretResourceCfg 中没有id为 " + item.CfgId + " 的配置。。。");
                    continue;
                }

				SecretBaseInfoDetail detail = new SecretBaseInfoDetail(item, 0, item.CurPos);
				details.Add(detail);
            }
        }

        // Placeholders beyond count carry the digits read from GetMaxCount's chargeType, or the
        // player's VIP plus one when no number can be read.
        int nextLevel = NSGameData.GameData.MainRole.Vip + 1;
        int tempLevel = nextLevel;
        if (GetNextVipLevel(nextVip, out tempLevel))
        {
            nextLevel = tempLevel;
        }
		
        // Example with count 2 and one mine at position 1: position 2 becomes a placeholder with 0
        // because the list holds 1 entry. Positions 3 and 4 get nextLevel because the list size,
        // not i, is compared with count, and the loop stops at 4 entries.
        if(details.Count < totalCount)
		{
			for(int i=1;i<=totalCount;i++)
			{
				bool contain = false;
				foreach (var item in details)
				{
					if(item.curPos == i)
					{
						contain = true;
						break;
					}
				}
				
				if(!contain)
				{
                    if (details.Count < count)
                    {
                        SecretBaseInfoDetail detail = new SecretBaseInfoDetail(null, 0, i);
                        details.Add(detail);
                    }
                    else
                    {
                        SecretBaseInfoDetail detail = new SecretBaseInfoDetail(null, nextLevel, i);
                        details.Add(detail);
                    }
				}

				if(details.Count >= totalCount)
				{
					break;
				}
			}
		}
		
        UIPanel panel = view.GetComponent<UIPanel>();

        // Without a UIPanel, m_ViewData keeps its previous values.
        if (null == panel)
        {
            GameDebug.LogError(string.Format("This view {0} dont have a Panel..", view));
            return;
        }

        m_ViewData.SetViewData(details, totalKeyCount, curKeyCount, panel.depth);
    }
    
	/// <summary>
	/// Joins every numeric character of nextStr in order and parses the result, so "a1b2" gives 12
	/// and returns true. No digits, or a number too large for int, returns false with nextVip 0.
	/// </summary>
	private bool GetNextVipLevel(string nextStr,out int nextVip)
	{
		nextVip = 0;
		
        List<char> chars = new List<char>();
        char[] cs = nextStr.ToCharArray();
        foreach (var c in cs)
        {
            if (System.Char.IsNumber(c))
            {
                chars.Add(c);
            }
        }
		
        if (chars.Count > 0)
        {
            string nextStirng = string.Empty;
            foreach (var c in chars)
            {
                nextStirng += c;
            }

            if (int.TryParse(nextStirng, out nextVip))
            {
                return true;
            }
        }
		
		return false;
	}
	
	/// <summary>
	/// Reads the first entry named mysteryChallengeCount from the sampled groupData and returns its
	/// value and chargeType. Without that entry the count stays 1 and nextVip stays empty; an
	/// unparsable value gives 0, because TryParse zeroes its output on failure.
	/// </summary>
	private int GetMaxCount(out string nextVip)
	{
		nextVip = string.Empty;
		int mysteryChallengeCount = 1;
		FRP.IEventStream<Privilege.PrivilegeProperty> data = Privilege.PrivilegeDataMgr.groupData;
		Privilege.PrivilegeProperty item = data.Sample();
		List<Privilege.PrivilegeValue> values = item.kv;
		foreach(var value in values)
		{
			if(value.name == "mysteryChallengeCount")
			{
				int.TryParse(value.value,out mysteryChallengeCount);
				nextVip = value.chargeType;
				break;
			}
		}

		return mysteryChallengeCount;
	}
}
