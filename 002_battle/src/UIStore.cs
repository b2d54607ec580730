/*
 * Full-screen store view that lists one store's commodities, shows the player's balance of the
 * store's currency, and counts down the life of timed stores. The left and right buttons step
 * through store types and skip any that are missing, expired or empty. A self-rescheduling
 * one-second tick drives both an item fade used during refresh and the countdown, which closes the
 * view when a timed store runs out. Hiding or destroying the view stops that tick. The remaining
 * seconds live in a static field, so CountDown can set them without an instance.
 */
using NSGameData;
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using System;

public class UIStore : UIBaseView
{ 
    /// <summary>
    /// Maps each shown row's currentID to its row, so BuySucceed can update one row and setAlpha
    /// can reach all of them.
    /// </summary>
    private Dictionary<int, PartCommodity> partCommoditys = new Dictionary<int, PartCommodity>();

    private GameObject uiStore;

    private UILabel txtName;
    private UILabel txtRetime;

    private GameObject btnRefresh;
    private GameObject leftToggle;
    private GameObject rightToggle;

    private UIGrid grid;
    private UIButton btnClose;

    private UISprite costIcon;
    private UILabel cost;

    private GameObject businessmanDes;
    private UILabel leftTime;
    private UILabel vipLimit;
    private UILabel leftTimeDes;
    private UILabel vipLimitDes;
    private UILabel normalTimeTitle;

    private eStoreType eType;
    private UIScrollView scroll;
    private int timerKey = -1;

    private StoreData store;
    private TimeSpan retime;

    /// <summary>
    /// Set from outside to start the fade-out, reload and fade-in sequence on the next tick; while
    /// it is set, UpdateUI also starts new rows at alpha 0.
    /// </summary>
    public bool bUpdateState = false;
    private System.Action cancelTimer;
    private bool m_bCut = true;
    private float alpha;
    private float delta;
    /// <summary>
    /// Remaining seconds of a timed store, shared by all instances and set by CountDown.
    /// </summary>
    private static int m_nSecD;
    private bool m_bResetPosition;
    
    public static UIStore Show(eStoreType type = eStoreType.General, UIActiveEvent activeEvent = null)
    {
        ViewData viewData = new ViewData();
        viewData.data = new object[]{type};
        return GameFramework.UIManager.Instance.ShowView<UIStore>(ViewID.UIStoreView, viewData, activeEvent);
    }

    protected override void InitData(ViewData viewData)
    {
        var parameters = viewData.data as object[];
        this.eType = (eStoreType)parameters[0];
        store = GameData.Instance.getStoreByType(eType);
    }

    protected override void OnBindViewElements()
    {
        uiStore = gameObject;
        Transform trans = uiStore.transform;
        txtName = trans.Find("TxtName").GetComponent<UILabel>();
        normalTimeTitle = trans.Find("Label").GetComponent<UILabel>();
        txtRetime = trans.Find("TxtRetime").GetComponent<UILabel>();
        btnRefresh = trans.Find("BtnRefresh").gameObject;
        leftToggle = trans.Find("BtnLeft").gameObject;
        rightToggle = trans.Find("BtnRight").gameObject;
        scroll = trans.Find("ScrollView").GetComponent<UIScrollView>();
        grid = trans.Find("ScrollView/Grid").GetComponent<UIGrid>();
        btnClose = trans.Find("BtnClose").GetComponent<UIButton>();
        costIcon = trans.Find("JiBing").GetComponent<UISprite>();
        cost = trans.Find("JiBing/Label").GetComponent<UILabel>();

        businessmanDes = trans.Find("shangrenshijian").gameObject;
        leftTime = trans.Find("shangrenshijian/Label_1").GetComponent<UILabel>();
        leftTimeDes = trans.Find("shangrenshijian/Label_2").GetComponent<UILabel>();
        vipLimit = trans.Find("shangrenshijian/Label_3").GetComponent<UILabel>();
        vipLimitDes = trans.Find("shangrenshijian/Label_4").GetComponent<UILabel>();

        leftToggle.GetEvtListener().onClick = OnLeftClick;
        rightToggle.GetEvtListener().onClick = OnRightClick;
        btnClose.SetClickEvent(OnCloseClick);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        RefreshView();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ShowMode = UIViewShowMode.HideOther;
        ColliderMode = UIViewColliderMode.WithBg;
    }

