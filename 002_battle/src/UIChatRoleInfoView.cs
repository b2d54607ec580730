/*
 * A popup view that shows another player's head, level, name, power, VIP, fashion, family and
 * popularity, with action buttons whose callbacks the caller supplies. Child widgets are bound
 * once by path under "offset", and setters then fill them and store handlers. Each action button
 * closes this view through uiManager.CloseView and hands the caller's action to that call; only
 * the like button runs its action without closing. A TweenScale on the root, when present, drives
 * the enter and quit animations, and ResetLookInfo and HideLookInfo switch six buttons between
 * usable and grayed.
 */
using UnityEngine;
using GameFramework;
using System;
public enum eUIChatRoleInfoIconType
{
    GoodStep,
    UpLvl,
    Award,
    ReachMainLine,
}

class UIChatRoleInfoView : UIBaseView, IViewAnimation
{
    private UITexture ds_HeadBG;

    private UISprite ds_HeadQuality;

    private UILabel ds_PlayerLevel;

    private UILabel ds_PlayerName;

    private UILabel ds_FamilyName;

    private UIButton ds_BtnRemove;

    private UIButton ds_BtnAddFriend;

    private UIButton ds_BtnChat;

    private UIButton ds_BtnClose;

    private TweenScale ds_TweenScale;

    private UIButton ds_BtnRoleInfo;

    private UIButton ds_BtnRankInfo;

    private UIButton ds_BtnJoinGroup;

    private UIButton ds_BtnReportPlayer;

    private UIButton likesBtn;

    private UILabel popularityLabel;

    private UILabel labelVipLv;

    private GameObject fashionGO;

    private UITable infoTable;

    private UILabel labelPower;

    private UILabel labelAddFriend;

    /// <summary>
    /// Paths are relative to the view root; the role, rank, join, power and table lookups use
    /// FindCom then GetComponent instead of FindThenScript.
    /// </summary>
    protected override void OnBindViewElements()
    {
        ds_HeadBG = gameObject.FindThenScript<UITexture>("offset/Info/Head");

        ds_HeadQuality = gameObject.FindThenScript<UISprite>("offset/Info/GeZi");

        ds_PlayerLevel = gameObject.FindThenScript<UILabel>("offset/Info/LblLv");

        ds_PlayerName = gameObject.FindThenScript<UILabel>("offset/Info/extra/PlayerName");

        ds_FamilyName = gameObject.FindThenScript<UILabel>("offset/Info/FamilyName");

        ds_BtnRemove = gameObject.FindThenScript<UIButton>("offset/BtnRemove");

        ds_BtnAddFriend = gameObject.FindThenScript<UIButton>("offset/BtnAddFriend");

        ds_BtnChat = gameObject.FindThenScript<UIButton>("offset/BtnChat");

        ds_BtnClose = gameObject.FindThenScript<UIButton>("offset/BtnClose");

        ds_BtnReportPlayer = gameObject.FindThenScript<UIButton>("offset/BtnReport");

        // May be null; the animation methods check it and call the callback at once instead.
        ds_TweenScale = gameObject.GetComponent<TweenScale>();

        ds_BtnRoleInfo = gameObject.FindCom("offset/BtnChackHero").GetComponent<UIButton>();

        ds_BtnRankInfo = gameObject.FindCom("offset/BtnChackRank").GetComponent<UIButton>();

        ds_BtnJoinGroup = gameObject.FindCom("offset/BtnJoin").GetComponent<UIButton>();

        likesBtn = gameObject.FindThenScript<UIButton>("offset/Likes");

        popularityLabel = gameObject.FindThenScript<UILabel>("offset/Likes/Num");

        labelVipLv = gameObject.FindThenScript<UILabel>("offset/Info/extra/vip/VipLevel");

        fashionGO = gameObject.FindCom("offset/Info/extra/fashion/sign");

        infoTable = gameObject.FindCom("offset/Info/extra").GetComponent<UITable>();

        labelPower = gameObject.FindCom("offset/Info/Power/Label").GetComponent<UILabel>();

        labelAddFriend = gameObject.FindThenScript<UILabel>("offset/BtnAddFriend/Label");

    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        // ShowMode is set after SetPopupViewProperty, so it overrides any value that call assigns.
        ShowMode = UIViewShowMode.DoNothing;
    }
    protected override void OnShowView()
    {
        base.OnShowView();
        // The empty callback means nothing waits for the enter tween to finish.
        EnterAnimation(() =>
        {
        });
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        // Rewinds the tween so the next show plays the scale-in from the start.
        ResetAnimation();
    }

