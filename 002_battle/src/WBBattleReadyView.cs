/*
 * The world boss battle screen shows the boss head, name, HP bar and time tip, a damage ranking
 * panel that slides sideways, and buttons whose click handlers come from callers. ShowView stores
 * an init callback in a static field and runs it on the new view. recoverEvent runs the same
 * callback again when the view manager restores the view, so that callback has to set up the whole
 * view. UpdateView refreshes boss and ranking state, reading ranking data from its singleton
 * holder. While shown, the view listens for chat pop-up events and cancels them on hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataSyn;
using GameFramework;
using UIEventSystem;
using UIWidgets;
using UnityEngine;

public class WBBattleReadyView : UIBaseView
{
    const string BossHeadPath = "offset/BossInfo/BossHead/head";
    const string BossNamePath = "offset/BossInfo/BossName";
    const string BossHPRate = "offset/BossInfo/Rate";
    const string BossHPSliderPath = "offset/BossInfo/Progress";
    const string BossBornTipsPath = "offset/BossInfo/CommingTime";
    const string BtnClosePath = "offset/CloseBtn";
    const string BtnRulePath = "offset/Rule";
    const string BtnFightPath = "offset/Fight";

    const string ObjEndFightPath = "offset/LastFight";
    const string EndFightTipsPath = "offset/LastFight/Label";

    const string InRankPath = "offset/Rank/Player/InRank";
    const string RoleRankPath = "offset/Rank/Player/InRank/number";
    const string RoleNamePath = "offset/Rank/Player/InRank/Name";
    const string RoleDamagePath = "offset/Rank/Player/InRank/Harm";
    const string OutRankPath = "offset/Rank/Player/OutRank";

    const string ScrollViewPath = "offset/Rank/Scroll View";
    const string RankGridPath = "offset/Rank/Scroll View/Grid";
    const string BtnArrowPath = "offset/Rank/BG/jiantou";   

    const string InspirePath = "offset/Inspire";
    const string AutoFightPath = "offset/AutoFight";
    const string BeginPath = "offset/Begin";
    const string AutoFightSelectPath = "offset/AutoBattleSelect";
    const string BtnAutoSelectPath = "offset/AutoBattleSelect/Select";
    const string ReAlivePath = "offset/ReAlive";
    const string EndTipsPath = "offset/EndTips";
    const string UnitUIsPath = "offset/UnitUIs";
    const string AutoBattleCountDownPath = "offset/AutoBattleSelect/Label";
    const string CurRankTitlePath = "offset/Rank/Tiltle/Label1";
    const string LastRankTitlePath = "offset/Rank/Tiltle/Label";

    UIButton m_BtnClose;
    GameObject BossModelObj;

    GameObject m_BossInfo;
    UITexture m_BossHead;
    UISprite m_BossName;
    UILabel m_BossHPRate;
    UISlider m_BossHPSlider;
    UILabel m_BossLeaveTips;

    GameObject InRank;
    UILabel m_RoleRank;
    UILabel m_RoleName;
    UILabel m_RoleDamage;
    UILabel OutRank;
    UIGrid m_RankGrid;
    UIScrollView m_ScrollView;
    UIButton m_BtnArrow;
    GameObject m_Rank;
    /// <summary>
    /// The rank panel's starting local x, the width of its background (the slide distance) and its
    /// y. All three are captured in OnBindViewElements and used by TranformRankUI.
    /// </summary>
    float m_RankUI_X = 0;
    float offset_X;
    float defaultY;


    UIButton m_Rule;

    UIButton m_Inspire;
    UIButton m_AutoFight;
    GameObject m_Begin;
    GameObject m_AutoReliveSelect;
    UIButton BtnAutoReliveSelect;
    UILabel m_AutoBattleCountDown;
    GameObject m_ReAlive;
    GameObject m_EndTips;

    GameObject m_UnitUIs;
    GameObject m_CurRankTitle;
    GameObject m_LastRankTitle;

    /// <summary>
    /// Static so that the static recoverEvent can reach it. It holds one callback, and each
    /// ShowView call replaces it.
    /// </summary>
    static Action<WBBattleReadyView> InitFunc;

    /// <summary>
    /// Collects the unregister actions returned by UIEventMgr.Register in OnShowView, and
    /// OnHideView hands them to DoOnceNull.
    /// </summary>
    Action actionCancelWhenHide;

    /// <summary>
    /// True while the rank panel is at its starting position. TranformRankUI flips it on each call.
    /// </summary>
    bool cover = true;
    /// <summary>
    /// The init callback runs on the returned view before saloonCallBack receives the UnitUIs
    /// container, so setup is in place when the container is handed out.
    /// </summary>
    public static void ShowView(Action<WBBattleReadyView> InitFunP, Action<GameObject> saloonCallBack)
    {
        InitFunc = InitFunP;
        WBBattleReadyView view = UIManager.Instance.ShowView<WBBattleReadyView>(ViewID.WB_BattleView, recoverEvent);
        InitFunc.Invoke(view);
        saloonCallBack.Invoke(view.m_UnitUIs);
    }

    public static void recoverEvent(View view)
    {
        if (view)
        {
            var view2 = view as WBBattleReadyView;
            InitFunc.Invoke(view2);
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
        Mix3DUIMode = true;
    }


    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        m_BossHead = gameObject.FindThenScript<UITexture>(BossHeadPath);
        m_BossName = gameObject.FindThenScript<UISprite>(BossNamePath);
        m_BossHPRate = gameObject.FindThenScript<UILabel>(BossHPRate);
        m_BossHPSlider = gameObject.FindThenScript<UISlider>(BossHPSliderPath);
        m_BossLeaveTips = gameObject.FindThenScript<UILabel>(BossBornTipsPath);
        m_BtnClose = gameObject.FindThenScript<UIButton>(BtnClosePath);
        m_Rule = gameObject.FindThenScript<UIButton>(BtnRulePath);

        InRank = gameObject.FindCom(InRankPath);
        m_RoleRank = gameObject.FindThenScript<UILabel>(RoleRankPath);
        m_RoleName = gameObject.FindThenScript<UILabel>(RoleNamePath);
        m_RoleDamage = gameObject.FindThenScript<UILabel>(RoleDamagePath);
        OutRank = gameObject.FindThenScript<UILabel>(OutRankPath);
        m_RankGrid = gameObject.FindThenScript<UIGrid>(RankGridPath);
        m_ScrollView = gameObject.FindThenScript<UIScrollView>(ScrollViewPath);
        m_BtnArrow = gameObject.FindThenScript<UIButton>(BtnArrowPath);        
        m_AutoBattleCountDown = gameObject.FindThenScript<UILabel>(AutoBattleCountDownPath);

        m_Rank = gameObject.FindCom("offset/Rank");
        // Measured before any tween moves the panel, so both ends of the slide are fixed from the
        // original layout.
        offset_X = m_Rank.FindThenScript<UISprite>("BG").localSize.x;
        m_RankUI_X = m_Rank.transform.localPosition.x;
        defaultY = m_Rank.transform.localPosition.y;

        m_UnitUIs = gameObject.FindCom(UnitUIsPath);


        m_Inspire = gameObject.FindThenScript<UIButton>(InspirePath);
        m_AutoFight = gameObject.FindThenScript<UIButton>(AutoFightPath);
        m_Begin = gameObject.FindCom(BeginPath);
        m_AutoReliveSelect = gameObject.FindCom(AutoFightSelectPath);
        BtnAutoReliveSelect = gameObject.FindThenScript<UIButton>(BtnAutoSelectPath);
        m_ReAlive = gameObject.FindCom(ReAlivePath);
        m_EndTips = gameObject.FindCom(EndTipsPath);
        m_CurRankTitle = gameObject.FindCom(CurRankTitlePath);
        m_LastRankTitle = gameObject.FindCom(LastRankTitlePath);

        //显式初始化
        m_Inspire.gameObject.SetActive(false);
        // These widgets start hidden. UpdateBeginTimeStr, ShowAutoFightTips,
        // SetAutoBattleCountDownText and ShowEndTips turn the matching ones on later.
        m_AutoFight.gameObject.SetActive(false);
        m_Begin.SetActive(false);
        m_AutoReliveSelect.SetActive(false);
        m_ReAlive.SetActive(false);
        m_EndTips.SetActive(false);
        m_AutoBattleCountDown.gameObject.SetActive(false);

    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Uses += so the registration made on each show is added to the list that OnHideView
        // cancels.
        actionCancelWhenHide += UIEventMgr.Register(SaloonChatEnum.ShowPopSayContent.ToString(), AddPopSayContent);
        GameFramework.SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/bg_Login.mp3", true);
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        actionCancelWhenHide.DoOnceNull();
        // HideWall is raised half a second after the hide starts, not immediately.
        TimerManager.Instance.CallDelay(0.5f, () =>
        {
            UIEventMgr.Raise(WBEvtEnum.HideWall.ToString());
        });
    }

    protected override GameObject Init3DBackGround()
    {
        // The 3D background is the scene object named SceneObj. GameObject.Find returns null if no
        // active object has that name.
        return GameObject.Find("SceneObj");
    }

    protected override void InitUIView()
    {
        //设置平面层级最小，防止鼠标点击时穿透
        var planeObj = GameObject.Find("PlaneCollider");
        int layer = LayerMask.NameToLayer("Background");
        planeObj.layer = layer;   
    }

    void AddPopSayContent(string type, object obj)
    {
        // obj has to be a boxed KeyValuePair<string, ChatService.ChatMessageData>. Any other type
        // makes this unboxing cast throw InvalidCastException.
        var chatData = (System.Collections.Generic.KeyValuePair<string, ChatService.ChatMessageData>)obj;
        SaloonMgr.PopSay(chatData.Key, chatData.Value);
    }

    protected override void OnViewFirstStartFinish()
    {
        // After the first start finishes, asks the UI manager to restore the views recorded for
        // the WorldBoss scene.
        UIManager.Instance.RecoverShowingViews(GameSceneType.WorldBoss);
    }

    public void SetAutoReliveSelectBtnEvt(Action CallBack)
    {

        BtnAutoReliveSelect.SetClickEvent(CallBack);
    }    

    public void SetCloseBtnEvt(Action CallBack)
    {
        m_BtnClose.SetClickEvent(CallBack);
    }

    public void SetRuleBtnEvt(Action CallBack)
    {
        m_Rule.SetClickEvent(CallBack);
    }

    public void SetInspireBtnEvt(Action CallBack)
    {
        m_Inspire.SetClickEvent(CallBack);
    }

    public void SetAutoFightBtnEvt(Action CallBack)
    {
        m_AutoFight.SetClickEvent(CallBack);
    }

    public void SetArrowBtnEvt(Action CallBack)
    {
        m_BtnArrow.SetClickEvent(CallBack);
    }
        
    public void ShowAutoRelive(bool autoRelive)
    {
        // Toggles only the check mark under Select. ShowAutoFightTips controls whether the whole
        // auto-relive panel is visible.
        m_AutoReliveSelect.FindCom("Select/Selected").SetActive(autoRelive);
    }

    /// <summary>
    /// The button effect and the auto-relive panel both follow the flag. The relive cost text is
    /// only refreshed when the flag turns them on.
    /// </summary>
    public void ShowAutoFightTips(bool autoFight)
    {
        var go = m_AutoFight.gameObject.FindCom("Background/Effect");
        go.SetActive(autoFight);
        m_AutoReliveSelect.SetActive(autoFight);
        if (autoFight)
        {
            var label = m_AutoReliveSelect.FindThenScript<UILabel>("Time");
            var cost = WBFightHelper.GetHelper().GetReliveCost();
            label.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1050").Text, cost);
        }
    }

    public void SetAutoBattleCountDownText(int count)
    {
        // A count of 5 shows "(5)". A count of 0 or less still writes its text but hides the
        // label.
        m_AutoBattleCountDown.text = "(" + count + ")";
        m_AutoBattleCountDown.gameObject.SetActive(count > 0);
    }

    public void UpdateView(WBData data, WBCfg cfg, Monster monster)
    {
        GameUtil.LoadHeadIcon(m_BossHead.gameObject, monster.imageName, ViewID.Invaild);
        m_BossName.spriteName = cfg.BossName;
        UpdateBossHP(data);
        m_BossLeaveTips.gameObject.SetActive(true);
        // PreStart shows the start time, and FightStart shows the end time.
        if (data.State == WBState.PreStart)
        {
            m_BossLeaveTips.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1051").Text, TimeUtil.GetTimeStrInDay(data.StartTime));
        }
        else if (data.State == WBState.FightStart)
        {
            m_BossLeaveTips.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1052").Text, TimeUtil.GetTimeStrInDay(data.EndTime));
        }
        else
        {
            // Only hides the label; it is reactivated above when the state later returns to
            // PreStart or FightStart.
            m_BossLeaveTips.gameObject.SetActive(false);
        }
        // The ranking is refreshed last, after the boss head, name, HP and time tip.
        UpdateRank(data);
    }

    void UpdateBossHP(WBData data)
    {
        m_BossHPRate.text = WBMainViewLogic.GetTenThousandStr(data.CurLife) + "/" + WBMainViewLogic.GetTenThousandStr(data.MaxLife);
        // HpRate is curLife / maxLife as a float, so 2500 of 10000 sets the slider to 0.25.
        m_BossHPSlider.value = data.HpRate();
    }

    void UpdateRank(WBData data)
    {
        var info = WBRankInfoHolder.Instance.Get();
        var user = WBUserDataHolder.Instance.Get();

        // The last-rank title shows in PreStart or NewBoss. The current-rank title shows in every
        // state except PreStart, so in NewBoss both are visible.
        m_LastRankTitle.SetActive(data.State == WBState.PreStart | data.State == WBState.NewBoss);
        m_CurRankTitle.SetActive(!(data.State == WBState.PreStart));

        // Missing rank data or UserRank -1 shows the out-of-rank label. A rank of 0, or any rank
        // during PreStart, leaves both labels in their previous state.
        if (info == null || info.UserRank == -1)
        {
            OutRank.gameObject.SetActive(true);
            InRank.gameObject.SetActive(false);
        }
        else if (info.UserRank != 0 && data.State != WBState.PreStart)
        {
            OutRank.gameObject.SetActive(false);
            InRank.gameObject.SetActive(true);
        }

        // Copies the entries into a list of IHurtData, the element type the grid expects. The loop
        // condition also checks info, so missing rank data gives an empty list.
        List<IHurtData> hurtDataList = new List<IHurtData>();
        for (int i = 0; info != null && i < info.RankList.Count; i++)
        {
            hurtDataList.Add(info.RankList[i]);
        }
        long totalHP = 0;
        // In Finish and PreStart, percentages are taken against RankBossHP. In other states they
        // use the boss's current MaxLife.
        if (data.State == WBState.Finish || data.State == WBState.PreStart)
        {
            totalHP = data.RankBossHP;
        }
        else
        {
            totalHP = data.MaxLife;
        }

        BindRankContainer(hurtDataList, hurtDataList.Count, totalHP);
    }

    void BindRankContainer(IEnumerable<IHurtData> dataset, int cout, long totalHP)
    {
        // The grid calls the lambda once per entry with its row and zero-based index. A row whose
        // role name equals the main role's user name also fills the player's own panel, with rank
        // index + 1 and the same percentage formula as PartWBRank. The match is by name only.
        m_RankGrid.UpdateContainer(dataset, cout, PartWBRank.GetPrefab(), (IHurtData data, PartWBRank item, int index) =>
        {
            item.UpdateItem(data, index, totalHP);
            //判断是自己，更新自身头像信息
            if (string.Equals(data.GetRoleName(), NSGameData.GameData.MainRole.UserName))
            {
                m_RoleRank.text = (index + 1).ToString() ;
                m_RoleName.text = NSGameData.GameData.MainRole.UserName;
                var percent = ((double)data.GetRoleDamage() / (double)totalHP);
                m_RoleDamage.text = WBMainViewLogic.GetTenThousandStr(data.GetRoleDamage()) + "(" + string.Format("{0:P}", percent) + ")";
            }
            return;
        }, true);

        // Scrolls the list back to its starting position after every refill.
        m_ScrollView.ResetPosition();
    }

    public void TranformRankUI()
    {
        var tran = m_Rank.ReuseOrAdd<TweenPosition>();
        // When cover is true the panel slides left by the background width: x 300 with width 250
        // goes from 300 to 50, and back on the next call. Each finish handler turns the arrow's
        // "Background (1)" child to face the other way.
        if (cover)
        {
            tran.from = new Vector3(m_RankUI_X, defaultY, 0);
            tran.to = new Vector3(m_RankUI_X - offset_X, defaultY, 0);
            tran.SetOnFinished(() =>
            {
                m_BtnArrow.transform.FindCom("Background (1)").transform.localEulerAngles = new Vector3(0, 180, 180);
            });
            cover = false;
        }
        else
        {
            tran.from = new Vector3(m_RankUI_X - offset_X,defaultY, 0);
            tran.to = new Vector3(m_RankUI_X, defaultY, 0);
            tran.SetOnFinished(() =>
            {
                m_BtnArrow.transform.FindCom("Background (1)").transform.localEulerAngles = new Vector3(0, 0, 180);
            });
            cover = true;
        }
        // Restarting from the beginning makes each toggle play its full slide from the new from
        // position.
        tran.ResetToBeginning();
        tran.PlayForward();
        tran.duration = 0.5f;
    }

    public void UpdateBeginTimeStr(long time)
    {
        // A negative time hides the start countdown block. Zero or more shows it with the time
        // formatted by TimeUtil.
        m_Begin.SetActive(time >= 0);
        if (time >= 0)
        {
            var str = TimeUtil.GetTimeSecendPeriodStr(time);
            var label = m_Begin.FindThenScript<UILabel>("Time");
            label.text = str;
        }
    }

    public void ShowEndTips()
    {
        m_EndTips.SetActive(true);
    }
}
