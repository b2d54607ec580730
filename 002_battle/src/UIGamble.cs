/*
 * Screen for the gamble draws. On show, Init wires the close button, builds one front card per
 * open gamble type, and registers a one-second timer that forwards to every content item. Data
 * reaches each card from UIGambleDataMgr's shared gamble stream, which is refired into a per-type
 * stream. Every unsubscribe action is collected in cancel, which Clear releases on close or
 * destroy. The view also toggles the 3D city object with its lifecycle and fades its panel in from
 * zero alpha.
 */
using System.Collections.Generic;
using FP;
using GameFramework;
using MultiTasks;
using UnityEngine;


public class UIGamble : UIBaseView, ITimerBehaviour
{
    /// <summary>
    /// Seconds taken by the panel's alpha fade-in in OnShowView.
    /// </summary>
    protected const float fadingTime = 0.3f;
    private GameObject city3D = null;

    public UIGamble() : base() { }

    protected GambleCfg[] cfgMapping = null;
    private Tuple<GameObject, GameObject> cardlayout = null;
    private UIButton closeBtn = null;////关闭按钮


    private Dictionary<GambleService.EGambleType, IGambleItem> items = new Dictionary<GambleService.EGambleType, IGambleItem>();

    private TimerInfo timeInfo = null;
    /// <summary>
    /// Indexed in the same enum order as cfgMapping. Entries for skipped types stay null.
    /// </summary>
    protected UIGambleFrontCard[] frontCards = null;
    /// <summary>
    /// Releases every subscription first, then drops the references to cards and layouts so that a
    /// later Init rebuilds them.
    /// </summary>
    private void Clear()
    {
        CancelSubscribers();
        cfgMapping = null;
        frontCards = null;
        cardlayout = null;
        _advancedFrontCard = null;
        closeBtn = null;
        items.Clear();
    }

    public static void Show()
    {
        UIManager.Instance.ShowView<UIGamble>(ViewID.UIGamble);
    }

    public static void HideCards()
    {
        UIGamble uiGamble = UIManager.Instance.GetView(ViewID.UIGamble) as UIGamble;
        if(uiGamble!=null)
        {
            uiGamble.HideCardsImpl();
        }
    }

    public static void ShowCards()
    {
        UIGamble uiGamble = UIManager.Instance.GetView(ViewID.UIGamble) as UIGamble;
        if(uiGamble!=null)
        {
            uiGamble.ShowCardsImpl();
        }
    }


    /// <summary>
    /// Set by FindCardLayout, which runs before the InitFront loop reads it.
    /// </summary>
    protected bool advIsOpen = false;

    /// <summary>
    /// Collects the unsubscribe actions from InitFront and the cards. Init also treats a non-null
    /// value as "already built".
    /// </summary>
    protected System.Action cancel = null;

    private UIGambleFrontCard _advancedFrontCard = null;
    private void Init()
    {
        // Because of this early return, a repeated OnShowView neither subscribes twice nor adds a
        // second timer.
        if (cancel != null)
            return;

        closeBtn = gameObject.FindThenScript<UIButton>("BtnClose");
        closeBtn.SetClickEvent(OnClickClose);

        InitFront();

        if (timeInfo == null)
        {
            // The timer is stored so that it is added only once and can be removed in
            // ViewWillDestroy.
            timeInfo = new TimerInfo(this, 1f, 0f, false);
            timerManager.AddTimerEvent(timeInfo);
        }
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        if(city3D == null)
        {
            // Looked up by path only on the first bind, then cached for later shows and hides.
            city3D = GameObject.Find("CityBuilding").transform.Find("AltarCitynew").gameObject;
        }
        city3D.SetVisible(true);
    }

    protected override void OnHideView(System.Action callbackAction)
    {
        base.OnHideView(callbackAction);
        if(city3D!=null)
        {
            city3D.SetActive(false);
        }
    }

    protected override void OnShowView()
    {
        base.OnShowView();

        Init();

        // The panel starts fully transparent. The async task below then fades it to alpha 1 over
        // fadingTime.
        gameObject.GetComponent<UIPanel>().alpha = 0f;

        MultiTasks.AsynUITask.Run(()=>{
            // The task runs later, so it checks again that the view still exists.
            if(this != null)
            {
                gameObject.StartTweenAlpha(fadingTime, 1, null);
                gameObject.SetVisible(true);
                if (_advancedFrontCard!=null)
                {
                    // The advanced card's hot-spot UI appears only after the fade finishes. This
                    // happens only when the advanced draw is open, since otherwise
                    // _advancedFrontCard stays null.
                    gameObject.GetComponent<TweenAlpha>().AddOnFinished(_advancedFrontCard.ShowHotSpotUi);
                }
            }
        });

        if (city3D != null) {
            city3D.SetActive (true);
        }
    }

    protected override void OnActive()
    {
        base.OnActive();

        if (city3D != null) 
        {
            city3D.SetVisible(true);
        }
        GambleCity.instance.Init(city3D);
    }

    public void UpdatedEverySecond(params object[] param)
    {
        foreach (var kvp in items)
        {
            kvp.Value.UpdatedEverySecond();
        }
    }

    public void UpdateGambleData()
    {
        // Uses Unity's object-to-bool test, so nothing updates once the view's object has been
        // destroyed.
        if (!gameObject)
            return;
        foreach(var kvp in items)
        {
            kvp.Value.UpdateItem();
        }
    }