    public void SetPower(long power)
    {
        labelPower.text = power.ToString();
    }

    /// <summary>
    /// 加载头像
    /// </summary>
    public void SetHeadBG(Texture2D texture)
    {
        ds_HeadBG.mainTexture = texture;
    }

    public void SetHeadQuality(string icon)
    {
        ds_HeadQuality.spriteName = icon;
    }

    public void SetPlayerLevel(string level)
    {
        ds_PlayerLevel.text = level;
    }

    public void SetPlayerName(string name)
    {
        ds_PlayerName.text = name;
    }

    public void SetFriendLabel(string str)
    {
        labelAddFriend.text = str;
    }

    public void SetVipAndFashion(int vip, FashionService.FashionUsed fashionUsed,int sex)
    {
        labelVipLv.text = vip.ToString();
        fashionGO.SetUserFashionIcon(fashionUsed, (eSex)sex);
        // The VIP label's parent is hidden when vip is 0; Reposition then lays out the "extra"
        // table again so the name and fashion entries close the gap.
        labelVipLv.transform.parent.gameObject.SetActive(vip != 0);
        infoTable.Reposition();
    }

    /// <summary>
    /// 设置家族名称
    /// </summary>
    public void SetFamilyName(string name,bool isShow = true)
    {
        GameObject goAcNode = ds_FamilyName.gameObject;
        // The active state changes only when IsTruelyActive differs from isShow; the text is set
        // in either case.
        if (isShow)
        {
            if (!goAcNode.IsTruelyActive())
            {
                goAcNode.SetActive(isShow);
            }
        }
        else
        {
            if (goAcNode.IsTruelyActive())
            {
                goAcNode.SetActive(isShow);
            }
        }
        ds_FamilyName.text = name;
    }

    public void SetBtnRemoveAction(Action action)
    {
        // A click closes this view by its ID and passes action to CloseView instead of calling it
        // directly; the add-friend, chat, role, rank, join, close and report setters below follow
        // the same pattern.
        ds_BtnRemove.SetButtonEventDelegate(() =>
        {
            uiManager.CloseView(ID, action);
        });
    }

    public void SetBtnAddFriendAction(Action action)
    {
        ds_BtnAddFriend.SetButtonEventDelegate(() =>
        {
            uiManager.CloseView(ID, action);
        });
    }

    public void SetBtnChatAction(Action action)
    {
        ds_BtnChat.SetButtonEventDelegate(() =>
        {
            uiManager.CloseView(ID, action);
        });
    }

    public void SetBtnRoleAction(Action action)
    {
        ds_BtnRoleInfo.SetButtonEventDelegate(() =>
        {
            uiManager.CloseView(ID, action);
        });
    }

    public void SetBtnRankAction(Action action)
    {
        ds_BtnRankInfo.SetButtonEventDelegate(() =>
        {
            uiManager.CloseView(ID, action);
        });
    }

    public void SetBtnJoinGroupAction(Action action ,bool grayBtn,bool isGroupHandler = true)
    {
        // The gray state is applied whether or not a handler is attached.
        ds_BtnJoinGroup.GrayBtn(grayBtn);

       // When isGroupHandler is false, the button gets an empty delegate and never closes the
       // view.
       if (isGroupHandler)
        {
            ds_BtnJoinGroup.SetButtonEventDelegate(() =>
            {
                uiManager.CloseView(ID, action);
            });
        }
        else
        {
            ds_BtnJoinGroup.SetButtonEventDelegate(() =>
            {
                //界面检查不能为空防止报错
            });
        }
       
    }

