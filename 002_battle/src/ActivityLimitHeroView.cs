using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameFramework;
using InterLayer;

/// <summary>
/// Screen for the featured-hero draw event. It shows the hero model, rank rewards, score
/// leaderboard, score chests, event countdown, free-draw cooldown and draw costs.
/// </summary>
public class ActivityLimitHeroView : UIBaseView
{
    public const string colorOrange = "ff7200";
    public const string colorPurple = "ff26e4";
    public const string colorBlue = "0099cc";
    public const string colorGreen = "80ff00";
    public const string colorWhite = "ffffff";

    private string partRankRewardPath = "Assets/UIPrefab/MainCity/LimitHero/Part_RankItem.prefab";
    private string partRankScorePath = "Assets/UIPrefab/MainCity/LimitHero/Part_IntegralRankItems.prefab";
    private string partChestPath = "Assets/UIPrefab/MainCity/LimitHero/Part_ChestItem.prefab";
    private string partModelCamPath = "Assets/UIPrefab/MainCity/LimitHero/LimitHeroModleCam.prefab";

    private List<GameObject> rankRewardCache = new List<GameObject>();
    private List<GameObject> scoreChestCache = new List<GameObject>();
    private List<GameObject> rankScoreCache = new List<GameObject>();

    private UIScrollView scrollRankReward;
    private UIGrid gridRankReward;

    private GameObject modelRoot;
    private GameObject modelParent;
    private RoleModelView roleModelView;
    private UITexture actorTexture;
    private UIButton btnBuyOne;
    private UIButton btnBuyTen;

    private GameObject chestsParent;
    private Vector3 chestStart;
    private Vector3 chestEnd;
    private UISlider slider;
    private UIButton btnRefresh;

    private UIScrollView scrollRankScroe;
    private UIGrid gridRankScore;

    private GameObject timeCD;
    private UILabel labelDay;
    private UILabel labelHours;
    private UIButton btnClose;
    private UIButton btnLeft;
    private UILabel labelMyRank;
    private UILabel labelMyScore;

    private UILabel labelGamebelTime;

    private GameObject buyOneCostGO;
    private UILabel labelBuyOneCost;
    private UILabel labelBuyTenCost;

    private UISprite spriteHeroName;
    private UISprite spriteHeroTitle;
    private Func<ActivityLimitHeroViewData> GetViewData;

    /// <summary>
    /// The view is fetched again after ShowView so the caller's callback runs on the instance. The
    /// callback is skipped if no view is registered under UI_LimitHero.
    /// </summary>
    public static void ShowView(UIActiveEvent activeEvent)
    {
        UIManager.Instance.ShowView<ActivityLimitHeroView>(ViewID.UI_LimitHero, activeEvent);
        var view = uiManager.GetView(ViewID.UI_LimitHero) as ActivityLimitHeroView;

        if (view)
        {
            activeEvent(view);
        }
    }

    /// <summary>
    /// This is the single refresh entry point. All data comes from the delegate set through
    /// SetGetViewDataAction, so that delegate must be assigned before the first call.
    /// </summary>
    public void UpdateView()
    {
        var viewData = GetViewData();
        SetHeroModel(viewData);
        InitRankRewardList(viewData);
        InitScoreChest(viewData);
        SetSliderValue(viewData);
        RefreshScoreRank(viewData);
        UpdateTimeCD(viewData);
        UpdateGambleCD(viewData);
        SetCost(viewData);
    }

    void SetCost(ActivityLimitHeroViewData viewData)
    {
        labelBuyOneCost.text = viewData.SynItem.GetBuyOneCost.ToString();
        labelBuyTenCost.text = viewData.SynItem.Cfg.Tencost.ToString();
    }

    /// <summary>
    /// Puts the model back at 90 degrees on Y, which undoes any drag rotation before a new hero
    /// model is shown.
    /// </summary>
    void ResetModelRatation()
    {
        modelParent.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
    }

    /// <summary>
    /// Rotation is reset first so that a model switched in by the previous-hero button does not
    /// inherit the last drag angle.
    /// </summary>
    public void SetHeroModel(ActivityLimitHeroViewData viewData)
    {
        ResetModelRatation();

        // HeroModelIndex is kept in range by SwithHero, which wraps it modulo the ShowHeroes
        // count.
        var id = viewData.SynItem.Cfg.ShowHeroes[viewData.HeroModelIndex];
        roleModelView.CreateModelWithoutCfg(int.Parse(id), 0);
        // The switch button is only useful when there is more than one hero to cycle through.
        btnLeft.gameObject.SetActive(viewData.SynItem.Cfg.ShowHeroes.Count > 1);

        var cfg = RoleCfgHelper.instance.GetByModelId(id);
        spriteHeroName.spriteName = cfg.herName;
        spriteHeroTitle.spriteName = cfg.heroTitle;

        // The name and title sprites differ in size per hero, so they are resized to their native
        // pixels after each swap.
        spriteHeroName.MakePixelPerfect();
        spriteHeroTitle.MakePixelPerfect();
    }