    private void InitFront()
    {
        _advancedFrontCard = null;
        cardlayout = FindCardLayout();
        // Types are taken in enum order, which the skip rule below depends on.
        GambleService.EGambleType[] gambleTypes = EnumerationHelper.DefaultIntEnum<GambleService.EGambleType>.instance.getEnums();
        cfgMapping = new GambleCfg[gambleTypes.Length];
        frontCards = new UIGambleFrontCard[gambleTypes.Length];
        var gambleData = UIGambleDataMgr.instance.gambleDataObs;
        // A fresh dictionary is created, so items from an earlier build are not kept.
        items = new Dictionary<GambleService.EGambleType, IGambleItem>();

        for (int i = 0; i < gambleTypes.Length; i++)
        {
            var gambleTy = gambleTypes[i];
            cfgMapping[i] = ICfgHelper<GambleCfgHelper, GambleCfg>.instance.getGambleCfg(gambleTy);

            // The advanced draw and every type after it in enum order are skipped while it is
            // closed, and the types after it (no cards: ROGUE_GAMBLE_TYPE_NORMAL) always; their
            // cfgMapping entry is still filled but frontCards stays null.
            if (gambleTy > GambleService.EGambleType.ADVANCED || gambleTy == GambleService.EGambleType.ADVANCED && !advIsOpen)
            {
                break;
            }

            // Each type gets its own stream. The shared gamble subscription refires every update
            // into it as a single-draw (ELotteryType.ONE) value object for this type, so the front
            // card shows the one-draw price.
            var dataObs = FRP.EventStream.Create<UIGambleDataVo>(1, null, null);



            cancel += gambleData.Subscribe((GambleService.GambleData _gambleData, bool isClose) =>
            {
                dataObs.Fire(new UIGambleDataVo(_gambleData, gambleTy, GambleService.ELotteryType.ONE));
            });


            frontCards[i] = new UIGambleFrontCard(cardlayout, gambleTy, dataObs);

            if (gambleTy == GambleService.EGambleType.ADVANCED)
            {
                _advancedFrontCard = frontCards[i];
            }

            // The card's own unsubscribes join the view's cancel, so Clear ends them too.
            cancel += frontCards[i].cancel;
            items.Add(gambleTy, frontCards[i].contentCard);
            frontCards[i].contentCard.UpdateItem();
        }

        // Fired after every card has subscribed, so each card receives a push straight away.
        UIGambleDataMgr.instance.FireUpdate();
    }

    private Tuple<GameObject, GameObject>  FindCardLayout()
    {
        // Whether the advanced draw is open is read from the current gamble data. This decides
        // which pair of tables is shown.
        advIsOpen = UIGambleDataMgr.instance.GetGambleData(GambleService.EGambleType.ADVANCED, GambleService.ELotteryType.ONE).gambleData.isOpenAdvanced;
        //普通抽卡
        GameObject normalTable = base.gameObject.FindCom("Table");
        GameObject normalTableVip = base.gameObject.FindCom("TableVip");
        GameObject normalTable_ShouYe = base.gameObject.FindCom("Table_ShouYe");
        GameObject normalTableVip_ShouYe = base.gameObject.FindCom("TableVip_ShouYe");
        //高级抽卡
        normalTableVip.SetActive(advIsOpen);
        normalTableVip_ShouYe.SetActive(advIsOpen);
        Tuple<GameObject, GameObject> retAdv = Tuple.Create(normalTableVip, normalTableVip_ShouYe);
        //普通抽卡
        normalTable.SetActive(!advIsOpen);
        normalTable_ShouYe.SetActive(!advIsOpen);
        Tuple<GameObject, GameObject> retOrdinary = Tuple.Create(normalTable, normalTable_ShouYe);
        // The whole view stays hidden until the delayed fade in OnShowView shows it.
        base.gameObject.SetVisible(false);
        // p1 is the table that holds the back cards and p2 is the ShouYe table that holds the
        // front cards; UIGambleFrontCard reads them in that order.
        return advIsOpen ? retAdv : retOrdinary;
    }


    /// <summary>
    /// Affects only the card tables and the close button. The static ShowCards and HideCards reach
    /// this through UIManager and do nothing when the view is not open.
    /// </summary>
    private void SetVisible(bool isVisible)
    {
        if(cardlayout != null)
        {
            cardlayout.p1.SetVisible(isVisible);
            cardlayout.p2.SetVisible(isVisible);
        }

        if(closeBtn != null)
        {
            closeBtn.gameObject.SetVisible(isVisible);
        }
    }

    private void ShowCardsImpl()
    {
        SetVisible(true);
    }

    private void HideCardsImpl()
    {
        SetVisible(false);
    }

    private void CancelSubscribers()
    {
        cancel = cancel.DoOnceNull();
        GambleCity.instance.ClearSubscribers();
    }
    private void OnClickClose()
    {
        // Subscriptions end before the close starts. Once the view has closed, the callback
        // destroys GambleCity and hides the city object.
        Clear();

        uiManager.CloseView(ID, ()=>
        {
            GambleCity.instance.Destroy();
            if (city3D != null)
            {
                city3D.SetVisible(false);
            }
        }
        );
    }


    protected override void ViewWillDestroy()
    {
        if(gameObject != null)
        {
            Clear();
        }
        // The timer is removed even when the game object is already gone.
        timerManager.RemoveTimerEvent(timeInfo);
        base.ViewWillDestroy();
    }



    public void TimerUpdate()
    {
        UpdatedEverySecond(); //一秒1次
    }
}
