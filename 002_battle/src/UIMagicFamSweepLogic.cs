/*
 * Opens the sweep-result popup. Show turns the server's item list into a score total plus an item
 * list, stores them in the singleton's view data, then opens the view with InitViewEvent as its
 * open callback. InitViewEvent wires the hide action and pushes the data. Hiding closes the view,
 * checks whether the entered chapter now has a chest to open, and refreshes the main dungeon view.
 * Show, InitViewEvent and Hide each first hand off to a Lua function of the same name when one is
 * registered, skipping the C# path.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

//扫荡奖励的Logic
public class UIMagicFamSweepLogic
{
    private UIMagicFamSweepViewData m_viewData = new UIMagicFamSweepViewData();
    
    //获取Logic
    public static UIMagicFamSweepLogic Instance()
    {
        return SingletonPool.Get<UIMagicFamSweepLogic>();
    }
    //展示
    public static void Show(List<magicSecret.MSItemInfo> jsonData)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamSweepLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamSweepLogic", "Show", jsonData);
            return;
        }

        // A null list becomes empty so UpdateRewardData can loop over it. An empty list opens the
        // view with no items and a score of 0.
        if (jsonData == null || jsonData.Count == 0)
        {
            if (jsonData == null)
            {
                jsonData = new List<magicSecret.MSItemInfo>();
            }
        }

        // 刷新数据
        UpdateRewardData(jsonData);

        UIMagicFamSweepView.show(Instance().InitViewEvent);
    }

    //绑定事件和数据发布
    public void InitViewEvent(UIMagicFamSweepView view)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamSweepLogic", "InitViewEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamSweepLogic", "InitViewEvent", view);
            return;
        }

        if (view)
        {
            view.SetHideEvent(Instance().Hide);
            // Register must come before Fire, since Fire goes through the monitor that Register
            // creates.
            m_viewData.Register(view.UpdateView);
            m_viewData.Fire();
        }
    }
    //隐藏
    public void Hide(UIMagicFamSweepView view)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamSweepLogic", "Hide"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamSweepLogic", "Hide", view);
            return;
        }

        if (view)
        {
            // The chest check and the dungeon refresh below run even when view is null.
            UIManager.Instance.CloseView(view);
        }

        // 检查扫荡的章节是否出现了可开宝箱
        HideOrOpenBox();

        //刷新数据
        UnendingWarLogic.UpdateView();
    }

    //处理逻辑开启和关闭
    static void HideOrOpenBox()
    {
        // The chest screen opens only when the entered chapter's CanOpenBoxes has at least 2
        // entries and the first has itemNum of 1 or more. Any other case, including missing info,
        // logs an error instead.
        MagicChapterInfo info = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
        //只有在这一章有可打开的箱子的时候，才立刻打开箱子
        if (info != null && info.CanOpenBoxes != null && info.CanOpenBoxes.Count >= 2 && info.CanOpenBoxes[0].itemNum>=1)
        {
            UIMagicFamChestLogic.Show(true);
        }
        else
        {
            GameDebug.LogError("普通打开箱子时开箱子是数据异常，为空或种类数量小于2或可打开数量小于2！！！！！！");
        }
    }

    /// <summary>
    ///  扫荡的奖励列表刷新
    /// </summary>
    // 刷新数据
    static void UpdateRewardData(List<magicSecret.MSItemInfo> rewards)
    {
        //存储奖励
        List<TagItemInfo> list = new List<TagItemInfo>();
        int gotScore = 0;
        // Ids under 20 are not shown as items: those equal to UnendingWarLogic.SCOREID are summed
        // into the score and the rest are dropped. Ids of 20 and above go into the item list. Two
        // score-id entries of 30 and 20 give a score of 50.
        for (int i = 0; i < rewards.Count; i++)
        {
            TagItemInfo data = new TagItemInfo();
            // int.Parse throws FormatException if an itemID is not an integer string.
            data.itemID = int.Parse(rewards[i].itemID);
            data.itemNum = rewards[i].itemCount;
            if (data.itemID < 20)
            {
                if (data.itemID == UnendingWarLogic.SCOREID)
                {
                    gotScore += data.itemNum;
                }
            }
            else
            {
                list.Add(data);
            }
        }
        //传递数据
        Instance().m_viewData.refreshData(UIMagicFamChestLogic.MergeTagItemInfoData(list), gotScore);
    }
}
