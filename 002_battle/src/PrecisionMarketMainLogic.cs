/*
 * Drives the precision market window: it opens the view, wires its close button and pushes updates
 * through a PrecisionMarketMainViewData monitor whose callback is the view's UpdateView. Show,
 * SaveGetedReward and UpdateView hand the call to Lua when CSharpFunctionToLua.Check reports an
 * override, and then skip the C# path. The static helpers parse reward strings such as 1001*5,1002
 * into TagItemInfo lists and show them in the common reward window.
 */
using System.Collections.Generic;
using GameFramework;
using System;
using TargetSell;
using UnityEngine;

public class PrecisionMarketMainLogic
{
    PrecisionMarketMainViewData m_ViewData = new PrecisionMarketMainViewData();

    public static PrecisionMarketMainLogic Instance
    {
        get
        {
            return SingletonPool.Get<PrecisionMarketMainLogic>();
        }
    }

    public static void Show()
    {
        if (CSharpFunctionToLua.Check("PrecisionMarketMainLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("PrecisionMarketMainLogic", "Show");
            return;
        }

        PrecisionMarketMainView.Show(Instance.InitEvent);
    }

    /// <summary>
    /// May run twice per Show, with the same view or a null one. Register replaces the monitor, so
    /// handlers do not stack, and Fire draws the view at once.
    /// </summary>
    void InitEvent(PrecisionMarketMainView view)
    {
        if (view)
        {
            view.SetCloseBtnEvent(ClickCloseBtn);
            m_ViewData.Register(view.UpdateView);
            m_ViewData.Fire();
        }
    }

    void ClickCloseBtn()
    {
        UIManager.Instance.CloseView(ViewID.PrecisionMarketMainView);
    }

    public void SaveGetedReward(int id)
    {
        if (CSharpFunctionToLua.Check("PrecisionMarketMainLogic", "SaveGetedReward"))
        {
            CSharpFunctionToLua.CallLuaFunction("PrecisionMarketMainLogic", "SaveGetedReward", id);
            return;
        }

        m_ViewData.SaveGetedReward(id);
    }

    public List<int> GetGetedReward()
    {
        return m_ViewData.GetedReward;
    }

    public void UpdateView()
    {
        if (CSharpFunctionToLua.Check("PrecisionMarketMainLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("PrecisionMarketMainLogic", "UpdateView");
            return;
        }

        // Fires only while the window is open, so updates that arrive while it is closed do no
        // drawing.
        View view = UIManager.Instance.GetView(ViewID.PrecisionMarketMainView);
        if (view)
        {
            m_ViewData.Fire();
        }
    }

    public static List<TagItemInfo> GetRewardItems(string str)
    {
        // Entries are comma separated and take the form id*count, with count 1 when omitted:
        // 1001*5,1002 gives (1001,5) and (1002,1). A non-numeric part, including an empty string,
        // makes int.Parse throw, and null input throws on Split.
        List<TagItemInfo> listDatas = new List<TagItemInfo>();
        string[] strs = str.Split(',');
        foreach (string s in strs)
        {
            string[] strsNum = s.Split('*');
            TagItemInfo info = new TagItemInfo();
            info.itemID = int.Parse(strsNum[0]);
            if (strsNum.Length <= 1)
            {
                info.itemNum = 1;
            }
            else
            {
                info.itemNum = int.Parse(strsNum[1]);
            }
            listDatas.Add(info);

        }
        return listDatas;
    }

    static List<TagItemInfo> GetRewardItems(List<string> strs)
    {
        // Merges several reward strings, adding counts per item id: 1001*5 and 1001*2,1002 give
        // 1001 with 7 and 1002 with 1.
        Dictionary<int, int> mapDatas = new Dictionary<int, int>();
        if (strs != null && strs.Count > 0)
        {
            for (int i = 0; i < strs.Count; i++)
            {
                List<TagItemInfo> listDatas = GetRewardItems(strs[i]);

                if (listDatas != null && listDatas.Count > 0)
                {
                    for (int j = 0; j < listDatas.Count; j++)
                    {
                        if (mapDatas.ContainsKey(listDatas[j].itemID))
                        {
                            mapDatas[listDatas[j].itemID] += listDatas[j].itemNum;
                        }
                        else
                        {
                            mapDatas.Add(listDatas[j].itemID, listDatas[j].itemNum);
                        }
                    }
                }
            }
        }

        List<TagItemInfo> listInfos = new List<TagItemInfo>();
        foreach (KeyValuePair<int, int> pair in mapDatas)
        {
            TagItemInfo info = new TagItemInfo();
            info.itemID = pair.Key;
            info.itemNum = pair.Value;
            listInfos.Add(info);
        }

        return listInfos;
    }

    public static void ShowRewards(string strs)
    {
        List<TagItemInfo> listInfos = GetRewardItems(strs);
        if (listInfos == null || listInfos.Count == 0)
        {
            GameDebug.LogError("获取奖励数据为空。。。");
            return;
        }

        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, listInfos, true, string.Empty, null, true, null, false, false, null, false);
    }
}
