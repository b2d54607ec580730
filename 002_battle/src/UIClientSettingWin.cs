/*
 * Player settings popup that binds its child widgets once, refreshes name, level, head, frame and
 * experience each time it becomes active, and routes each button to another view or SDK call.
 * OnBindViewElements runs ShowSetting, which fills the widget fields that OnActive later relies on
 * through ShowPlayerInfo and SetBtnCodeState. A TweenScale on the root drives the enter and quit
 * animations: Close waits for the reverse tween before closing, while Reset closes at once and
 * then restarts login on an async task. The feedback button's red point is registered during
 * binding, and its hotpoint child is toggled by RedPointEvent.
 */
using GameFramework;
using System;
using UnityEngine;

public class UIClientSettingWin : UIBaseView, GameFramework.IViewAnimation
{
    private Transform tf;
    private GameObject goBtnClose;
    private GameObject goBtnReset;
    private GameObject goBtnRename;
    private GameObject goBtnHead;
    private GameObject goBtnHeadBox;
    private GameObject goBtnCode;
    private GameObject goBtnSystem;
    private GameObject goBtnFeedback;
    private GameObject goUserAgreement;
    private GameObject goFAQ;
    private GameObject goAnnouncement;
    private GameObject goBtnBindVisitor;
    private UIButton btnFeedback; // gm反馈按钮

    private UISprite uiSpHeadBox;
    private UISprite uiSpJobImage;
    private UITexture uiSpHeadImage;
    private UILabel uiLblName;
    private UILabel uiLblLevel;
    private UILabel uiLblnextLvExp;
    private UILabel uiLblID;

    /// <summary>
    /// Taken from MainRole once at construction, not re-read on each activation.
    /// </summary>
    private tagPlayerData playerData;
    private UIProgressBar uiPbExperience;
    private TweenScale tweenScale;
    private UIGrid m_FuncGrid;
    public UIClientSettingWin()
    {
        playerData = NSGameData.GameData.MainRole;
    }