    public void RefreshView()
    {
        UpdateUI();
        UpdateTimeCounting();
    }

    /// <summary>
    /// Left moves to the next higher store type and right to the next lower. Both arrow colliders
    /// are disabled so that repeated taps cannot start another search. UpdateUI enables them again
    /// once a store is loaded and more than one store exists.
    /// </summary>
    private void OnLeftClick(GameObject go)
    {
        leftToggle.GetComponent<BoxCollider>().enabled = false;     // 禁用左右按钮.
        rightToggle.GetComponent<BoxCollider>().enabled = false;

        int type = (int)eType;
        bool add = true;            // 在添加，而不是减少.

        type++;
        OnChangeType(type, add);
    }

    private void OnRightClick(GameObject go)
    {
        leftToggle.GetComponent<BoxCollider>().enabled = false;     // 禁用左右按钮.
        rightToggle.GetComponent<BoxCollider>().enabled = false;


        int type = (int)eType;
        bool add = false;

        type--;
        OnChangeType(type, add);
    }

    /// <summary>
    /// Wraps out-of-range values: above the count of eStoreType values the type goes to 0, and
    /// below 0 it goes to that count. A store is accepted only if it exists, is not expired and has
    /// at least one commodity; otherwise the search recurses one more step in the same direction.
    /// On success the list is reloaded and the new type is reported to StoreLogic.
    /// </summary>
    private void OnChangeType(int type, bool bAdd)
    {
        int max = System.Enum.GetValues(typeof(eStoreType)).Length;
        if (type > max)
        {
            type = 0;
        }

        else if (type < 0)
        {
            type = max;
        }

        eStoreType etype = (eStoreType)type;
        Debug.Log("------------------type:" + type);
        StoreData data = GameData.Instance.getStoreByType(etype);
        if ((data != null) && (CheckStoreExpire(data) == false) && (data.commodity.Count > 0))
        {
            this.eType = etype; 
            UpdateList();
            StoreLogic.setStoreType(eType);
            return;
        }
        type = bAdd ? type + 1 : type - 1;
        OnChangeType(type, bAdd);
    }

    /// <summary>
    /// Only Interval stores can expire. Remaining time is the last refresh plus existMin minutes
    /// minus server time, in milliseconds. For example, existMin 30 with the last refresh 10
    /// minutes ago leaves 1,200,000 ms, which is 1200 seconds, so the store is still live. At zero
    /// or fewer whole seconds the store counts as expired.
    /// </summary>
    public bool CheckStoreExpire(StoreData vo)
    {
        if (vo.existType == eStoreExistType.Interval)
        {
            //秘密商店，显示剩余倒计时
            long existTime = vo.lastRefreshTime - TimeUtil.GetServerTime() + vo.cfg.existMin * 60 * 1000;
            int tmp01 = (int)(existTime / 1000);
            if (tmp01 > 0)
            {
                return false;
            }
            return true;
        }
        return false;
    }

    public void SetRefreshClickCallback(System.Action callback)
    {
        btnRefresh.GetComponent<UIButton>().SetClickEvent(callback);
    }

