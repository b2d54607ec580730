/*
 * Sends gem inlay requests and refreshes the inlay UI. InlayOne, XieXiaAll and InlayAll each build
 * a response callback and pass it, with their inlay type, to sendMsg. sendMsg fills one
 * MsgInlayRequest and posts it under InlayCmd with no failure handler. Separately, Init subscribes
 * OnMsgData to InlayCmd pushes, and OnMsgData refreshes InlayLogic for the three inlay types it
 * handles.
 */
using System;
using NSGameData;
using UnityEngine;
using UIEventSystem;
using DataSyn;

/// <summary>
/// 宝石的镶嵌 
/// </summary>

public class NetMsg_Inlay
{
    static Action<int, int, Inlay.MsgInlayResponse> s_UpgradeEquipLockCallBack;

	public static void Init()
	{

        MessageMonitor.AddMessageEvent((int)MsgDef.Command.InlayCmd, OnMsgData);

        
	}


    static void OnMsgData(int nMsgId, byte[] MsgData)
	{
		var recMsg = ProtobufHelper.DeSerialize<Inlay.MsgInlayResponse>(MsgData);
        
        // Only Inlay_One, Inlay_All and XieXia_All trigger a refresh; any other type is ignored.
        switch (recMsg.type)
        {
            case Inlay.EInlayType.Inlay_One:
            case Inlay.EInlayType.Inlay_All:
            case Inlay.EInlayType.XieXia_All:
                InlayLogic.RefreshUI();
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// 镶嵌 一个
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="GemId"></param>
    /// <param name="GemSolt"></param>
    public static void InlayOne(string roleId, int GemId, int GemSolt = 0)
    {
        Action<int, int, Inlay.MsgInlayResponse> callBack = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "inlay one request success,cmd={0},seqID={1},response={2}",cmd,seqID,arg3);
            // Both a response and InlaySuccess are needed. The UI then refreshes, and a tip is
            // shown if GemId resolves to a GemCfg.
            if(null != arg3 && arg3.result == Inlay.InlayResult.InlaySuccess)
            {
                InlayLogic.RefreshUI();

                GemCfg gem = ItemCfgHelper.instance.GetConfig(GemId) as GemCfg;
                
                if (null != gem)
                {
                    // The tip is the key "96" text, the gem name and a newline, then attrDesc
                    // inside [00ff00]…[-] colour tags, with each ';' turned into two spaces. For
                    // example, "atk+10;hp+5" shows as "atk+10  hp+5".
                    string content = ICfgHelper
                        <CodeChineseHelper, CodeChineseCfg>.
                        instance.GetCfg("96").Text + gem.name + "\n"
                        + "[00ff00]" + gem.attrDesc.Replace(";", "  ") + "[-]";
                    
                    UIMsgTips.Show(content);
                }
            }
        };

        sendMsg(Inlay.EInlayType.Inlay_One, roleId, GemId, GemSolt, callBack);
    }
    

    /// <summary>
    /// 卸下 所有
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="GemId"></param>
    public static void XieXiaAll(string roleId, int GemId)
    {
        Action<int, int, Inlay.MsgInlayResponse> callBack = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "takeoff request success,cmd={0},seqID={1},response={2}",cmd,seqID,arg3);
            if(null != arg3 && arg3.result == Inlay.InlayResult.InlaySuccess)
            {
                InlayLogic.RefreshUI();

                GemCfg gem = ItemCfgHelper.instance.GetConfig(GemId) as GemCfg;

                if (null != gem)
                {
                    // Same layout as the inlay tip, but in [ff0000] tags and with every '+' first
                    // turned into '-'. For example, "atk+10;hp+5" shows as "atk-10  hp-5".
                    string content = ICfgHelper
                        <CodeChineseHelper, CodeChineseCfg>.
                        instance.GetCfg("97").Text + gem.name + "\n"
                        + "[ff0000]" + gem.attrDesc.Replace("+", "-").Replace(";", "  ") + "[-]";

                    UIMsgTips.Show(content);
                }
            }

        };

        // The slot is always 0 for this request.
        sendMsg(Inlay.EInlayType.XieXia_All, roleId, GemId, 0, callBack);
    }
    
    
    /// <summary>
    /// 一键镶嵌 所有
    /// </summary>
    /// <param name="roleId"></param>
    public static void InlayAll(string roleId)
    {
        Action<int, int, Inlay.MsgInlayResponse> callBack = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "inlay all request success,cmd={0},seqID={1},response={2}",cmd,seqID,arg3);
            // Unlike the other two callbacks, any non-null response refreshes the UI, whatever its
            // result, and no tip is shown.
            if(null != arg3)
            {
                InlayLogic.RefreshUI();
            }

        };

        // No gem or slot is chosen; both are sent as 0.
        sendMsg(Inlay.EInlayType.Inlay_All, roleId, 0, 0, callBack);
    }

    static void sendMsg(Inlay.EInlayType type, string roleId, int GemId, int GemSolt, Action<int, int, Inlay.MsgInlayResponse> onSuccess) 
    {
        Inlay.MsgInlayRequest tagInlayReq = new Inlay.MsgInlayRequest();
        tagInlayReq.roleId = roleId;
        tagInlayReq.GemId = GemId;
        tagInlayReq.GemSolt = GemSolt;
        tagInlayReq.type = type;

        // Failures get a null handler, so only the success callbacks above react.
        Action<int, string> onFailed = null;
        
        RequestSender.SendMessage<Inlay.MsgInlayRequest, Inlay.MsgInlayResponse>(
            MsgDef.Command.InlayCmd, tagInlayReq, onSuccess, onFailed);
    }
    
}
