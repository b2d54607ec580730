/*
 * Shows the mail list as a NGUI view with enter and exit tweens. UpdateEmailList must run after
 * the data in EmailDataMgr changes. It rescans the mail for unclaimed attachments, toggles the
 * empty-list text, updates the one-key claim button and refreshes the ListView. The ListView then
 * calls back through CountOfRows, CellForRow and SpacingForRow, which read
 * EmailDataMgr.instance.emailList directly. The claim button sends a reward request when something
 * is claimable, then requests a full mail refresh.
 */
#region Using

using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using EmailProtos;
using GameFramework;
using Task;

#endregion

/// <summary>
/// 邮件显示视图
/// </summary>
public class UIEmailView : UIBaseView, IViewAnimation, ListViewInterface
{
    #region 成员变量

    /// <summary>
    /// Prefab used for each list cell and fetched through UIPoolManager.
    /// </summary>
    private const string PATH = "Assets/UIPrefab/MainCity/Email/UI_EmailItem.prefab"; //预设地址

    private bool isInit = false; //标记视图是否被初始化
    private UIScrollView m_ScrollView; //滚动视图控件
    private UIGrid m_Grid; //滚动列表布局控件
    private UIButton m_backBtn; //关闭视图按钮
    private bool needUpdate = false;
    private int upateTime = 0;

    #region 动画

    private UITweener m_TweenAni;
    private UIWidget m_AnchorWidget;

    #endregion

    /// <summary>
    /// True when at least one mail has an unclaimed attachment. It starts true and decides both the
    /// claim action and the button color.
    /// </summary>
    private bool haveFinish = true;

    private UIButton btnFastGet;

    private ListView listView = null;

    #endregion

    #region 构造析构函数

    public UIEmailView()
    { }

    #endregion

    #region 公共成员方法(由ShowView和CloseView调用)

    /// <summary>
    /// 显示视图
    /// </summary>     
    public static UIEmailView Show(UIActiveEvent recoverEvent)
    {
        UIManager.Instance.ShowView<UIEmailView>(ViewID.Email, recoverEvent);
        // Returns the view registered under ViewID.Email cast to this type, or null if it is not
        // one.
        return uiManager.GetView(ViewID.Email) as UIEmailView;
    }

    #endregion

    #region 抽象方法实现