    /// <summary>
    /// Reloads the store for the current type, then refreshes the name, refresh time, countdown and
    /// cost before rebuilding rows. Rows are reused by index, and when the grid has no child at an
    /// index a new row is taken from the pool. A duplicate currentID would make Dictionary.Add
    /// throw, so each shown commodity needs its own ID.
    /// </summary>
    private void UpdateUI()
    {
        store = GameData.Instance.getStoreByType(eType);
        txtName.text = store.cfg.name;
        txtRetime.text = GetRetime();
        CountDown(eType);    
        RefreshCost();

        List<Transform> tempList = grid.GetChildList();
        partCommoditys.Clear();
        int index = 0;
        foreach (CommodityData item in store.commodity)
        {
            Transform child = grid.GetChild(index);
            GameObject go = null;
            PartCommodity temp = null;
            if (child == null)
            {
                go = UIPoolManager.Instance.GetUIPrefab(PartCommodity.GetIconPrefab(), ViewID.UIStoreView);
                go = UIUtility.AddChildToTarget(grid.gameObject, go, false, ViewID.Invaild);
                temp = go.AddComponent<PartCommodity>();
            }
            else
            {
                go = child.gameObject;
                go.SetActive(true);
                temp = go.GetComponent<PartCommodity>();
            }
            temp.SetData(item, true);
            if (bUpdateState)
            {
                temp.Alpha = 0;
            }
            partCommoditys.Add(temp.currentID, temp);
            index++;
        }

        // Rows left over from a store with more commodities are hidden, not destroyed, so they can
        // be reused.
        if (index <= tempList.Count)
        {
            for (int i = index; i < tempList.Count; i++)
            {
                GameObject go = grid.GetChild(i).gameObject;
                go.SetActive(false);
            }
        }

        IEnumerable<StoreData> list = GameData.Instance.getStoreList();
        // The arrows only make sense with at least two stores, so with one or none both stay
        // disabled.
        if (GameData.Instance.getStoreListSize() <= 1)
        {
            leftToggle.GetComponent<BoxCollider>().enabled = false;
            rightToggle.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            leftToggle.GetComponent<BoxCollider>().enabled = true;
            rightToggle.GetComponent<BoxCollider>().enabled = true;
        }
        showTimeDesc();
        grid.repositionNow = true;
        // The scroll position is reset after the grid has laid out its rows, so it matches the new
        // content size.
        grid.onReposition = () =>
        {
            scroll.ResetPosition();
        };
    }

    //秘密商店，显示剩余倒计时
    private void showTimeDesc()
    {
        // Blackmark and Secret stores show the normal refresh time if they always exist or the
        // player's VIP level reaches the store's vipLimit. Otherwise the merchant panel shows the
        // required VIP level and the remaining lifetime from m_nSecD; for example 3725 seconds
        // becomes 01:02:05. TimeSpan.Hours excludes whole days, so a span of a day or more loses
        // its day part. All other store types show the normal refresh time.
        switch(eType)
        {
            case eStoreType.Blackmark:
            case eStoreType.Secret:
                tagPlayerData player = GameData.MainRole;
                if(store.existType == eStoreExistType.Always || player.Vip >= store.cfg.vipLimit)
                {
                    normalTimeTitle.enabled = true;
                    txtRetime.enabled = true;
                    businessmanDes.SetVisible(false);
                }
                else
                {
                    vipLimit.text = "V" + store.cfg.vipLimit;
                    txtRetime.enabled = false;
                    normalTimeTitle.enabled = false;
                    businessmanDes.SetVisible(true);
                    leftTime.enabled = true;
                    leftTimeDes.enabled = true;
                    TimeSpan span = new TimeSpan(0, 0, m_nSecD);
                    leftTime.text = fillZero(span.Hours) + ":" + fillZero(span.Minutes) + ":" + fillZero(span.Seconds);
                }
                break;
            default:
                normalTimeTitle.enabled = true;
                txtRetime.enabled = true;
                businessmanDes.SetVisible(false);
                break;

        }
    }

    /// <summary>
    /// The currency icon is hidden for Coin, Gold and Power and shown for any other showType. The
    /// label shows what RoleMgr.GetReward returns for that same id.
    /// </summary>
    public void RefreshCost()
    {
        costIcon.spriteName = SpriteUtil.GetSpecialItemImage(store.cfg.showType);
        costIcon.gameObject.SetActive(store.cfg.showType != (int)eSpecialItemId.Coin 
            && store.cfg.showType != (int)eSpecialItemId.Gold 
            && store.cfg.showType != (int)eSpecialItemId.Power);

        cost.text = RoleMgr.GetReward((eSpecialItemId)store.cfg.showType).ToString();
    }

