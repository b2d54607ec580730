/*
 * Sends magic-item operations to the server. Upgrade, evolution, inherit, smelt and take all build
 * a MsgMagicRequest and go through the private SendMessage on MAGIC_WEAPON, which calls the
 * caller's success action only for a SUCCESS result and shows the server tip otherwise. Compose
 * uses a separate item-bag request on ITEM_COMPOSE.
 */
using System;
using System.Collections.Generic;
using MagicService;
using UnityEngine;

public class NetMsg_MagicModify{

	#region Get request
    /// <summary>
    /// Composes once from the given magic model id, sending a single entry with composeCount 1 and
    /// mateId set to magicModelId. The response callback shows the success tip and calls success
    /// without checking any result field.
    /// </summary>
    public static void SendMagicCompose(int magicModelId, System.Action success)
    {
        ItemBag.MsgItemBagRequest request = new ItemBag.MsgItemBagRequest();
        request.requestType = ItemBag.EItemBagEventType.ItemBag_Compose;

        List<ItemBag.TagCompose> compose = new List<ItemBag.TagCompose>();
        var compostTemp = new ItemBag.TagCompose();
        compostTemp.composeCount = 1;
        compostTemp.mateId = magicModelId;

        // The entry is added directly to the request's own compose collection, which is what gets
        // sent.
        request.compose.Add(compostTemp);

        RequestSender.SendMessage
            <ItemBag.MsgItemBagRequest, ItemBag.MsgItemBagResponse>
            (MsgDef.Command.ITEM_COMPOSE, request,
            (arg1, arg2, arg3) =>
            {
                var cgTip = ChineseCfgHelper.instance.GetString("COMPOSE_ITEM_SUCCESS");
                UIMsgTips.Show(cgTip);
                success.Invoke();
                Debug.Log(arg3.itemSyncDatas);
            });
    }
	
	        /// <summary>
        /// 传奇-进阶
        /// </summary>
        /// <param name="magicId"></param>
        public static void SendMsgMagicAdanced(string magicId, System.Action success)
        {
            // The advance operation sends the Magic_Upgrade type for the given id.
            MagicService.MsgMagicRequest request = new MagicService.MsgMagicRequest();
            request.MagicType = MagicService.eMagicType.Magic_Upgrade;
            request.id = magicId;
            SendMessage(request, success);
        }
        /// <summary>
        /// 传奇-进化
        /// </summary>
        /// <param name="magicId"></param>
        public static void SendMsgMagicUpgrade(string magicId, System.Action success)
        {
            // This method sends the Magic_Evolution type, not Magic_Upgrade.
            MagicService.MsgMagicRequest request = new MagicService.MsgMagicRequest();
            request.MagicType = MagicService.eMagicType.Magic_Evolution;
            request.id = magicId;
            SendMessage(request, success);
        }

        /// <summary>
        /// 传奇-继承
        /// </summary>
        /// <param name="sourceId"></param>
        /// <param name="targetId"></param>
        public static void SendMsgMagicInherit(string sourceId, string targetId, System.Action success)
        {
            // Inherit sends its source and target ids in a nested inheritReqMsg, with targetId
            // carried as toId, and leaves request.id unset.
            MagicService.MsgMagicRequest request = new MagicService.MsgMagicRequest();
            request.MagicType = MagicService.eMagicType.Magic_Inherit;
            MagicService.MagicInheritReqMsg message = new MagicService.MagicInheritReqMsg();
            message.id = sourceId;
            message.toId = targetId;
            request.inheritReqMsg = message;
            SendMessage(request, success);
        }

        /// <summary>
        /// 传奇-熔炼
        /// </summary>
        /// <param name="magicId"></param>
        public static void SendMsgMagicSmelt(string magicId, System.Action success)
        {
            // Smelt sends Magic_Smelt for one magic id; success runs only after the server reports
            // SUCCESS.
            MagicService.MsgMagicRequest request = new MagicService.MsgMagicRequest();
            request.MagicType = MagicService.eMagicType.Magic_Smelt;
            request.id = magicId;
            SendMessage(request, success);
        }

        /// <summary>
        /// 传奇-穿戴
        /// </summary>
        /// <param name="magicId"></param>
        public static void SendMsgMagicTake(string magicId, System.Action success)
        {
            // Take sends Magic_TAKE on the same MAGIC_WEAPON command that NetMsg_Magic uses, but
            // it reports through the caller's success action instead of raising a UI event.
            MagicService.MsgMagicRequest request = new MagicService.MsgMagicRequest();
            request.MagicType = MagicService.eMagicType.Magic_TAKE;
            request.id = magicId;
            SendMessage(request, success);
        }
        #endregion


        #region Receive response
        /// <summary>
        /// Shared send path for every MsgMagicRequest built in this class. The reply's
        /// eMagicResultType decides between calling success and showing resultTip as a tip. No
        /// timeout callback is passed, so a timeout calls neither.
        /// </summary>
        private static void SendMessage(MagicService.MsgMagicRequest msgToSend, System.Action success)
        {
            Action<int, int, MsgMagicResponse> responseProc = (cmd, seqID, arg3) =>
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "MagicWeapon AutoForge success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);

                if (arg3.eMagicResultType == MagicService.eMagicResultType.SUCCESS)
                {
                    success.Invoke();
                }
                else
                {
                    UIMsgTips.Show(arg3.resultTip);
                }
            };
            Action<int, string> timeOutProc = null;

            RequestSender.SendMessage<MagicService.MsgMagicRequest, MagicService.MsgMagicResponse>(MsgDef.Command.MAGIC_WEAPON, msgToSend, responseProc, timeOutProc, false);
        }
        #endregion
}