    /// <summary>
    /// Event countdown. Before the start time it shows the "not started" text. At or after the end
    /// time it shows the ended text and stops the timer. In between, it counts down the remaining
    /// seconds.
    /// </summary>
    void UpdateTimeCD(ActivityLimitHeroViewData viewData)
    {
        var timeCdCom = timeCD.GetComponent<ActivityTimeCD>();
        var endbefor = CodeChineseHelper.instance.GetCfg("244").Text;
        var end = CodeChineseHelper.instance.GetCfg("247").Text;
        var leftTime = 0;
        // cd is in seconds. The day label takes whole days, and the clock shows the remainder
        // because TimeSpan.Hours drops full days. For example, 90061 s gives day 1 and 01:01:01.
        Action<int> show = cd =>
        {
            var ts = new TimeSpan(0, 0, (int) cd);
            var timeString = string.Format("{0:D2}:{1:D2}:{2:D2}",
                    ts.Hours, ts.Minutes, ts.Seconds);

            labelHours.text = timeString;
            labelDay.text = (cd / 86400).ToString();
        };

        Action start = () =>
        {
            labelHours.text = end;
        };

        long startTime = 0;
        long endTime = 0;
        // Times from ActivityModifyDataHolder take precedence. The config start and end strings
        // are the fallback when no override exists for this id and version.
        if (!ActivityModifyDataHolder.Instance.GetActivityTime(viewData.SynItem.CfgId, viewData.SynItem.Cfg.Version, out startTime, out endTime))
        {
            endTime = viewData.SynItem.Cfg.EndTime;
            startTime = viewData.SynItem.Cfg.StartTime;
        }

        if (TimeUtil.GetServerTime() < startTime)
        {
            labelHours.text = endbefor;
        }
        else if (TimeUtil.GetServerTime() >= endTime)
        {
            labelHours.text = end;
            timeCdCom.ClearCDTime();
        }
        else
        {
            // Server time and the end time are both in milliseconds, and the timer needs seconds.
            leftTime = (int)((endTime - TimeUtil.GetServerTime()) / 1000);
            timeCdCom.ResetCDTime(leftTime, show, start);
        }
    }

    /// <summary>
    /// Free single-draw cooldown. When the draw is already free it shows the free text and stops
    /// the timer. Otherwise it counts down and shows the free text once the timer finishes.
    /// </summary>
    void UpdateGambleCD(ActivityLimitHeroViewData viewData)
    {
        var timeCdCom = labelGamebelTime.gameObject.GetComponent<ActivityTimeCD>();
        var end = CodeChineseHelper.instance.GetCfg("291").Text;
        var leftTime = 0;
        Action<int> show = cd =>
        {
            var ts = new TimeSpan(0, 0, cd);
            // Text entry "292" is a format string that must take hours, minutes and seconds as
            // {0}, {1} and {2}.
            var timeString = string.Format(CodeChineseHelper.instance.GetCfg("292").Text,
                    ts.Hours, ts.Minutes, ts.Seconds);

            labelGamebelTime.text = timeString;
        };

        Action start = () =>
        {
            labelGamebelTime.text = end;
        };

        leftTime = viewData.SynItem.GetBuyOneCDLeftTime;
        var isBuyOneFree = viewData.SynItem.IsBuyOneFree;

        if (isBuyOneFree)
        {
            labelGamebelTime.text = end;
            timeCdCom.ClearCDTime();
        }
        else
        {
            timeCdCom.ResetCDTime(leftTime, show, start);
        }
    }

