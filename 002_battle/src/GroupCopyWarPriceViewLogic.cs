/*
 * Opens the reward screen for one chapter. ShowView hands off to Lua when an override is
 * registered. Otherwise it stores the chapter id on a single static instance and sends an Award
 * request, and the reply opens the view with InitView as its initializer. InitView wires the close
 * and refresh callbacks, then fills the list from formatData. formatData joins the local
 * drop/apply record with the map config's comma-separated reward ids into a WarPriceData. All
 * callers share the one static instance, so every refresh reads the chapter id from the latest
 * ShowView.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// 军团远征的参战奖励界面
/// </summary>
public class GroupCopyWarPriceViewLogic
{
      //章节ID
    private string chaterID;
    public GroupCopyWarPriceViewLogic()
    {
        
    }
    
    public static ApplyRecordComparator applyComparator = new ApplyRecordComparator();
    
    private static GroupCopyWarPriceViewLogic viewLogic = new GroupCopyWarPriceViewLogic();

    /// <summary>
    /// 显示ui
    /// </summary>
	public static void ShowView(string id)
	{
		// When a Lua override is registered under this class and method name, the Lua version runs
		// and the C# path below is skipped.
		if (CSharpFunctionToLua.Check("GroupCopyWarPriceViewLogic", "ShowView")) {
			CSharpFunctionToLua.CallLuaFunction("GroupCopyWarPriceViewLogic", "ShowView",id);
			return;
		}
        // This is set on the shared static instance before the request, because the response
        // callback and later list refreshes read chaterID from there.
        viewLogic.chaterID = id;
        viewLogic. ReqServerData();
	}

	

    /// <summary>
    /// 发送界面请求数据显示
    /// </summary>
    private void ReqServerData()
    {
        GroupCopyCmd.GroupCopyCmdReqMsg msg = NetMsg_GroupCopyCmd.getCmdReqMsg(GroupCopyCmd.GroupCopyReqType.Award);
        msg.id = chaterID;
        // The response content is not read: a reply only triggers opening the view, whose rows
        // come from local holders and config.
        Action<GroupCopyCmd.GroupCopyCmdRspMsg> backCall = (rsp) =>
        {
            GroupCopyWarPriceView.Show(InitView);
        };
        NetMsg_GroupCopyCmd.send(msg, backCall);
        
    }
    
    /// <summary>
    /// 刚打开界面的初始化
    /// </summary>
    /// <param name="view"></param>
    private void InitView(GroupCopyWarPriceView view)
    {
        view.SetCloseBtnDelegate(() =>
        {
            GameFramework.UIManager.Instance.CloseView(view);
        });
        view.SetItemListFreshDelegate(() =>
        {
            // The refresh delegate can fire after the view is destroyed, and a destroyed Unity
            // object tests false here, so the update is skipped.
            if (view)
            {
                view.UpdateItemList(formatData());
            }
           
        });
        
        view.UpdateItemList(formatData());
    }

    /// <summary>
    /// 根据选择，获取每一行对应的奖励数据
    /// </summary>
    /// <returns></returns>
    private WarPriceData formatData()
    {
        //到表格中读取数据
		CopyItemDropAndApplyRecord record = DropAndApplyRecordHolder.Instance.getRecord(chaterID);
        //获取展示物品数据
		GroupCopyMapCfg mapCfg = ICfgHelper<GroupCopyMapCfgHelper,GroupCopyMapCfg>.instance.GetCfg(chaterID);
        //分割获取到的需要的物品ID列表
        string itemiIds = mapCfg.RewardItems;
        List<string> ids = new List<string>();
        // A null RewardItems leaves the list empty. "101,102" becomes ["101","102"], and
        // "101,,102" keeps an empty id in the middle.
        if (itemiIds != null)
        {
            string[] spliteArrays = itemiIds.Split(',');
            ids =spliteArrays.ToList();
        }
        // When no record exists, null is passed, and WarPriceData then keeps its own empty map.
        WarPriceData warPriceData = new WarPriceData(mapCfg.Id,ids,record!=null?record.DaMap :null);
        return warPriceData;
    }

public class ApplyRecordComparator : IComparer<ApplyInfo>
{
    public ApplyRecordComparator()
    {
    }
    /// <summary>
    /// Sorts by ApplyTime, earliest first; equal times return 1, not 0.
    /// </summary>
    public int Compare(ApplyInfo x, ApplyInfo y)
    {
        if (x.ApplyTime < y.ApplyTime)
        {
        return -1;
        }
        return 1;
    }
}	
}
