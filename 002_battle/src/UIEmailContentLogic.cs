/*
 * Controller singleton for the single-mail view. Show and Hide first ask CSharpFunctionToLua
 * whether a Lua override exists, and if so they hand the call over and skip the C# path entirely.
 * Otherwise Show opens UIEmailContentView for the mail and binds its receive button. That button
 * closes the view, requests the attachment from the server, or shows a tip. After a successful
 * claim, the attachment contents appear in the common reward view, and closing that view closes
 * the mail.
 */
using System;
using GameFramework;
using System.Collections.Generic;
using UnityEngine;

public class UIEmailContentLogic
{
    #region 私有成员

    private static UIEmailContentLogic m_Instance;

    private UIEmailContentView view;
    private Action onSuccessReceiveAction;

    #endregion

    #region 公有属性
    /// <summary>
    /// 获取实例对象
    /// </summary>
    public static UIEmailContentLogic instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new UIEmailContentLogic();
            return m_Instance;
        }
    }
    #endregion

    #region 打开关闭界面相关
    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="emailInfo"></param>
    public void Show(EmailProtos.EmailInfo emailInfo)
    {
        // The Lua override receives emailInfo before the null check below, so it also receives
        // null.
        if (CSharpFunctionToLua.Check("UIEmailContentLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIEmailContentLogic", "Show", emailInfo);
            return;
        }
        if (emailInfo == null)
        {
            GameDebug.Log("查看邮件失败，EmailInfo为null");
            return;
        }
        view = UIEmailContentView.Show(emailInfo);
        InitView();
    }

    private void OnSuccessShowReward()
    {
        // rewardData is read from the view when the reply arrives, which is what SetEmailContent
        // parsed when the mail was opened.
        RewardData rewardData = view.rewardData;
        if (rewardData == null)
            return;
        var tagList = new List<TagItemInfo>();

        List<ResourceData> storeRewardList = rewardData.resourceList;
        if (storeRewardList != null)
        {
            for (int index = 0, length = storeRewardList.Count; index < length; index++)
            {
                ResourceData storeInfo = storeRewardList[index];
                // Entries that are null or have a count of zero or less are dropped. Resources use
                // their type as the item ID.
                if (storeInfo == null || storeInfo.count <= 0)
                    continue;
                TagItemInfo itemInfo = new TagItemInfo();
                itemInfo.itemID = (int)storeInfo.type;
                itemInfo.itemNum = storeInfo.count;
                tagList.Add(itemInfo);
            }
        }

        List<ItemData> itemList = rewardData.itemList;
        if (itemList != null)
        {
            for (int index = 0, len = itemList.Count; index < len; index++)
            {
                ItemData item = itemList[index];
                if (item == null || item.count <= 0)
                    continue;
                var itemInfo = new TagItemInfo();
                itemInfo.itemID = item.itemId;
                itemInfo.itemNum = item.count;
                tagList.Add(itemInfo);
            }
        }

        // If nothing remains (for example, every count is 0), no reward view is shown and the mail
        // view stays open.
        if (tagList.Count <= 0)
            return;
        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, tagList, true, string.Empty, () =>
        {
            instance.Hide();
        }, true, null, true, false, null, true);
    }


    /// <summary>
    /// 初始化界面逻辑
    /// </summary>
    private void InitView()
    {
        view.onReceiveButtonClick = delegate(GameObject go)
        {
            // A null rewardData means the mail has no attachment to claim, so the button only
            // closes the view.
            if(view.rewardData == null)
            {
                Hide();
            }
            else if (view.emailInfo != null && !view.emailInfo.isReceive)
            {
                // The static flag is set just before the attachment request is sent.
                // OnSuccessShowReward runs as that request's callback.
                NetMsg_Email.bGetAttachment = true;
                NetMsg_Email.SendEmailMsg(EmailProtos.EmailRequestType.Email_GetAttachment, view.emailInfo.emailId, OnSuccessShowReward);
            }
            else
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("436").Text);
            }
        };
    }
    #endregion

    #region 公有方法
    /// <summary>
    /// 是否显示中
    /// </summary>
    public bool IsShow
    {
        get { return view != null && view.IsOnShowing; }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Hide()
    {
        if (CSharpFunctionToLua.Check("UIEmailContentLogic", "Hide"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIEmailContentLogic", "Hide");
            return;
        }

        UIManager.Instance.CloseView(view);
    }
    #endregion
}
