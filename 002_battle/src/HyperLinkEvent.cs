/*
 * Handles clicks on a chat label. A click on url markup is parsed back into an id, a type and
 * extra info, which go to the handler registered for that type. A click elsewhere on the label
 * sends a praise to the message sender. msgData must be supplied through InitChatMessageData
 * before the praise path can do anything.
 */
using System;
using ChatService;
using UnityEngine;

class HyperLinkEvent : MonoBehaviour
{
    private ChatService.ChatMessageData msgData;

    public void InitChatMessageData(ChatService.ChatMessageData msgData)
    {
        this.msgData = msgData;
    }

    private void OnClick()
    {
        UILabel lable = gameObject.GetComponent<UILabel>();
        if (lable == null)
        {
            return;
        }

        // Gets the url under the last NGUI hit point using fuzzy bounds; it has the
        // id:X;type:N&extra shape built from HyperLinkFormat.
        string locUrl = lable.GetUrlAtPositionWithFuzzyBoundary(UICamera.lastHit.point);

        if (string.IsNullOrEmpty(locUrl))
        {
            Click2PraiseHandler();
            return;
        }
        int index = locUrl.IndexOf(HyperLinkConst.urlHeaderSplitChar);
        string headerMsg = locUrl.Substring(0, index);
        // Everything after the first '&' is extra info; a url ending at '&' gives an empty string.
        string extraMsg = index + 1 < locUrl.Length ? locUrl.Substring(index + 1) : string.Empty;
        string idValue = string.Empty;
        // Type defaults to Item when the header has no type key; a type that is not a positive
        // number stops the click.
        eAttachItemType type = eAttachItemType.Item;
        string[] valueArr = headerMsg.Split(new[] { HyperLinkConst.firstSpe });
        foreach (string value in valueArr)
        {
            string[] keyvalue = value.Split(new[] { HyperLinkConst.secondSpe });
            if (keyvalue[0].Equals(HyperLinkConst.idKey))
            {
                idValue = keyvalue[1];
            }
            else if (keyvalue[0].Equals(HyperLinkConst.typeKey))
            {
                int itemType = 0;
                int.TryParse(keyvalue[1], out itemType);
                if (itemType <= 0)
                {
                    return;
                }
                type = (eAttachItemType)itemType;
            }
        }

        IHyperLink link = HyperLinkFactory.Instance.GetHyperLinkHandler(type);
        if (null == link)
        {
            return;
        }
        link.OnClickHandler(idValue, extraMsg);
    }

    private void Click2PraiseHandler()
    {
        if (null == msgData || null == msgData.sendMessageUserInfo)
        {
            return;
        }
        // A sender already praised gets a tip instead of a second request. Otherwise the tip
        // naming the sender appears only in the send callback.
        if (PraiseDataHolder.Instance.HasPraiseSomeone(msgData.sendMessageUserInfo.userId))
        {
            UIMsgTips.ShowText(CodeChineseHelper.instance.GetCfg("381").Text);
        }
        else
        {
            NetMsg_Praise.SendPraiseToSomeoneMsg(msgData.sendMessageUserInfo.userId, () =>
            {
                UIMsgTips.ShowText(string.Format(CodeChineseHelper.instance.GetCfg("377").Text, msgData.sendMessageUserInfo.userName));
            });
        }
    }

}