    /// <summary>
    /// 绑定视图元素
    /// </summary>
    protected override void OnBindViewElements()
    {
        // These path strings must match the view prefab's hierarchy.
        this.m_ScrollView = GameObjectExtension.FindThenScript<UIScrollView>(this.gameObject,
            "offset/Scroll View");
        this.m_Grid = GameObjectExtension.FindThenScript<UIGrid>(this.gameObject, "offset/Scroll View/Grid");
        this.m_backBtn = this.transform.Find("offset/CloseBtn").GetComponent<UIButton>();
        this.m_AnchorWidget = this.transform.Find("offset/CloseBtn").GetComponent<UIWidget>();
        this.m_TweenAni = this.transform.GetComponent<UITweener>();

        UIEventListener.Get(this.m_backBtn.gameObject).onClick = (GameObject a) =>
        {
            uiManager.CloseView(this.ID, null);
        };

        /// 一键领取
        btnFastGet = this.gameObject.FindCom("offset/BtnFastGet").GetComponent<UIButton>();
        UIEventListener.Get(btnFastGet.gameObject).onClick = (GameObject a) => { ClickFastGetEvent(); };


        listView = transform.FindChild("offset/ListView").GetComponent<ListView>();
        // Makes this view the ListView's data source for row count, cells and spacing.
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);
    }

    private void ClickFastGetEvent()
    {
        GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("332").Text);
        // A claim is sent only when something is claimable. Once the claim completes, a full
        // refresh is requested so the list shows the collected attachments.
        if (haveFinish)
        {
            NetMsg_OneKeyReward.SendOneKeyRewardMsg(OneKeyRewardType.FAST_GET_EMAIL, delegate
            {
                NetMsg_Email.SendEmailMsg(EmailRequestType.REFRESH_ALLEMAIL, string.Empty,
                null);
            });
        }
        else
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("437").Text);
        }
    }

    private void CheckOneKeyOpen()
    {
        // Below the configured level the button is hidden. At or above it, the button is white
        // when something is claimable and magenta otherwise.
        int needLv = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(24);
        if (NSGameData.GameData.MainRole.Level < needLv)
        {
            btnFastGet.gameObject.SetActive(false);
        }
        else
        {
            btnFastGet.gameObject.SetActive(true);
            if (haveFinish)
            {
                btnFastGet.defaultColor = Color.white;
                btnFastGet.pressed = Color.white;
                btnFastGet.hover = Color.white;
            }
            else
            {
                btnFastGet.defaultColor = Color.magenta;
                btnFastGet.pressed = Color.magenta;
                btnFastGet.hover = Color.magenta;
            }
        }
    }

    /// <summary>
    /// [动画]显示视图
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        // The close button's anchor updates every frame while the enter tween moves the panel,
        // then returns to updating only on enable.
        this.m_AnchorWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        this.EnterAnimation(() =>
        {
            this.m_AnchorWidget.updateAnchors = UIRect.AnchorUpdate.OnEnable;
        });
    }

    /// <summary>
    /// [动画]隐藏视图
    /// </summary>
    protected override void OnHideView(Action callbackAction)
    {
        if (this.m_TweenAni)
        {
            // With a tween present, the base hide runs only after the reverse tween finishes.
            this.QuitAnimation(() => { base.OnHideView(callbackAction); });
        }
        else
        {
            base.OnHideView(callbackAction);
        }
    }

    #endregion

    #region 公共成员方法

    public void UpdateEmailList()
    {
        ClearList();
        // haveFinish is set by the scan before CheckOneKeyOpen reads it. For example, three mails
        // with one unclaimed attachment give true and a white button.
        haveFinish = false;
        List<EmailInfo> emailList = EmailDataMgr.instance.emailList;
        if (emailList.Count > 0)
        {
            foreach (var info in emailList)
            {
                var result = CheckEmailGetReward(info);
                if (result)
                {
                    haveFinish = true;
                }
            }
            this.transform.Find("offset/PART_ShowText").gameObject.SetActive(false);
        }
        else
        {
            this.transform.Find("offset/PART_ShowText").gameObject.SetActive(true);
        }
        this.m_Grid.repositionNow = true;
        CheckOneKeyOpen();
        listView.Refresh(false);
    }

    bool CheckEmailGetReward(EmailInfo info)
    {
        // A mail is claimable when its attachment string is not empty and it has not been
        // received.
        if (!string.IsNullOrEmpty(info.emailAttachment) && !info.isReceive)
            return true;
        return false;
    }

    void ClearList()
    {
        // Iterates from the end because detaching a child shifts the indices of later children.
        // Detaching first takes the child out of the grid at once, while Destroy only takes effect
        // later.
        for (int i = this.m_Grid.transform.childCount - 1; i >= 0; i--)
        {
            GameObject tmpGameObject = this.m_Grid.transform.GetChild(i).gameObject;
            tmpGameObject.transform.parent = null;
            Object.Destroy(tmpGameObject);
        }
    }

    #endregion

    #region IViewAniamtion

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (this.m_TweenAni)
        {
            this.m_TweenAni.PlayForward();
            if (onComplete != null)
            {
                // EventDelegate.Set replaces any earlier finish handlers; a null callback clears
                // them so a stale one cannot fire.
                EventDelegate.Set(this.m_TweenAni.onFinished, onComplete);
            }
            else
            {
                this.m_TweenAni.onFinished.Clear();
            }
        }
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (this.m_TweenAni)
        {
            this.m_TweenAni.PlayReverse();
            if (onComplete != null)
            {
                EventDelegate.Set(this.m_TweenAni.onFinished, onComplete);
            }
            else
            {
                this.m_TweenAni.onFinished.Clear();
            }
        }
    }

    public void ResetAnimation()
    {
        if (this.m_TweenAni)
        {
            this.m_TweenAni.ResetToBeginning();
        }
    }

    #endregion
    #region ListView

    public Cell CellForRow(ListView listView, int row)
    {
        // A cell is reused by identifier, and a new cell gets a pooled prefab with a UIEmailItem
        // added. Every call rebinds the item to mail row, which must be below the list count.
        Cell cell = listView.CellForReuseIndentify("PART_emailItem");
        GameObject gameObject;
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = "PART_emailItem";
            gameObject = UIPoolManager.Instance.GetUIPrefab(PATH, ViewID.Email);
            gameObject.AddComponent<UIEmailItem>();
            cell.content = gameObject;
        }

        UIEmailItem emailItem = cell.content.GetComponent<UIEmailItem>();
        emailItem.UpdateItem(EmailDataMgr.instance.emailList[row]);

        return cell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        // Each row takes a fixed 134 units, whatever its content.
        return 134f;
    }

    public uint CountOfRows(ListView listView)
    {
        return (uint)EmailDataMgr.instance.emailList.Count;
    }


    #endregion
}