    /// <summary>
    /// Fills the score leaderboard in list order, reusing pooled rows. Rows beyond the current
    /// count are hidden.
    /// </summary>
    public void RefreshScoreRank(ActivityLimitHeroViewData viewData)
    {
        // The top-three sprite names are the rank numbers themselves ("1", "2", "3").
        Func<int, string> getRankSprite = rank =>
        {
            return rank.ToString();
        };

        for (int i = 0; i < viewData.ScoreRank.Count; i++)
        {
            var data = viewData.ScoreRank[i];
            var item = GetRankScoreCache(i);
            var labelRank = item.FindCom("Ranking").GetComponent<UILabel>();
            var spriteRank = item.FindCom("RankingSprite").GetComponent<UISprite>();

            // The server rank number is zero-based, so it is shown plus one.
            var rank = data.number + 1;
            labelRank.text = rank.ToString();
            item.FindCom("Name").GetComponent<UILabel>().text = data.name.ToString();
            item.FindCom("Integral").GetComponent<UILabel>().text = data.getIntegral.ToString();
            spriteRank.spriteName = getRankSprite(rank);

            // Ranks 1 to 3 show a sprite, and lower ranks show the plain number.
            labelRank.gameObject.SetActive(rank > 3);
            spriteRank.gameObject.SetActive(rank <= 3);
        }

        HideRankScoreCacheLeft(viewData.ScoreRank.Count);

        // Rows were activated or hidden, so the grid is laid out again on the next update.
        gridRankScore.repositionNow = true;
        labelMyRank.text = CodeChineseHelper.instance.GetCfg("293").Text + viewData.MyScoreRankStr;
        labelMyScore.text = CodeChineseHelper.instance.GetCfg("294").Text + viewData.SynItem.Integral.ToString();
    }

    /// <summary>
    /// Returns the pooled row at index and creates one only when the pool is short. Callers must
    /// request indices in increasing order from 0, because a single Add only covers index == Count.
    /// </summary>
    GameObject GetRankScoreCache(int index)
    {
        GameObject item = null;
        if (index >= rankScoreCache.Count)
        {
            item = UIUtility.AddChildToTarget(
                gridRankScore.gameObject, UIPoolManager.Instance.GetUIPrefab(partRankScorePath, ViewID.UI_LimitHero))
                as GameObject;

            rankScoreCache.Add(item);
        }
        item = rankScoreCache[index];
        item.SetActive(true);

        return item;
    }

    /// <summary>
    /// Hides every pooled row from index onward, so a shorter list leaves no stale rows visible.
    /// </summary>
    void HideRankScoreCacheLeft(int index)
    {
        for (; index < rankScoreCache.Count; index++)
        {
            rankScoreCache[index].SetActive(false);
        }
    }

    /// <summary>
    /// Progress bar split into equal segments, one per chest threshold. Each reached threshold adds
    /// 1, and the first unreached one adds the fraction covered since the previous threshold. For
    /// thresholds 100, 200, 400 and a score of 300: 1 + 1 + 0.5 = 2.5, divided by 3 gives about
    /// 0.83.
    /// </summary>
    void SetSliderValue(ActivityLimitHeroViewData viewData)
    {
        var scores = ActivityLimitHeroBoxCfgHelper.instance.GetScores(viewData.SynItem.CfgId);

        float value = 0f;
        int parentScore = 0;
        for (int i = 0; i < scores.Count; i++)
        {
            // This assumes the thresholds come back in ascending order. GetScores keeps config
            // order and does not sort.
            if (viewData.SynItem.Integral >= scores[i])
            {
                parentScore = scores[i];
                value++;
            }
            else
            {
                value += (float)(viewData.SynItem.Integral - parentScore) / (float)(scores[i] - parentScore);
                break;
            }
        }
        slider.value = value / scores.Count;
    }

    void InitScoreChest(ActivityLimitHeroViewData viewData)
    {
        var boxCfgs = ActivityLimitHeroBoxCfgHelper.instance.GetBoxCfgsByParentId(viewData.SynItem.CfgId);
        // Chests are ordered by Id before positioning, so chest i sits at segment i of the bar.
        SortUtil.ListSort(ref boxCfgs, (a, b) => a.Id > b.Id);
        int len = boxCfgs.Count;
        for (int i = 0; i < len; i++)
        {
            var item = GetChestFromCache(i);
            item.transform.localPosition = CalChestPos(len, i);

            var chestCom = item.GetComponent<ActivityLimitHeroChest>();
            chestCom.UpdateView(boxCfgs[i], viewData.SynItem);
        }
        HideChestCacheLeft(len);
    }

    /// <summary>
    /// Chests are spread evenly from Start to End, with the first one set off a full step from
    /// Start. With len 4, index 0 sits at 1/4 and index 3 sits exactly at End.
    /// </summary>
    Vector3 CalChestPos(int len, int index)
    {
        return (chestEnd - chestStart) * (index + 1) / len + chestStart;
    }