    /// <summary>
    /// Runs once per second: each call ends by scheduling itself again after 1.0 seconds and keeps
    /// the handle in cancelTimer. Alpha moves by a whole step per tick. Starting from 0, the fade
    /// goes to -1, reloads the list and flips m_bCut, then rises to 0 and then 1, where
    /// bUpdateState is cleared.
    /// </summary>
    private void UpdateTimeCounting()
    {
        if (bUpdateState)
        {
            if (m_bCut)
            {
                --alpha;
                setAlpha(alpha);
                if (alpha <= 0)
                {
                    UpdateList();
                    m_bCut = false;
                }
            }
            else
            {
                ++alpha;
                setAlpha(alpha);
                if (alpha >= 1.0f)
                {
                    m_bCut = true;
                    bUpdateState = false;
                }
            }
        }

        // delta grows by one per tick, so it always reaches 1.0 and m_nSecD drops by one second on
        // each call. The countdown only runs while seconds remain and the store is an Interval
        // store.
        if (getM_nSecD() > 0 && store != null && store.existType == eStoreExistType.Interval)
        {
            ++delta;
            if (delta >= 1.0f)
            {
                delta = 0.0f;
                --m_nSecD;
                TimeSpan span = new TimeSpan(0, 0, m_nSecD);
                tagPlayerData player = GameData.MainRole;
                // Players who meet the VIP limit see the next scheduled refresh; others see the
                // remaining lifetime wrapped in two configured strings.
                if (player.Vip >= store.cfg.vipLimit)
                {
                    txtRetime.text = GetRetime();
                }
                else
                {
                    txtRetime.text = CodeChineseHelper.instance.GetCfg("936").Text + fillZero(span.Hours) + ":" + fillZero(span.Minutes) + ":" + fillZero(span.Seconds) + CodeChineseHelper.instance.GetCfg("358").Text;
                }
                leftTime.text = fillZero(span.Hours) + ":" + fillZero(span.Minutes) + ":" + fillZero(span.Seconds);
                // When the countdown hits zero, the store-closing event is raised and the store
                // manager drops the expired store. A message box then closes the view once it is
                // confirmed.
                if (getM_nSecD() == 0)
                {
                    UIEventSystem.UIEventMgr.Raise(Store.StoreEvents.CloseStore.ToString(), store.type);
                    StoreMgr.instance.NotifyRemoveExpireStore(store.type);
                    UIMsgBox.Show(CodeChineseHelper.instance.GetCfg("937").Text, CodeChineseHelper.instance.GetCfg("115").Text, eMsgBoxType.MB_OK, (type) =>
                    {
                        OnCloseClick();
                    });
                }
            }
        }

        cancelTimer = MultiTasks.AsynUITask.Run(1.0f, UpdateTimeCounting);
    }

    private void setAlpha(float alpha)
    {
        foreach (PartCommodity com in partCommoditys.Values)
        {
            com.Alpha = alpha;
        }
    }

