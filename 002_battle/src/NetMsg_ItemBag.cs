/*
 * Builds item-bag requests (sell, use, shop buy, magic-weapon decompose and buy) and sends them
 * through SendReq under ItemBagCmd. SendReq's callback shows any server tip and stops on a failed
 * rspInfo. It then raises USE_ITEM for use results, shows non-empty rewards, and hands the
 * response to OnMsgItemBagResponseData. Pushed messages reach that same dispatcher through Init's
 * ItemBagCmd subscription. The dispatcher raises UI events and refreshes views by eventType.
 */
using System;
using System.Collections.Generic;
using ItemBag;
using NSGameData;
using UnityEngine;
using UIEventSystem;
using DataSyn;
using GameFramework;

public class NetMsg_ItemBag
{
    static Action<int, int, ItemBag.MsgItemBagResponse> s_ItemBagCallBack;


    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.ItemBagCmd, OnMsgItemBagResponseData);

        return;
    }

    static void OnMsgItemBagResponseData(int nMsgId, byte[] MsgData)
    {
        var recMsg =
            ProtobufHelper.DeSerialize<ItemBag.MsgItemBagResponse>(
                MsgData);
        // Pushed messages go straight to the dispatcher, without the rspInfo success check that
        // SendReq's callback applies.
        OnMsgItemBagResponseData(recMsg);

        return;
    }

    static void OnMsgItemBagResponseData(ItemBag.MsgItemBagResponse response)
    {
        // UseItem has no action here, since its USE_ITEM event is raised in SendReq's callback.
        // eBuy, which BuyMagic sends, falls to default.
        switch (response.eventType)
        {
            case EItemBagEventType.ItemBag_Sell://sell
                SellItemSuccessfull();
                break;
            case EItemBagEventType.UseItem://eUseItem
                break;
            case EItemBagEventType.eBuyShopItem://buyItem
                UIEventMgr.Raise(ItemEventType.BUY_ITEM.ToString(), null);
                BuyGoodsLogic.Hide();
                MagicWeaponForgeLogic.RefreshStrengthenView();
                break;
            case EItemBagEventType.ItemBag_MagicWeapon_Decompose://decompose
                MagicWeaponLogic.RefreshMagicView();
                break;
            default:
                break;
        }

        return;
    }
    
    public static void SellItemRequest(int nItemId, int nCount, string nItemSlotId)
    {
        var request = new ItemBag.MsgItemBagRequest();
        request.requestType = ItemBag.EItemBagEventType.ItemBag_Sell;
        var item = new ItemBag.TagItemData();
        item.modelId = nItemId;
		item.dbId = nItemSlotId;
        item.count = nCount;
        // One TagItemData per call, with the slot id in dbId.
        request.itemUpdateData.Add(item);

        SendReq(request);
    }
    
    public static void SellItemsRequest(List<tagItemData> list)
    {
        var request = new ItemBag.MsgItemBagRequest();
        request.requestType = ItemBag.EItemBagEventType.ItemBag_Sell;
        // Each entry's id becomes dbId. An empty list sends a sell request with no items, and a
        // null list throws at the foreach.
        foreach (var item in list)
        {
            var itembag = new ItemBag.TagItemData();
            itembag.modelId = item.modelId;
            itembag.dbId = item.id;
            itembag.count = item.count;
            request.itemUpdateData.Add(itembag);
        }
        SendReq(request);
    }

    public static void UseItemRequest(ItemBag.UseItemInfo useItemInfo)
    {
        // A null info sends nothing.
        if (useItemInfo == null)
            return;
        var request = new ItemBag.MsgItemBagRequest();
        request.requestType = ItemBag.EItemBagEventType.UseItem;
        request.useItemInfo = useItemInfo;
        
        SendReq(request);
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public static void BuyItemRequset(int id, int count)
    {
        var request = new ItemBag.MsgItemBagRequest();
        request.requestType = ItemBag.EItemBagEventType.eBuyShopItem;
        // A shop buy is sent as one TagCompose, with the item id in mateId and the amount in
        // composeCount.
        var one = new TagCompose();
        one.composeCount = count;
        one.mateId = id;
        request.compose.Add(one);

        SendReq(request);
    }

    //卖出道具回应
    public static void SellItemSuccessfull()
    {
        string tip = ChineseCfgHelper.instance.GetString("SELL_ITEM_SUCCESS");
        UIMsgTips.Show(tip);
        // The tip is shown before the SellItem UI event is raised.
        UIEventMgr.Raise(SellItemEvent.SellItem.ToString(), null);
    }

    //分解神器
    public static void DecomposeMagic(string id, int count)
    {
        var request = new ItemBag.MsgItemBagRequest();
        var requestuseitem = new ItemBag.UseItemInfo();
        request.requestType = ItemBag.EItemBagEventType.ItemBag_MagicWeapon_Decompose;
        requestuseitem.dbId = id;
        requestuseitem.count = count;
        request.useItemInfo = requestuseitem;
        SendReq(request);
    }

    //购买神器
    public static void BuyMagic(int id, int count)
    {
        var request = new ItemBag.MsgItemBagRequest();
        var requestbuyitem = new ItemBag.BuyItemInfo();
        request.requestType = ItemBag.EItemBagEventType.eBuy;
        // modelId is a string field, so the int id is sent as its decimal text, e.g. 1203 becomes
        // "1203".
        requestbuyitem.modelId = id.ToString();
        requestbuyitem.count = count;
        request.buyItemInfo = requestbuyitem;
        SendReq(request);
    }

	static void SendReq(ItemBag.MsgItemBagRequest request)
	{
		Action<int, int, ItemBag.MsgItemBagResponse> callBack = (cmd, seqID, rpse) =>
		{
			GameDebug.LogWithFormat(GameDebug.Color.red, "ItemBag sell items request success,cmd={0},seqID={1},response={2}",cmd,seqID,rpse);
			if (null != rpse)
			{
				var rspInfo = rpse.rspInfo;
				if(rspInfo != null)
				{
					// The tip is shown before the success check, so a failed request still shows
					// its message.
					if(!string.IsNullOrEmpty(rspInfo.tipMsg))
					{
						UIMsgTips.Show(rspInfo.tipMsg);
					}
                    
					// A missing rspInfo is treated as success, and processing goes on.
					if(!rspInfo.success)
					{
						return;
					}
				}
                
				if(rpse.eventType == EItemBagEventType.UseItem)
				{
					UIEventSystem.UIEventMgr.Raise(ItemEventType.USE_ITEM.ToString(), null);                    
				}
                
				var rewardList = rpse.rewardInfo;
				if (rewardList != null
				    && rewardList.Count > 0)
				{
					List<TagItemInfo> rewardInfo = new List<TagItemInfo>();
                    
					foreach (var rewardInfoData in rewardList)
					{
						// Entries with a zero or negative count are dropped. If every entry is
						// dropped, the view still opens with an empty list.
						if(rewardInfoData.rewardCount <= 0)
							continue;
                        
						var itemInfo = new TagItemInfo();
						// rewardId must be a decimal integer string; Int32.Parse throws otherwise.
						itemInfo.itemID = Int32.Parse(rewardInfoData.rewardId);
						itemInfo.itemNum = rewardInfoData.rewardCount;
						rewardInfo.Add(itemInfo);
					}
                        
                    ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, rewardInfo, true);
				}
                
				// Dispatch by eventType runs last, after any reward view is shown.
				OnMsgItemBagResponseData(rpse);
			}
		};

		RequestSender.SendMessage<ItemBag.MsgItemBagRequest, ItemBag.MsgItemBagResponse>(
			MsgDef.Command.ItemBagCmd, request, callBack);
	}
}
