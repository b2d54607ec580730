/*
 * Popup view for worship, opened through UIManager with the career passed as view data. The logic
 * class assigns the three click callbacks before AddDelegate binds them to buttons.
 * UpdateWorshipState stores whether worship is allowed, reloads the own WorshipInfo, fills the
 * player panel and reward, and rebuilds the career list. The open property slides and fades the
 * info list in or out.
 */
using System;
using GameFramework;
using UnityEngine;
using WorshipService;

public class UIWorshipView : UIBaseView
{

    public Action<GameObject> OnClickWorship;
    public Action<GameObject> OnCheckOtherInfo;
    public Action<GameObject> OnClickWorshipInfo;

    /// <summary>
    /// Show passes an eCareerType as view data, and InitData casts it back.
    /// </summary>
    private eCareerType careerType;

    //占卜数据
    public WorshipInfo worshipInfo = null;

    //操作按钮
    private UIButton worshipButton;
    /// <summary>
    /// Written by UpdateWorshipState; read by the logic's click handler and by SetWorshipData to
    /// gray the button.
    /// </summary>
    public bool isCanWorship;

    private bool _open;

    public static void Close()
    {
        UIManager.Instance.CloseView(ViewID.Worship);
    }

    public static UIWorshipView Show(eCareerType mCareerType)
    {
        var data = new ViewData();
        data.data = mCareerType;
        return UIManager.Instance.ShowView<UIWorshipView>(ViewID.Worship, data);
    }

    protected override void InitData(ViewData viewData)
    {
        // This is an unboxing cast, so view data that is null or not an eCareerType throws.
        careerType = (eCareerType)viewData.data;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    public void AddDelegate()
    {
        // Close is bound directly. The other three buttons take the delegates as they are at this
        // call, so the delegates must be set first.
        var closeButton = base.gameObject.FindThenScript<UIButton>("offset/MainInfo/BtnClose");
        closeButton.SetClickEvent(() => { UIManager.Instance.CloseView(ViewID.Worship); });
        var offset = base.gameObject.FindCom("offset");
        // Relies on worshipButton having been bound in OnBindViewElements.
        worshipButton.gameObject.SetOnClick(OnClickWorship);
        offset.FindCom("MainInfo/RankingButton").SetOnClick(OnCheckOtherInfo);
        offset.FindCom("MainInfo/WorshipInfoButton").SetOnClick(OnClickWorshipInfo);
    }

    protected override void OnBindViewElements()
    {
        worshipButton = base.gameObject.FindThenScript<UIButton>("offset/MainInfo/Other/WorshipButton");
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Each show starts collapsed and runs the setter's tweens.
        open = false;
    }

    public void UpdateWorshipState(bool mIsCanWorship)
    {
        isCanWorship = mIsCanWorship;
        worshipInfo = UIWorshipDataMgr.instance.GetWorshipInfo();
        // Without own worship data, only the flag changes and the panel keeps its previous
        // contents.
        if (worshipInfo == null)
            return;
        SetWorshipData();
        UpdateList();
    }

    private void UpdateList()
    {
        if (base.gameObject.IsTruelyActive())
            UIWorshipMainList.UpdateList(base.gameObject.FindCom("offset/InfoList"), careerType);
    }

    private void SetWorshipData()
    {
        var offsetGo = base.gameObject.FindCom("offset");
        //Player Level
        var sprite = offsetGo.FindCom("MainInfo/PlayerLevel/Sprite");
        FashionHelperExt.SetUserFashionIcon(sprite, worshipInfo.fashionUsage, (eSex)worshipInfo.sex);
        //Player Head
        UISprite headSprite = offsetGo.FindCom("MainInfo/Head/qualityPane").GetComponent<UISprite>();
        SpriteUtil.SetHeadFrameImage(headSprite, worshipInfo.headFrame);
        offsetGo.FindThenScript<UITexture>("MainInfo/Head/icon/icon").mainTexture = SpriteUtil.GetHeadImageTexture(worshipInfo.imageId);
        //Player Title
        offsetGo.FindThenScript<UILabel>("MainInfo/PlayerLevel").text = worshipInfo.level.ToString();
        offsetGo.FindThenScript<UILabel>("MainInfo/PlayerLevel/PlayerName").text = worshipInfo.userName;
        offsetGo.FindThenScript<UILabel>("MainInfo/FightingLabel/FightingValue").text = worshipInfo.fightingAll.ToString();
        // Both panels are hidden first, then Other is re-enabled below, so OneSelf stays hidden.
        offsetGo.FindCom("MainInfo/OneSelf").SetActive(false);
        offsetGo.FindCom("MainInfo/Other").SetActive(false);
       
        //参拜奖励
        var rewardCfg = WorshipRewardCfgHelper.instance.GetCfg(UIWorshipDataMgr.WORSHIPPERS_KEY);
        // Same parse as in StarWorship: the amount after '~' is shown, and a string without '~'
        // throws.
        var str = rewardCfg.rewardStr.Split('~');
        var reward = int.Parse(str[1].ToString().Trim());

        offsetGo.FindCom("MainInfo/Other").SetActive(true);
        offsetGo.FindThenScript<UISprite>("MainInfo/Other/Reward/RewardIcon").spriteName = SpriteUtil.GetSpecialItemImage((int)rewardCfg.rewardType);
        offsetGo.FindThenScript<UILabel>("MainInfo/Other/Reward/RewardValue").text = reward.ToString();

        // Grays the button when worship is not allowed; clicks still reach the logic, which then
        // shows a tip.
        GameUtil.GrayBtn(worshipButton, !isCanWorship);
    }

    public bool open
    {
        get 
        { 
            return _open; 
        }
        set
        {
            _open = value;
            UISprite arrow = base.gameObject.FindThenScript<UISprite>("offset/MainInfo/WorshipInfoButton/JianTou");
            // When open, MainInfo moves to y 145 and InfoList to y -130 with alpha 1. When closed,
            // MainInfo returns to the origin and InfoList goes to y 24 with alpha 0. Each tween
            // takes 0.2 seconds.
            Vector3 infoListEndPos = !_open ? Vector3.zero : new Vector3(0, 145, 0);
            Vector3 worshipInfoPanlEndPos = !_open ? new Vector3(0, 24, 0) : new Vector3(0, -130, 0);
            float infoListAlpha = !_open ? 0f : 1f;
            arrow.flip = _open ? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Vertically;
            TweenPosition.Begin(gameObject.FindCom("offset/MainInfo"), 0.2f, infoListEndPos);
            TweenPosition.Begin(gameObject.FindCom("offset/InfoList"), 0.2f, worshipInfoPanlEndPos);
            TweenAlpha.Begin(gameObject.FindCom("offset/InfoList"), 0.2f, infoListAlpha);
            gameObject.FindThenScript<TweenScale>("offset").playTween();
            // InfoList's active state switches at once with the value, while the position and
            // alpha tweens run over 0.2 seconds.
            gameObject.FindCom("offset/InfoList").SetActive(value);
        }
    }


}
