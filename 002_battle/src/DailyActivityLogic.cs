/*
 * Runs the daily activity screen: it opens the daily view when the DAILY feature is open, fills
 * reward icons for a task, sends "go" clicks to the screen for each goto type, and sends
 * task-finish requests for claimable tasks. CloseShow, ShowReward, OnBtnGoClick and
 * OnBtnTaskItemClick first ask CSharpFunctionToLua whether a Lua override is registered under this
 * class and method name. If one is, they call it and return without running the C# body. The
 * static view reference is shared by RequestAndShow, the show callback and ShowTaskList.
 */
using UnityEngine;
using GameFramework;
using System;

public class DailyActivityLogic
{
    /// <summary>
    /// Cached daily view. ShowTaskList refreshes it only while it is showing.
    /// </summary>
    private static UIDailyView view = null;

    public static void RequestAndShow()
    {
        if (OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.DAILY))
        {
            // The view is stored both from Show's return value and from the callback, so whichever
            // assignment runs last is the one ShowTaskList uses.
            view = UIDailyView.Show(ShowHistoryCopyView);
        }
    }

    private static void ShowHistoryCopyView(View baseView)
    {
        // The `as` cast yields null when baseView is not a UIDailyView. That clears the cache, and
        // ShowTaskList then does nothing.
        view = baseView as UIDailyView;
    }

    public static void CloseShow()
    {
        if (CSharpFunctionToLua.Check("DailyActivityLogic", "CloseShow"))
        {
            CSharpFunctionToLua.CallLuaFunction("DailyActivityLogic", "CloseShow");
            return;
        }
        UIManager.Instance.CloseView(ViewID.UIDailyView);
    }

    //显示奖励
    public static void ShowReward(DailyActivityCfg taskCfg, GameObject rewardItemRoot)
    {
        if (CSharpFunctionToLua.Check("DailyActivityLogic", "ShowReward"))
        {
            CSharpFunctionToLua.CallLuaFunction("DailyActivityLogic", "ShowReward", taskCfg, rewardItemRoot);
            return;
        }

        // Clears the previous reward items so that repeated calls for different tasks do not stack
        // icons.
        rewardItemRoot.transform.DeleteAllChild();

        // The reward text is "itemId:count" pairs joined by ';'. For example, "3:50;1001:2"
        // creates two items, and the first shows icon 3 with label "X50". A non-numeric id makes
        // int.Parse throw, and a pair without ':' makes rewardValue[1] throw.
        string[] reward = taskCfg.reward.Split(';');
        for (int i = 0; i < reward.Length; i++)
        {
            string prefab = "Assets/UIPrefab/MainCity/Daily/PART_Sprite_reward.prefab";
            // Items come from the UI pool and are registered under UIDailyView.
            GameObject item = UIPoolManager.Instance.GetUIPrefab(prefab, ViewID.UIDailyView);
            UIUtility.AddChildToTarget(rewardItemRoot, item);

            string[] rewardValue = reward[i].Split(':');

            UITexture texture = item.transform.Find("Icon").GetComponent<UITexture>();
            GameUtil.LoadItemIcon(texture, int.Parse(rewardValue[0]));

            //显示数字
            BaseItemCfg cfg = ItemCfgHelper.instance.GetConfig(int.Parse(rewardValue[0]));

            item.transform.FindChild("Label").GetComponent<UILabel>().text = "X" + rewardValue[1];

            // Raises the label's depth by 200 from its current value, so it sorts above widgets
            // with lower depth.
            item.transform.FindChild("Label").GetComponent<UILabel>().depth += 200; ;

            // HunYu, Bg and Quality show only for soul stone items. A null cfg fails the `is`
            // test, so they stay hidden.
            item.transform.FindChild("HunYu").gameObject.SetActive(cfg is SoulStoneCfg);
            item.transform.FindChild("Bg").gameObject.SetActive(cfg is SoulStoneCfg);
            item.transform.FindChild("Quality").gameObject.SetActive(cfg is SoulStoneCfg);
        }
    }

    //控件贴边
    private static void setSpriteSize(UISprite sprite, int rewardType)
    {
        // Freeing the aspect first lets MakePixelPerfect apply the sprite's native size. Locking
        // to BasedOnHeight then makes the height assignment scale the width. For example, a native
        // 128x64 sprite with rewardType 4 ends up 48 high and 96 wide.
        sprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        sprite.MakePixelPerfect();
        sprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
        sprite.height = 64;
        if (rewardType == 4)
            sprite.height = 48;

        sprite.enabled = true;
    }

    //去完成
    public static void OnBtnGoClick(GameObject source)
    {
        if (CSharpFunctionToLua.Check("DailyActivityLogic", "OnBtnGoClick"))
        {
            CSharpFunctionToLua.CallLuaFunction("DailyActivityLogic", "OnBtnGoClick", source);
            return;
        }

        // The button's GameObject name must be the numeric GotoType value. A non-numeric name
        // throws FormatException, and a number that matches no case does nothing.
        int id = int.Parse(source.name);
        switch ((GotoType)id) {
            case GotoType.DailyGoto_DupNormal:
                //普通副本
                if (MainCopyLogic.IsShow()){
                    MainCopyLogic.Hide();
                }
                MainCopyLogic.ShowNormalCopyView();
                break;

            case GotoType.DailyGoto_DupElite:
                //精英副本
                if (MainCopyLogic.IsShow()){
                    MainCopyLogic.Hide();
                }
                MainCopyLogic.ShowEliteCopyView();     
                break;

            case GotoType.DailyGoto_GoldPoint:
                //金币点
                UIGoldpointLogic.instance.Show();
                break;

            case GotoType.DailyGoto_HeroSkillUpgrade:
                //英雄技能升级
                RoleLogic.ShowForAssistantUpgradeSkill();
                break;

            case GotoType.DailyGoto_Altar:
                //祭坛
                GambleCity.instance.Show();
                break;

            case GotoType.DailyGoto_HeroStrength:
                //英雄强化
                SpriteAttachMainLogic.Instance.ShowView(null);
                break;

            case GotoType.DailyGoto_JJZW:
                //竞技战位
                ArenaMgr.instance.EnterArenaMainView();
                break;

            case GotoType.DailyGoto_JBZD:
                //金币战地
                PVETrialLogic.showType = 3;
                NetMsg_Trial.SendMsgOfTrialData();
                break;

            case GotoType.DailyGoto_LQSG:
                //炼气山谷
                PVETrialLogic.showType = 2;
                NetMsg_Trial.SendTrailValley();
                break;

            case GotoType.DailyGoto_SCHJ:
                //碾尘幻境
                PVETrialLogic.showType = 4;
                NetMsg_Trial.SendMsgOfCelestialData(null);
                break;

            case GotoType.DailyGoto_Tower:
                //竞技塔
                NetMsg_Tower.SendMsgGetTowerPanel();
                break;

            case GotoType.DailyGoto_WJZH:
                //无尽征途 - 起伏战火
                string tipStr = "";
                // This entry checks its unlock level here. When it is locked, the tip text is
                // shown and the method returns before any request is sent.
                bool isOpen = OpenLevelLimitHelper.instance.CheckOpenShowTip(eOpenLevelType.COPY_TYPE_WARFARE, false, out tipStr);
                if (isOpen == false)
                {
                    UIMsgTips.Show(tipStr);
                    return;
                }
                NetMsg_UnendingWar.getInfoRequest();
                break;

            case GotoType.DailyGoto_GD:
                //公会
                GroupMainLogic.ShowGuildEntry();
                break;

            case GotoType.DailyGoto_BSHC:
                //宝石合成
                InlayLogic.show(NSGameData.GameData.MainRole.TemplateId);
                break;

            case GotoType.DailyGoto_FST:
                //封神台
                BattleTowerDataMgr.BattleTowerMainViewLogic.ShowBattleTowerMainView();
                break;

            case GotoType.DailyGoto_Magic:
                //法术系统
                MagicMainLogic.Show();
                break;

            case GotoType.DailyGoto_Friend:
                //助战
                UIFriendLogic.Show();
                break;

            case GotoType.DailyGoto_SQ:
                //神煅
                FixEquipMainLogic.Instance.Show();
                break;

            case GotoType.DailyGoto_Taoist:
                //道术
                TaoistMagic.TaoistDataMgr.TaoistLogic.ShowTaoistView();
                break;

            case GotoType.DailyGoto_GroupSecret:
                //公会秘境
                GroupSecretEntryLogic.Show();
                break;

            case GotoType.DailyGoto_PeakArena:
                //巅峰竞技场
                PeakArena.PeakArenaDataMgr.PeakArenaLogic.ShowPeakArenaView();
                break;
            case GotoType.DailyGoto_RandomBoss:
                //随机Boss
                RBMainLogic.Show();
                break;
            case GotoType.DailyGoto_TeamBattle://组队副本
                NetMsg_TeamBatlle.SendEntryView();
                break;
        }
    }

    //任务列表点击事件
    public static void OnBtnTaskItemClick(GameObject source)
    {
        if (CSharpFunctionToLua.Check("DailyActivityLogic", "OnBtnTaskItemClick"))
        {
            CSharpFunctionToLua.CallLuaFunction("DailyActivityLogic", "OnBtnTaskItemClick", source);
            return;
        }

        // The item's name is "id_status". For example, "1005_1" gives task 1005 with status 1,
        // which sends a claim. Any other status does nothing, and a name without '_' throws on
        // parameters[1].
        string[] parameters = source.name.Split('_');
        int id = int.Parse(parameters[0]);
        int status = int.Parse(parameters[1]);

        if (status == 1)
        {
            DailyActivityCfg taskCfg = ICfgHelper<DailyActivityCfgHelper, DailyActivityCfg>.instance.GetTaskCfgById(id);
            //如果精力已经到达顶端则不让用户领取
            if (taskCfg != null)
            {
                // Only for tasks with gotoType 0 whose reward text contains "3:", the claim is
                // blocked when the role's Power is already at or above mostPower for its level.
                if (taskCfg.gotoType == 0 && taskCfg.reward.IndexOf("3:") != -1)
                {
                    // If the task config or the level config is missing, this check is skipped and
                    // the finish request is still sent.
                    RoleUpgradeCfg upgradeCfg = ICfgHelper<RoleUpgradeCfgHelper, RoleUpgradeCfg>.instance.GetConfig(NSGameData.GameData.MainRole.Level);
                    if (upgradeCfg != null)
                    {
                        if (NSGameData.GameData.MainRole.Power >= upgradeCfg.mostPower)
                        {
                            // Shows text entry "431" and returns, so no request is sent.
                            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("431").Text);
                            return;
                        }
                    }
                }
            }

            NetMsg_DailyActivity.SendTaskFinish(id);
        }
    }

    public static void ShowTaskList()
    {
        // Unity's bool conversion on the view is false for both null and destroyed objects.
        if (view && view.IsOnShowing)
        {
            view.ShowTaskList();
        }
    }
}