    /// <summary>
    /// autoRetime holds times separated by underscores, each read as hours from characters 0-1 and
    /// minutes from characters 3-4, as in "09:00_21:00". The first entry later than the current
    /// server hour and minute is shown as the next refresh; at 10:30 that is 21:00. Entries are
    /// taken in string order, so they need ascending order for the nearest one to be picked. If all
    /// have passed, the first entry is shown as the next day's refresh. An empty autoRetime gives a
    /// fixed configured text, and a malformed entry makes Substring or int.Parse throw.
    /// </summary>
    private string GetRetime()
    {
        if (string.IsNullOrEmpty(store.cfg.autoRetime))
        {
            return CodeChineseHelper.instance.GetCfg("938").Text;
        }
        DateTime curTime = TimeUtil.GetServerDate();
        string[] strs = store.cfg.autoRetime.Split(new char[] { '_' });
        int h = 0;
        int m = 0;
        foreach (string str in strs)
        {
            h = int.Parse(str.Substring(0, 2));
            m = int.Parse(str.Substring(3, 2));
            if (curTime.Hour < h || (curTime.Hour == h && curTime.Minute < m))
            {
                retime = new TimeSpan(h - curTime.Hour, m - curTime.Minute, 0 - curTime.Second + 5);
                return CodeChineseHelper.instance.GetCfg("939").Text + str + CodeChineseHelper.instance.GetCfg("940").Text;
            }
        }
        h = int.Parse(strs[0].Substring(0, 2));
        m = int.Parse(strs[0].Substring(3, 2));
        retime = new TimeSpan(24 - curTime.Hour + h, 60 - curTime.Minute + m, 0);
        return CodeChineseHelper.instance.GetCfg("941").Text + strs[0] + CodeChineseHelper.instance.GetCfg("940").Text;
    }

    public static int getM_nSecD()
    {
        return m_nSecD;
    }

    /// <summary>
    /// Static, so it can refresh the shared remaining seconds for any store type. It uses the same
    /// formula as CheckStoreExpire and stores 0 for a result of zero or less. Non-Interval stores
    /// leave m_nSecD unchanged.
    /// </summary>
    public static void CountDown(eStoreType type)
    {
        StoreData store = GameData.Instance.getStoreByType(type);
        if (store.existType == eStoreExistType.Interval)
        {
            //秘密商店，显示剩余倒计时
            long existTime = store.lastRefreshTime - TimeUtil.GetServerTime() + store.cfg.existMin * 60 * 1000;
            int tmp01 = (int)(existTime / 1000);
            if (tmp01 > 0)
            {
                m_nSecD = tmp01;
            }
            else
            {
                m_nSecD = 0;
            }
        }
    }

    /// <summary>
    /// Pads to two digits: 7 becomes "07" and 12 stays "12".
    /// </summary>
    private string fillZero(int time)
    {
        if (time >= 10)
            return time.ToString();
        return "0" + time;
    }

    private void UpdateList()
    {
        UpdateState();
    }
    public void ResetScroll()
    {
        m_bResetPosition = true;
    }
    /// <summary>
    /// Only the bought commodity's row is refreshed, found by commodity.id among the partCommoditys
    /// keys, which are each row's currentID. An ID that is not shown is ignored, but the cost is
    /// refreshed either way.
    /// </summary>
    public void BuySucceed(CommodityData commodity)
    {
        if (partCommoditys.ContainsKey(commodity.id))
        {
            PartCommodity com = partCommoditys[commodity.id];
            com.SetData(commodity, false);
        }
        RefreshCost();
    }

    /// <summary>
    /// Reloads the store for eType. If the store no longer exists, a configured tip is shown and
    /// the view keeps its old content. Otherwise the rows are rebuilt and the scroll is reset at
    /// once, in addition to the reset after reposition.
    /// </summary>
    public void UpdateState()
    {
        store = GameData.Instance.getStoreByType(eType);
        if (store == null)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("928").Text);
            return;
        }
        UpdateUI();
        scroll.ResetPosition();
    }

    /// <summary>
    /// Besides closing the view, this starts the store manager's close timer and resets
    /// StoreLogic's view state.
    /// </summary>
    private void OnCloseClick()
    {
        GameFramework.UIManager.Instance.CloseView(ViewID.UIStoreView);
        StoreMgr.instance.InitStoreCloseTimer();
        StoreLogic.ResetStoreView();
    }

    /// <summary>
    /// On both destroy and hide, the pending tick handle is passed to DoOnceNull and replaced by
    /// its result before the base class runs.
    /// </summary>
    protected override void ViewWillDestroy()
    {
        cancelTimer = cancelTimer.DoOnceNull();
        base.ViewWillDestroy();
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        cancelTimer = cancelTimer.DoOnceNull();
        base.OnHideView(callbackAction);
    }
}