    public void SetBtnCloseAction(Action action)
    {
        ds_BtnClose.SetButtonEventDelegate(() =>
        {
            uiManager.CloseView(ID, action);
        });
    }

    /// <summary>
    /// 设置举报回调
    /// </summary>
    public void SetBtnReportAction(Action action)
    {
        ds_BtnReportPlayer.SetButtonEventDelegate(() =>
        {
            uiManager.CloseView(ID, action);
        });
    }

    /// <summary>
    /// 设置点赞按钮点击回调
    /// </summary>
    public void SetLikeBtnAction(Action act)
    {
        // Unlike the other buttons, this one does not close the view, so the popularity label can
        // update while the view stays open.
        likesBtn.SetButtonEventDelegate(() =>
        {
            act.DoOnceNull();
        });
    }

    /// <summary>
    /// 设置受欢迎度数值
    /// </summary>
    public void SetPopularityLabelText(int popularity)
    {
        popularityLabel.text = popularity.ToString();
    }

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (ds_TweenScale)
        {
            // EventDelegate.Set replaces any earlier onFinished callbacks, so only this call's
            // onComplete runs when the tween ends.
            EventDelegate.Set(ds_TweenScale.onFinished, onComplete);
            ds_TweenScale.PlayForward();
        }
        else
        {
            // Without a tween the callback runs at once, so callers get completion either way; a
            // null callback is skipped.
            if (onComplete != null)
            {
                onComplete.Invoke();
            }
        }
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (ds_TweenScale)
        {
            EventDelegate.Set(ds_TweenScale.onFinished, onComplete);
            // Plays the same tween backwards for the quit animation.
            ds_TweenScale.PlayReverse();
        }
        else
        {
            if (onComplete != null)
            {
                onComplete.Invoke();
            }
        }
    }

    public void ResetAnimation()
    {
        if (ds_TweenScale)
        {
            ds_TweenScale.ResetToBeginning();
        }
    }

    /// <summary>
    /// Enables and un-grays the role, join, chat, add-friend, remove and report buttons; the close,
    /// rank and like buttons are not touched.
    /// </summary>
    public void ResetLookInfo()
    {
        ds_BtnRoleInfo.isEnabled = true;
        ds_BtnRoleInfo.GrayBtn(false);

        ds_BtnJoinGroup.isEnabled = true;
        ds_BtnJoinGroup.GrayBtn(false);

        ds_BtnChat.isEnabled = true;
        ds_BtnChat.GrayBtn(false);

        ds_BtnAddFriend.isEnabled = true;
        ds_BtnAddFriend.GrayBtn(false);

        ds_BtnRemove.isEnabled = true;
        ds_BtnRemove.GrayBtn(false);

        ds_BtnReportPlayer.isEnabled = true;
        ds_BtnReportPlayer.GrayBtn(false);
    }

    /// <summary>
    /// The mirror of ResetLookInfo: it disables and grays the same six buttons.
    /// </summary>
    public void HideLookInfo()
    {
        ds_BtnRoleInfo.isEnabled = false;
        ds_BtnRoleInfo.GrayBtn(true);

        ds_BtnJoinGroup.isEnabled = false;
        ds_BtnJoinGroup.GrayBtn(true);

        ds_BtnChat.isEnabled = false;
        ds_BtnChat.GrayBtn(true);

        ds_BtnAddFriend.isEnabled = false;
        ds_BtnAddFriend.GrayBtn(true);

        ds_BtnRemove.isEnabled = false;
        ds_BtnRemove.GrayBtn(true);

        ds_BtnReportPlayer.isEnabled = false;
        ds_BtnReportPlayer.GrayBtn(true);
    }

}