    public static UIClientSettingWin Show()
    {
        UIManager.Instance.ShowView<UIClientSettingWin>(ViewID.UIClientSettingWin);
        // Shows the view through the manager, then fetches it by ID; the as-cast gives null if the
        // registered view is of another type.
        return uiManager.GetView(ViewID.UIClientSettingWin) as UIClientSettingWin;
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        // ShowSetting runs before the tween lookup, so every widget field is bound by the time
        // animations or OnActive use them.
        ShowSetting();
        tweenScale = gameObject.GetComponent<TweenScale>();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnActive()
    {
        base.OnActive();
        // Player info is refreshed on every activation, so a rename or head change made in another
        // view shows up the next time this one opens.
        ShowPlayerInfo();

        SetBtnCodeState();
    }
    public void ShowSetting()
    {
        // The tf null check makes binding run only once; running it again would re-register the
        // click delegates and the red point event.
        if (tf == null)
        {
            tf = gameObject.transform.Find("offset");
            m_FuncGrid = tf.gameObject.FindThenScript<UIGrid>("FuncGrid");
            goBtnClose = tf.Find("BtnClose").gameObject;
            goBtnReset = tf.Find("FuncGrid/BtnReset").gameObject;
            goBtnRename = tf.Find("BtnRename").gameObject;
            goBtnHead = tf.Find("BtnHead").gameObject;
            goBtnHeadBox = tf.Find("BtnHeadBg").gameObject;
            goBtnCode = tf.Find("FuncGrid/BtnCode").gameObject;
            goBtnSystem = tf.Find("FuncGrid/BtnSystem").gameObject;
            goBtnFeedback = tf.Find("FuncGrid/BtnFeedback").gameObject;
			// Hidden immediately, and SetBtnCodeState hides it again on every activation.
			goBtnFeedback.gameObject.SetActive(false);
            goUserAgreement = tf.Find("FuncGrid/ServiceAgreement").gameObject;
            goFAQ = tf.Find("FuncGrid/Questions").gameObject;
            goBtnBindVisitor = tf.Find("FuncGrid/BtnBindVisitor").gameObject;
            goAnnouncement = tf.Find("FuncGrid/Announcement").gameObject;
            // btnFeedback has to be assigned before SetRedPointState below, because that call
            // registers this button with the red point manager.
            btnFeedback = goBtnFeedback.GetComponent<UIButton>();
            uiSpHeadImage = tf.Find("Head/Head_Cut/HeadPic").gameObject.GetComponent<UITexture>();
            uiSpHeadBox = tf.Find("Head/Box").gameObject.GetComponent<UISprite>();
            uiSpJobImage = tf.Find("Name/SpJobImage").gameObject.GetComponent<UISprite>();
            uiLblName = tf.Find("Name/LblName").gameObject.GetComponent<UILabel>();
            uiPbExperience = tf.Find("PbExperience").gameObject.GetComponent<UIProgressBar>();
            uiLblLevel = tf.Find("PbExperience/LblLevel").gameObject.GetComponent<UILabel>();
            uiLblnextLvExp = tf.Find("NextLvExp").gameObject.GetComponent<UILabel>();
            uiLblID = tf.Find("LblID").gameObject.GetComponent<UILabel>();

            EventDelegate.Set(goBtnClose.GetComponent<UIButton>().onClick, Close);
            EventDelegate.Set(goBtnReset.GetComponent<UIButton>().onClick, Reset);
            EventDelegate.Set(goBtnRename.GetComponent<UIButton>().onClick, Rename);
            // The head button uses GoEventHelper's listener, which passes the clicked GameObject,
            // so its handler ChangeHead takes a GameObject parameter, unlike the other handlers.
            GoEventHelper.GetEvtListener(goBtnHead).onClick = ChangeHead;
            EventDelegate.Set(goBtnHeadBox.GetComponent<UIButton>().onClick, ChangeHeadBox);
            EventDelegate.Set(goBtnCode.GetComponent<UIButton>().onClick, Code);
            EventDelegate.Set(goBtnSystem.GetComponent<UIButton>().onClick, SystemSetting);
            EventDelegate.Set(goBtnFeedback.GetComponent<UIButton>().onClick, Gm);
            EventDelegate.Set(goUserAgreement.GetComponent<UIButton>().onClick, UserAgreement);
            EventDelegate.Set(goFAQ.GetComponent<UIButton>().onClick, FAQ);
            EventDelegate.Set(goAnnouncement.GetComponent<UIButton>().onClick, Notice);
            EventDelegate.Set(goBtnBindVisitor.GetComponent<UIButton>().onClick, BindVisitor);
            SetRedPointState();
            // The bind button is visible only for visitor accounts, and this is checked once at
            // binding time, not on each activation.
            goBtnBindVisitor.SetVisible(SDKMgr.GetInstance().IsVisitor());
        }
    }
    public void SetHead(string imageId)
    {
        // Unknown image ids fall back to the default head for the player's career and sex.
        var headCfg = HeadCfgHelper.GetHeadCfgByImageId(imageId);
        if (headCfg == null)
        {
            headCfg = HeadCfgHelper.GetHeadCfgByCarrer((int)playerData.Career, (int)playerData.Sex);
        }

        // The texture is loaded by the config's spriteName with ".png" appended. The job icon is
        // chosen by passing QualityId to GetCareerIcon.
        var tex = AssetManager.Instance.LoadRes(headCfg.spriteName + ".png", typeof(Texture2D)) as Texture2D;
        uiSpHeadImage.mainTexture = tex;
        uiSpJobImage.spriteName = SpriteUtil.GetCareerIcon(playerData.QualityId);
    }
    public void SetHeadBox(string name)
    {
        SpriteUtil.SetHeadFrameImage(uiSpHeadBox, name);
    }
    public void SetName(string name)
    {
        uiLblName.text = name;
    }
    private void SystemSetting()
    {
        UISystemSettingWin.Show();
    }
    private void Gm()
    {
        SDKMgr.GetInstance().CustomerServiceView();
    }
    private void FAQ()
    {
        FAQLogic.GetInstance().Show();
    }
    private void Notice()
    {
        NoticeMainLogic.ShowNoticeFromClickEvent();
    }
    private void UserAgreement()
    {
        UserAgreementLogic.GetInstance().Show();
    }
    private void Code()
    {
        UIExchangeCodeWin.Show();
    }

    private void BindVisitor()
    {
        SDKMgr.GetInstance().BindVisitor();
    }

    private void ChangeHeadBox()
    {
        UIClientSettingLogic.ShowheadBoxView();
    }
    private void ChangeHead(GameObject obj)
    {
        UIClientSettingLogic.ShowChooseHeadView();
    }
    private void Rename()
    {
        UIClientSettingLogic.ShowRenameView();
    }
    private void Reset()
    {

        // The view is closed first, and the login reset then runs on an async UI task, with no
        // close animation.
        UIManager.Instance.CloseView(ID);
        MultiTasks.AsynUITask.Run(() =>
        {
            GameController.Instance().ResetLogin(true);
        });
    }
    private void Close()
    {
        // With a tween, the view closes only when the reverse tween finishes; without one,
        // QuitAnimation calls the callback at once.
        QuitAnimation(() =>
        {
            UIManager.Instance.CloseView(ID);
        });
    }
    /// <summary>
    /// 显示玩家信息
    /// </summary>
    private void ShowPlayerInfo()
    {
        uiLblName.text = playerData.Name;
        // The label is config text "202" followed by the level number.
        uiLblLevel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("202").Text + playerData.Level;
        int roleLevel = playerData.Level;
        // Starts at zero so the bar stays empty when no level config exists for this level.
        uiPbExperience.value = 0;
        SetHead(playerData.HeadImage);
        SetHeadBox(playerData.HeadFrame);
        // The ID is read from MainRole directly, not from the playerData captured in the
        // constructor.
        uiLblID.text = NSGameData.GameData.MainRole.UserId;
        // 升级经验显示
        LevelCfg levelInfor = LevelCfgHelper.instance.GetLevelCfg(roleLevel, true);
        if (levelInfor != null)
        {
            // Fill ratio of current experience to upgrade cost; for example, CurExp 250 and
            // playerUpgradeExp 1000 give 0.25.
            float value = (float)(playerData.CurExp) / levelInfor.playerUpgradeExp;
            uiPbExperience.value = value;
            // The current value goes to the CurExp child label and the parent shows "/" plus the
            // cost, so together they read as "250/1000".
            uiLblnextLvExp.transform.Find("CurExp").GetComponent<UILabel>().text = playerData.CurExp.ToString();
            uiLblnextLvExp.text = "/" + levelInfor.playerUpgradeExp.ToString();
            // Forces the bar to redraw with the new value right away.
            uiPbExperience.ForceUpdate();
        }
        else
        {
            // With no level config, only a log line is written (config text "405" plus the level),
            // and the bar stays at zero.
            Debug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("405").Text + roleLevel.ToString());
        }
    }
    protected override void OnShowView()
    {
        base.OnShowView();
        // Passing null clears any onFinished callback left over from an earlier quit.
        EnterAnimation(null);
    }
    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        if (tweenScale)
        {
            // Clearing here drops a close callback set by QuitAnimation, so it cannot fire after
            // the view has already been hidden.
            tweenScale.onFinished.Clear();
        }
    }

    /// <summary>
    ///动画播放进入
    /// </summary>  
    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        // EventDelegate.Set replaces any existing callbacks rather than adding to them; a null
        // callback clears them. Without a tween, the callback runs synchronously.
        if (tweenScale)
        {
            tweenScale.PlayForward();
            if (onComplete != null)
            {
                EventDelegate.Set(tweenScale.onFinished, onComplete);
            }
            else
            {
                tweenScale.onFinished.Clear();
            }
        }
        else
        {
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
    /// <summary>
    /// 动画播放退出
    /// </summary>
    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        // Mirrors EnterAnimation but plays the tween in reverse; the callback replaces earlier
        // ones and runs when the reverse play finishes.
        if (tweenScale)
        {
            tweenScale.PlayReverse();
            if (onComplete != null)
            {
                EventDelegate.Set(tweenScale.onFinished, onComplete);
            }
            else
            {
                tweenScale.onFinished.Clear();
            }
        }
        else
        {
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
    /// <summary>
    /// 动画尺寸重置
    /// </summary>
    public void ResetAnimation()
    {
        // Puts the tween back to its starting scale without playing it.
        if (tweenScale)
        {
            tweenScale.ResetToBeginning();
        }
    }

    // 红点事件注册
    public void SetRedPointState()
    {
        // Registers btnFeedback under the GM_FEEDBACK type, and the manager calls RedPointEvent
        // when that node's state changes.
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.GM_FEEDBACK, 
        btnFeedback, RedPointEvent);
    }

    /// <summary>
    /// Maps the node type to its button, where only GM_FEEDBACK is handled, then shows the button's
    /// "hotpoint" child when the node's "default" state is shown. Other types, or a missing child,
    /// are ignored.
    /// </summary>
    private void RedPointEvent(InterLayer.RedPointNode node)
    {
        UIButton nowbtn = null;

        //获取按钮上的红点脚本
        CONFIG_RedPoint.RedPointMap.RedPointType type = node.GetNodeType();
        switch (type)
        {
            case CONFIG_RedPoint.RedPointMap.RedPointType.GM_FEEDBACK:
                nowbtn = btnFeedback;
                break;
            default:
                break;
        }
        if (nowbtn == null)
            return;
        var redpotint = nowbtn.transform.Find("hotpoint");
        if (redpotint == null)
            return;
        redpotint.gameObject.SetActive(node.IsShow("default"));
    }

    private void SetBtnCodeState()
    {
        // A single review flag (OPEN_CDKEY) controls the code, announcement and head frame
        // buttons, while the feedback button stays hidden regardless of the flag.
        var isOpen = CONFIG_AppReview.AppReview.GetOpenStateByType(CONFIG_AppReview.AppReview.funType.OPEN_CDKEY);
        goBtnCode.SetActive(isOpen);
        goAnnouncement.SetActive(isOpen); //公告也测试服不可见
        goBtnFeedback.SetActive(false);
        goBtnHeadBox.SetActive(isOpen); //测试服头像框不可见

        // Asks the UIGrid to reposition on its next update, so the hidden entries leave no gaps.
        m_FuncGrid.repositionNow = true;
    }
}
