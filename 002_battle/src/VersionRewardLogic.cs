/*
 * Shows the version-reward popup from a reward script. ShowView opens UIVersionRewardView, parses
 * the script into rewardList and stores the description. ViewSetData then pushes both into the
 * view. The button setters forward actions to the stored view and need ShowView to have run. Every
 * Lua override in this class is looked up under the name UIVersionRewardView rather than
 * VersionRewardLogic.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VersionRewardLogic
{
    private static VersionRewardLogic versionRewardLogic = new VersionRewardLogic();

    private UIVersionRewardView versionRewardView;
    private string rewardDesc;
    List<VersionRewardInfo> rewardList = new List<VersionRewardInfo>();

    /// <summary>
    /// 显示补偿箱界面
    /// </summary>
    /// <param name="rewardScript">itemId1，数量1，图标1 name = ItemCount(RecordIndex = ItemID)；itemId2，数量2，图标2 name = ItemCount(RecordIndex = ItemID).....</param>
    /// <param name="rewardDesc">描述</param>
    /// <returns></returns>
    public static UIVersionRewardView ShowView(string rewardScript,string rewardDesc)
    {
        if (CSharpFunctionToLua.Check("UIVersionRewardView", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIVersionRewardView", "ShowView", new object[] { rewardScript, rewardDesc });
            return null;
        }

        // Order matters: ViewSetData reads versionRewardView, rewardList and rewardDesc, so all
        // three are set before it is called.
        versionRewardLogic.versionRewardView = UIVersionRewardView.Show();
        versionRewardLogic.SetReward(rewardScript);
        versionRewardLogic.rewardDesc = rewardDesc;
        versionRewardLogic.ViewSetData();
        return versionRewardLogic.versionRewardView;
    }

    /// <summary>
    ///将SS脚本转换成可用的奖励数据列表
    /// </summary>
    /// <param name="rewardScript">itemId1，数量1，图标1，名称1；itemId2，数量2，图标2，名称2......</param>
    public void SetReward(string rewardScript)
    {
        if (CSharpFunctionToLua.Check("UIVersionRewardView", "SetReward"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIVersionRewardView", "SetReward", new object[] { rewardScript });
            return;
        }

        //清楚商品数据列表
        rewardList.Clear();

        // Entries are split on ';' and fields on ','. For example,
        // "1001,5,gem,Gem;1002,1,key,Key;" gives two rewards, and the empty piece after the last
        // ';' is skipped. Each non-empty entry needs four fields or the indexing throws, and a
        // non-numeric id or count parses as 0. The list was cleared above, so each call replaces
        // the previous rewards.
        string[] rewardStr = rewardScript.Split(';');

        foreach (string reward in rewardStr)
        {
            if(string.IsNullOrEmpty(reward))continue;
            string[] productInfo = reward.Split(',');
            int itemId;
            int.TryParse(productInfo[0],out itemId);
            int count;
            int.TryParse(productInfo[1],out count);
            string icon = productInfo[2];
            string name = productInfo[3];
            VersionRewardInfo info = new VersionRewardInfo(itemId,count,icon,name);
            rewardList.Add(info);
        }
    }

    public void ViewSetData()
    {
        if (CSharpFunctionToLua.Check("UIVersionRewardView", "ViewSetData"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIVersionRewardView", "ViewSetData", new object[0]);
            return;
        }

        // Uses the static singleton's view rather than this instance's field; the two are the same
        // object when called through ShowView.
        versionRewardLogic.versionRewardView.SetRewardItem(rewardList);
        versionRewardLogic.versionRewardView.SetRewardDesc(rewardDesc);
    }

    public static void SetConfirmButton(Action action)
    {
        if (CSharpFunctionToLua.Check("UIVersionRewardView", "SetConfirmButton"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIVersionRewardView", "SetConfirmButton", new object[] { action });
            return;
        }

        // Sets the handler on the view created by the last ShowView; before any ShowView the field
        // is still null.
        versionRewardLogic.versionRewardView.SetConfirmBtnAction(action);
    }

    public static void SetCancelButton(Action action)
    {
        if (CSharpFunctionToLua.Check("UIVersionRewardView", "SetCancelButton"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIVersionRewardView", "SetCancelButton", new object[] { action });
            return;
        }

        // Same dependency as the confirm button: the view must come from an earlier ShowView.
        versionRewardLogic.versionRewardView.SetCancelBtnAction(action);
    }




}