    GameObject GetChestFromCache(int index)
    {
        GameObject item = null;
        if (index >= scoreChestCache.Count)
        {
            item = UIUtility.AddChildToTarget(
                chestsParent, UIPoolManager.Instance.GetUIPrefab(partChestPath, ViewID.UI_LimitHero))
                as GameObject;

            // New chest rows get their logic component here, once, so reused rows are not given a
            // second one.
            item.AddComponent<ActivityLimitHeroChest>();
            scoreChestCache.Add(item);
        }
        item = scoreChestCache[index];
        item.SetActive(true);

        return item;
    }

    void HideChestCacheLeft(int index)
    {
        for (; index < scoreChestCache.Count; index++)
        {
            scoreChestCache[index].SetActive(false);
        }
    }

    /// <summary>
    /// Rank reward lines are coloured by position in the Id-sorted list, not by the config's rank
    /// range.
    /// </summary>
    void InitRankRewardList(ActivityLimitHeroViewData viewData)
    {
        Func<int, string> getColer = rank =>
        {
            switch (rank)
            {
                case 1: return colorOrange;
                case 2: return colorPurple;
                case 3: return colorGreen;
                default: return colorWhite;
            }
        };

        var cfgs = ActivityLimitHeroRankCfgHelper.instance.GetRankCfgsByParentId(viewData.SynItem.CfgId);
        SortUtil.ListSort(ref cfgs, (a, b) => a.Id > b.Id);
        for (int i = 0; i < cfgs.Count; i++)
        {
            var item = GetRankRewardFromCache(i);
            var giftCfg = ComGiftCfgHelper.instance.GetCfg(cfgs[i].Rewards.ToString());
            // NGUI colour markup: [rrggbb] starts the colour and [-] closes it.
            var text = string.Format("[{0}]{1}:{2}[-]", getColer(i + 1), cfgs[i].Title, giftCfg.Description);
            item.GetComponent<UILabel>().text = text;
        }
        HideRankRewardCacheLeft(cfgs.Count);

        gridRankReward.repositionNow = true;
    }

    GameObject GetRankRewardFromCache(int index)
    {
        GameObject item = null;
        if (index >= rankRewardCache.Count)
        {
            item = UIUtility.AddChildToTarget(
                gridRankReward.gameObject, UIPoolManager.Instance.GetUIPrefab(partRankRewardPath, ViewID.UI_LimitHero))
                as GameObject;

            rankRewardCache.Add(item);
        }
        item = rankRewardCache[index];
        item.SetActive(true);

        return item;
    }

    void HideRankRewardCacheLeft(int index)
    {
        for (; index < rankRewardCache.Count; index++)
        {
            rankRewardCache[index].SetActive(false);
        }
    }

    /// <summary>
    /// The red dot on the single-draw button follows the LIMIT_HERO_Buy_One red-point node.
    /// </summary>
    void RedPointEvtRece(RedPointNode node)
    {
        btnBuyOne.gameObject.FindCom("HotPoint").SetActive(node.IsShow());
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        // Enables the mixed 3D/UI mode that the model camera rendering into the shared render
        // texture needs.
        this.Mix3DUIMode = true;
        ViewType = UIViewType.Normal;
        ShowMode = UIViewShowMode.NeedBackgroundView;
        ColliderMode = UIViewColliderMode.WithBg;
    }

    /// <summary>
    /// Loads the model camera prefab, attaches RoleModelView to its model node, and points the
    /// camera at the shared render texture that ActorTexture displays.
    /// </summary>
    protected override GameObject Init3DBackGround()
    {
        var obj = AssetManager.Instance.LoadRes(partModelCamPath, typeof(GameObject)) as GameObject;
        if (obj)
        {
            modelRoot = obj;
        }

        modelParent = modelRoot.FindCom("Camera/Modle");

        roleModelView = modelParent.AddComponent<RoleModelView>();

        var camera = modelRoot.transform.FindChild("Camera").GetComponent<Camera>();
        camera.targetTexture = RenderTextureManager.Instance.renderTexture;
        return modelRoot;
    }

