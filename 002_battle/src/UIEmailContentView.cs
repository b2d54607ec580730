/*
 * Popup that displays one mail and its attachment. Show passes the mail through ViewData, and
 * InitData unpacks it into emailInfo. Each OnShowView parses the attachment into rewardData, fills
 * the texts, spawns one icon per resource and one item slot per item, then lays out the nested
 * tables again and plays the scale tween. OnHideView destroys the spawned children and rewinds the
 * tween so the next show starts fresh. UIEmailContentLogic reads both public fields when the
 * receive button is clicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class UIEmailContentView : UIBaseView, IViewAnimation
{
    public EmailProtos.EmailInfo emailInfo;
    public RewardData rewardData;

    #region 公有属性
    /// <summary>
    /// This property is write-only. Assigning it replaces the receive button's single click handler
    /// rather than adding another one.
    /// </summary>
    public Action<GameObject> onReceiveButtonClick
    {
        set
        {
            UIEventListener.Get(transform.Find("offset/ReceiveButton").gameObject).onClick = value;
        }
    }
    #endregion

    #region 私有成员
    private GameObject rewardItemPrefab;
    private GameObject subItemPrefab;

    private UILabel emailTitle;
    private UILabel emailContent;
    private UILabel emailSender;
    private UILabel emailAttachment;

    private UIScrollView scrollView;
    private UITable contentTable;
    private UITable attachment;
    private UITable accessorys;
    private UITable accessory;

    private UIButton closeBtn;
    private UILabel receiveLabel;

    private UITable items;
    private UIGrid itemGrid;

    private UITweener m_TweenAni;
    #endregion

    #region 打开关闭界面相关
    /// <summary>
    /// 公有静态方法(用于打开接口面板)
    /// </summary>
    public static UIEmailContentView Show(EmailProtos.EmailInfo email)
    {
		ViewData viewData = new ViewData();
		viewData.data = email;
		UIManager.Instance.ShowView<UIEmailContentView>(ViewID.EmailContent,viewData);
        return uiManager.GetView(ViewID.EmailContent) as UIEmailContentView;
    }
    /// <summary>
    /// 初始化界面数据
    /// </summary>
    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);          
        // A ViewData whose data is not an EmailInfo leaves emailInfo null.
        this.emailInfo = viewData.data as EmailProtos.EmailInfo;
    }
    
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty(); 
    }
    /// <summary>
    /// 绑定界面上的相关UI对象
    /// </summary>
    protected override void OnBindViewElements()
    {
        this.emailContent = transform.Find("offset/Scroll View/Table/emailContent").GetComponent<UILabel>();
        this.emailTitle = transform.Find("offset/Scroll View/Table/titleLabel").GetComponent<UILabel>();
        this.emailSender = transform.Find("offset/Scroll View/Table/senderLabel").GetComponent<UILabel>();
        this.itemGrid = gameObject.FindThenScript<UIGrid>("offset/Scroll View/Table/attachment/items/itemGrid");
        this.items = gameObject.FindThenScript<UITable>("offset/Scroll View/Table/attachment/items");
        this.accessory = gameObject.FindThenScript<UITable>("offset/Scroll View/Table/attachment/accessorys/accessory");
        this.accessorys = gameObject.FindThenScript<UITable>("offset/Scroll View/Table/attachment/accessorys");
        this.attachment = gameObject.FindThenScript<UITable>("offset/Scroll View/Table/attachment");
        this.contentTable = gameObject.FindThenScript<UITable>("offset/Scroll View/Table");
        scrollView = gameObject.FindThenScript<UIScrollView>("offset/Scroll View");
        this.receiveLabel = transform.Find("offset/ReceiveButton/Label").GetComponent<UILabel>();
        m_TweenAni = transform.GetComponent<TweenScale>();

        this.closeBtn = gameObject.FindThenScript<UIButton>("offset/CloseBtn");
        if(closeBtn)
        {
			// The close button closes this view by its own ID through the view manager.
			GameFramework.UIUtility.SetButtonEventDelegate(closeBtn, delegate() {
				((ViewManager)uiManager).CloseView(this.ID);
			},true);
        }
    }
    /// <summary>
    /// 打开界面
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        SetEmailContent();
        // Passing null clears any finished callbacks left on the tween by an earlier call.
        EnterAnimation(null);
    }
    /// <summary>
    /// 每次关闭界面会调用
    /// </summary>
    protected override void OnHideView(Action callbackAction)
    {
        // Spawned rewards and item slots are children of accessory and itemGrid. Without deleting
        // them, the next mail would show them alongside its own.
        GameUtil.DeleteAllChild(accessory.transform);
        GameUtil.DeleteAllChild(itemGrid.transform);
        ResetAnimation();
    }
    #endregion

    #region 界面布局设置

    /// <summary>
    /// 设置邮件内容
    /// </summary>
    private void SetEmailContent()
    {
        // An empty attachment string and an already received mail both mean there is nothing to
        // claim. In both cases rewardData becomes null and the attachment section is hidden.
        if (string.IsNullOrEmpty(emailInfo.emailAttachment) || emailInfo.isReceive)
        {
            rewardData = null;
        }
        else
        {
            rewardData = ItemUtils.GetRewardData(emailInfo.emailAttachment);
        }
        SetReward(rewardData != null);
        emailContent.text = emailInfo.content;
        emailTitle.text = emailInfo.title;
        emailSender.text = emailInfo.sender;
        // Layout runs only after all content is set, so the tables measure the final text and
        // items.
        RepositionTable();
    }

    /// <summary>
    /// 重置布局
    /// </summary>
    private void RepositionTable()
    {
        // The actions run in order: reset the scroll view, then the innermost grid and accessory
        // table, then the attachment table that contains them, and finally the outer content
        // table. Each table is laid out after its children.
        List<Action> actionList = new List<Action>() 
        { 
            () => 
            {
                scrollView.ResetPosition(); 
            },
            () =>
            {
                itemGrid.repositionNow = true;
                accessory.repositionNow = true;
            },
            () =>
            {
                attachment.repositionNow = true;
            },
            () =>
            {
                contentTable.repositionNow = true;
            }
        };


        //通过这种方式可以实现 协同执行几个连续的动作，如果当前是一次性，那就马上执行。。
        MultiTasks.AsynUITask.Run(this, actionList);
    }

    /// <summary>
    /// 设置附件显示
    /// </summary>
    /// <param name="active"></param>
    private void SetReward(bool active)
    {
        if (active)
        {
        
            attachment.gameObject.SetActive(true);
            // The receive button text is config entry 256 when there is an attachment and 290 when
            // there is not.
            receiveLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("256").Text;
            SetRewardItem();
            SetSubItem();
        }
        else
        {
            attachment.gameObject.SetActive(false);
            receiveLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("290").Text;
        }
    }
    /// <summary>
    /// 添加奖励物
    /// </summary>
    private void SetRewardItem()
    {
        // Resources go into the accessory table, and items go into itemGrid through SetSubItem.
        foreach (ResourceData resData in rewardData.resourceList)
        {
            AddRewardItem(resData.type, resData.count);
        }
    }

    /// <summary>
    /// 添加奖励附件物品
    /// </summary>
    private void SetSubItem()
    {
        foreach (ItemData itemData in rewardData.itemList)
        {
            AddSubItem(itemData.itemId, itemData.count);
        }
    }
    /// <summary>
    /// 添加特殊道具
    /// </summary>
    /// <param name="specialItem"></param>
    /// <param name="count"></param>
    private void AddRewardItem(eSpecialItemId specialItem, int count)
    {
        string spriteName = SpriteUtil.GetSpecialItemImagePath((int)specialItem);

        // Each call requests the prefab from the pool under ViewID.UI_MainViewNew and adds a child
        // instance to accessory.
        rewardItemPrefab = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/Email/PART_rewardItem.prefab", ViewID.UI_MainViewNew);
        GameObject item = GameFramework.UIUtility.AddChildToTarget(accessory.gameObject, rewardItemPrefab);              
        GameUtil.LoadHeadIcon(item.transform.Find("icon").gameObject.GetComponent<UITexture>(), spriteName);
        // Example: a count of 100 is shown as "X100".
        item.transform.Find("icon/Label").gameObject.GetComponent<UILabel>().text = "X" + count;
    }

    /// <summary>
    /// 添加附件物品
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="itemCount"></param>
    private void AddSubItem(int itemId, int itemCount)
    {
        GameObject subItemGO = UIPoolManager.Instance.GetUIPrefab(ItemNameSpace.ItemSlot.GetItemGameObject(), ViewID.EmailContent);
        GameFramework.UIUtility.AddChildToTarget(itemGrid.gameObject, subItemGO);
        // The scale is set to 1 after parenting.
        subItemGO.transform.localScale = new Vector3(1, 1, 1);
        ItemNameSpace.ItemSlot itemSlot = subItemGO.AddComponent<ItemNameSpace.ItemSlot>();
        // The slot shows the item's id and count, and its name label is cleared.
        ItemNameSpace.ItemInfo itemInfo = new ItemNameSpace.ItemInfo(itemId, itemCount, 0, string.Empty);
        itemSlot.UpdateWithData(itemInfo);
        itemSlot.SetName(string.Empty);
    }
    #endregion
#region 邮件详情显示预留接口
    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (m_TweenAni)
        {
            // A non-null onComplete replaces any existing finished handlers. A null one clears
            // them, so a callback from an earlier call cannot fire.
            m_TweenAni.PlayForward();
            if (onComplete != null)
                EventDelegate.Set(m_TweenAni.onFinished, onComplete);
            else
                m_TweenAni.onFinished.Clear();
        }
        else
        {
            // Without a tween, the callback runs at once, so callers get it either way.
            if (onComplete != null)
                onComplete();
        }
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (m_TweenAni)
        {
            // Plays the same tween backwards, with the same callback rules as EnterAnimation.
            m_TweenAni.PlayReverse();
            if (onComplete != null)
                EventDelegate.Set(m_TweenAni.onFinished, onComplete);
            else
                m_TweenAni.onFinished.Clear();
        }
        else
        {
            if (onComplete != null)
                onComplete();
        }
    }

    public void ResetAnimation()
    {
        if (m_TweenAni)
        {
            // This is called on hide, so the next EnterAnimation plays from the start.
            m_TweenAni.ResetToBeginning();
        }
    }
#endregion 
}
