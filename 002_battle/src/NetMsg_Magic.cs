/*
 * Handles magic-weapon messages on the MAGIC_WEAPON command. Init registers a handler for pushes
 * on that command, and SendMsgMagicWeaponTake sends a take request for an item. A successful reply
 * raises NORMAL_CHANGE_MAGIC so views redraw, and a failure logs the server's tip when one is
 * present.
 */
using MagicService;
using UIEventSystem;
using UnityEngine;

using System;

public class NetMsg_Magic
{
    public static void Init()
    {
        // The command enum value is cast to int because that is the message id the monitor is
        // keyed by.
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.MAGIC_WEAPON, OnMsgMagicWeaponData);
    }

    public static void RequestMagicForgeRandomSeed(System.Action act)
    {
        
    }
    #region 普通传奇装备

    public static void SendMsgMagicWeaponTake(tagItemData itemData)
    {
        // Sends a Magic_TAKE request for the item's id with no timeout callback. A null reply is
        // ignored without any log.
        MagicService.MsgMagicRequest request = new MagicService.MsgMagicRequest();
        request.MagicType = MagicService.eMagicType.Magic_TAKE;

        request.id = itemData.id;

        Action<int, int, MsgMagicResponse> responseProc = null;


        Action<int, string> timeOutProc = null;

        responseProc = (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "MagicWeaponTake request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);

            if (arg3 != null)
            {
                //判断服务端的返回结果
                if (arg3.eMagicResultType == MagicService.eMagicResultType.SUCCESS)
                {
                    //触发视图重绘的状态
                    UIEventMgr.Raise(MagicViewEvent.NORMAL_CHANGE_MAGIC.ToString());
                    UnityEngine.Debug.Log("...Take success...");
                }
                else
                {
                   
                    // Logs a warning only when the tip field is marked as specified and is not
                    // empty; otherwise only the plain failure line is printed.
                    if (arg3.resultTipSpecified && ! string.IsNullOrEmpty(arg3.resultTip))
                    {
                        GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING,
                                                "MagicWeaponTake failed:{0}", arg3.resultTip);
                    }
                    UnityEngine.Debug.Log("...Take fail...");

                }
            }
        };
        RequestSender.SendMessage<MagicService.MsgMagicRequest, MagicService.MsgMagicResponse>(
            MsgDef.Command.MAGIC_WEAPON, request, responseProc, timeOutProc, false);

    }
    public static void SendMsgMagicWeaponForge(tagItemData itemData)
    {
        
    }
    public static void SendMsgMagicWeaponAutoForge(tagItemData itemData)
    { 
        
    }
    public static void SendMsgMagicAdanced(string id)
    {
        
    }


    #endregion 普通传奇装备

    #region 时装

    //服务器返回传奇时装的信息
    public static void OnMsgMagicWeaponData(int nMsgId, Byte[] MsgData)
    {
    }

    #endregion 时装
}