    protected override void InitUIView()
    {
        base.InitUIView();
        RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.LIMIT_HERO_Buy_One, btnBuyOne.gameObject, RedPointEvtRece);
    }

    protected override void OnActive()
    {
        base.OnActive();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        scrollRankReward = gameObject.FindCom("offset/Rank/Scroll View").GetComponent<UIScrollView>();
        gridRankReward = gameObject.FindCom("offset/Rank/Scroll View/Grid").GetComponent<UIGrid>();

        actorTexture = gameObject.FindCom("offset/Hero/ActorTexture").GetComponent<UITexture>();
        // The texture width is matched to the screen aspect ratio so the full-screen render
        // texture is not stretched horizontally.
        actorTexture.width = (int)((float)Screen.width / (float)Screen.height * actorTexture.height);
        actorTexture.mainTexture = RenderTextureManager.Instance.renderTexture;

        UIEventListener.Get(actorTexture.gameObject).onDrag = this.OnDragModel;
        UIEventListener.Get(actorTexture.gameObject).onClick = this.OnClickModel;

        btnBuyOne = gameObject.FindCom("offset/BuyOnce/Btn_BuyOnce").GetComponent<UIButton>();
        buyOneCostGO = gameObject.FindCom("offset/BuyOnce/Spend");
        btnBuyTen = gameObject.FindCom("offset/BuyTenth/Btn_BuyTenth").GetComponent<UIButton>();

        chestsParent = gameObject.FindCom("offset/Integral/ChestParent");
        chestStart = gameObject.FindCom("offset/Integral/ChestParent/Start").transform.localPosition;
        chestEnd = gameObject.FindCom("offset/Integral/ChestParent/End").transform.localPosition;
        slider = gameObject.FindCom("offset/Integral/Progress").GetComponent<UISlider>();
        btnRefresh = gameObject.FindCom("offset/BuyRefresh").GetComponent<UIButton>();

        scrollRankScroe = gameObject.FindCom("offset/IntegralRank/Scroll View").GetComponent<UIScrollView>();
        gridRankScore = gameObject.FindCom("offset/IntegralRank/Scroll View/Grid").GetComponent<UIGrid>();

        timeCD = gameObject.FindCom("offset/SurplusTime");
        // Countdown components are added at bind time. UpdateTimeCD and UpdateGambleCD fetch them
        // with GetComponent and rely on them existing.
        timeCD.AddComponent<ActivityTimeCD>();
        labelDay = gameObject.FindCom("offset/SurplusTime/Day").GetComponent<UILabel>();
        labelHours = gameObject.FindCom("offset/SurplusTime/Hours").GetComponent<UILabel>();
        btnClose = gameObject.FindCom("offset/Btn_Close").GetComponent<UIButton>();
        btnLeft = gameObject.FindCom("offset/PreBtn").GetComponent<UIButton>();
        labelMyRank = gameObject.FindCom("offset/IntegralRank/CurrentRank").GetComponent<UILabel>();
        labelMyScore = gameObject.FindCom("offset/IntegralRank/MyIntegral").GetComponent<UILabel>();
        labelGamebelTime = gameObject.FindCom("offset/BuyOnce/FreeTime").GetComponent<UILabel>();
        labelGamebelTime.gameObject.AddComponent<ActivityTimeCD>();

        labelBuyOneCost = gameObject.FindCom("offset/BuyOnce/Spend/number").GetComponent<UILabel>();
        labelBuyTenCost = gameObject.FindCom("offset/BuyTenth/Spend/number").GetComponent<UILabel>();

        spriteHeroName = gameObject.FindCom("offset/Hero/Name").GetComponent<UISprite>();
        spriteHeroTitle = gameObject.FindCom("offset/Hero/Title").GetComponent<UISprite>();
    }

    /// <summary>
    /// Each drag event turns the model a fixed 10 degrees and ignores the drag distance. Dragging
    /// left turns it positive, and dragging right turns it negative.
    /// </summary>
    void OnDragModel(GameObject go, Vector2 delta)
    {
        if (delta.x < 0)
        {
            modelParent.transform.Rotate(new Vector3(0, 10, 0));
        }
        else
        {
            modelParent.transform.Rotate(new Vector3(0, -10, 0));
        }
    }

    void OnClickModel(GameObject go)
    {
        roleModelView.PlayAction(true, true);
    }

    /// <summary>
    /// Must be called before UpdateView, because GetViewData is not checked for null.
    /// </summary>
    public void SetGetViewDataAction(Func<ActivityLimitHeroViewData> anAction)
    {
        GetViewData = anAction;
    }

    public void SetBtnBuyOneEvt(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnBuyOne, callback);
    }

    public void SetBtnBuyTenEvt(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnBuyTen, callback);
    }

    public void SetBtnRefreshEvt(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnRefresh, callback);
    }

    public void SetBtnCloseEvt()
    {
        UIUtility.SetButtonEventDelegate(btnClose, () =>
        {
            viewManager.CloseView(ID);
        });
    }

    public void SetBtnLeftEvt(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnLeft, callback);
    }
}
