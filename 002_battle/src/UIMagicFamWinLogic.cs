/*
 * Prepares and opens the dungeon victory popup. Show fills the singleton's view data from the
 * battle result items, then opens the view with InitViewEvent, which wires the damage and return
 * buttons and pushes the data. Besides the item list, it reads the dungeon config keyed by the
 * entered dungeon and difficulty, the star level from the battle clearing data and the main role's
 * level, so all of these must already be set when Show runs. Returning clears battle data, raises
 * the battle-end event and reopens the dungeon main screen.
 */
using UnityEngine;
using System.Collections.Generic;
using magicSecret;
using battle;
using UIEventSystem;
using GameFramework;

//胜利小界面的Logic
public class UIMagicFamWinLogic
{
    private UIMagicFamWinViewData m_viewData = new UIMagicFamWinViewData();

    //获取Logic
    public static UIMagicFamWinLogic Instance()
    {
        return SingletonPool.Get<UIMagicFamWinLogic>();
    }

    //show出来之前的准备工作，需要前置战斗逻辑配合
    public static void Show(List<MSItemInfo> data)
    {
        // When the Lua check passes, the list goes to Lua and neither the data nor the view is set
        // up here.
        if (CSharpFunctionToLua.Check("UIMagicFamSweepLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamSweepLogic", "Show", data);
            return;
        }
        Instance().SplitAndRefreshData(data);
        UIMagicFamWinView.show(Instance().InitViewEvent);
    }

    //绑定事件和数据发布
    void InitViewEvent(UIMagicFamWinView view)
    {
        if (view)
        {
            view.SetClickHurtEvent(Instance().OnClickHurt);
            view.SetClickReturnEvent(Instance().OnClickReturn);
            m_viewData.Register(view.UpdateView);
            m_viewData.Fire();
        }
    }

    //分割刷新数据
    void SplitAndRefreshData(List<MSItemInfo> datas)
    {
        // The config key is the entry dungeon and the difficulty joined by an underscore; for
        // example, dungeon 12 on difficulty 3 gives "12_3".
        string dungeonID = UnendingWarLogic.entryDungeon.ToString() + "_" + UnendingWarLogic.dungeonDifficulty.ToString();
        DungeonsDataCfg dagInfo = ICfgHelper<DungeonDataCfgHelper,DungeonsDataCfg>.instance.GetCfg(dungeonID);

        //分割
        int score = 0;
        int money = 0;
        int integral = dagInfo.Score;
        int starNum = BattleResultLogicMgr.clearingData.starLevel;
        int level = NSGameData.GameData.MainRole.Level;

        if (datas != null && datas.Count > 0)
        {
            List<tagItemData> rewards = new List<tagItemData>();
            for (int i = 0; i < datas.Count; i++)
            {
                TagItemInfo data = new TagItemInfo();
                data.itemID = int.Parse(datas[i].itemID);
                data.itemNum = datas[i].itemCount;
                // Ids under 20 are amounts, not items. Id 8 sets score and id 4 sets money; each
                // is overwritten rather than summed if it repeats, and other small ids are
                // dropped. Ids of 20 and above become reward items.
                if (data.itemID < 20)
                {
                    if (data.itemID == 8)
                    {
                        score = data.itemNum;
                    }
                    else if (data.itemID == 4)
                    {
                        money = data.itemNum;
                    }
                }
                else
                {
                    tagItemData forRewards = new tagItemData();
                    forRewards.modelId = data.itemID;
                    forRewards.count = data.itemNum;
                    rewards.Add(forRewards);
                }
            }
            //刷新数据
            m_viewData.refreshData(level, starNum, score, money, integral, rewards);
        }
        else
        {
            // refreshData takes level, stars, coin, exp, integral and items in that order, so the
            // id-8 amount lands in coin and the id-4 amount in exp. With no items, the reward list
            // is null rather than empty.
            m_viewData.refreshData(level, starNum, score, money, integral, null);
        }
    }

    //点击查看伤害之后的操作
    void OnClickHurt()
    {
        // The damage view opens only when the open-level check passes for BATTLE_WIN_HURT_DATA.
        if (OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.BATTLE_WIN_HURT_DATA, true))
        {
            HurtInfoLogic.ShowView();
        }
    }

    //点击返回之后执行的操作
    void OnClickReturn()
    {
        //清理战斗数据
        BattleDataMgr.Instance.ClearBattleData();
        // Battle data is cleared before the battle-end event is raised and the dungeon main screen
        // is shown.
        UIEventMgr.Raise(BattleEnums.eBattleStatus.BattleEnd.ToString(), null);
        //显示魔境副本主界面
        UIMagicFamDekaronLogic.show();
    }
}
