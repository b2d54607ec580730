/*
 * Shows the enemy mine panel and keeps it in step with a GroupSecretEnermyViewData snapshot.
 * OnBindViewElements caches the widgets once and places three pooled drop-head prefabs at the
 * middle, left and right anchors, and the Set*Event methods let a logic class attach its
 * callbacks. UpdateView then pushes each snapshot through the tab switch, key count, protection
 * countdown, background, defender slots and reward figures. The countdown ticks into InCDEvent and
 * ends in EndCDEvent, which hands the view back through timeEndAction. PlunderEffectShow and
 * PlunderEffectEnd bracket the effect controller held in fxCont.
 */
using groupSecret;

public class GroupSecretEnermyView : GameFramework.UIBaseView
{
    /// <summary>
    /// Read once from the CodeChinese config when the class is first used; InCDEvent uses it as a
    /// format string whose {0} and {1} receive the minutes and seconds left.
    /// </summary>
    private static string LEFTTIME = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("617").Text;

    private System.Action<GroupSecretEnermyView> onShowViewAction;
    private System.Action<GroupSecretEnermyView> onHideViewAction;
    private System.Action<GroupSecretEnermyView> timeEndAction;

	private UnityEngine.GameObject hideBtn;

    private UILabel titleLabel;
	private UILabel keyCountLabel;

	private UnityEngine.GameObject findBtn;

    private UILabel plunderRes1;
    private UILabel plunderRes2;
    private UILabel plunderRes3;
    private UILabel plunderRes4;
	private UITexture texBG;

    /// <summary>
    /// Prefab asset path requested from the UI pool three times in OnBindViewElements, so each
    /// defender slot gets its own instance.
    /// </summary>
    private string path = "Assets/UIPrefab/MainCity/GroupSecret/Part_GroupSecretDropHead.prefab";
	private UnityEngine.GameObject middle;
	private UnityEngine.GameObject left;
	private UnityEngine.GameObject right;

    private System.Action effcetFinish;
    private GroupSecretFxController fxCont;

	private UnityEngine.GameObject tagEnermy;
	private UnityEngine.GameObject tagReward;

	private UnityEngine.GameObject rewardBtn;
	private UILabel timeEndLabel;
	private UILabel titleName;
	private UITexture resTex;
	private UITexture diamondTex;
	private UITexture groupExpTex;
	private UITexture groupResTex;
    
	private UILabel resLabel;
	private UILabel diamondLabel;
	private UILabel groupExpLabel;
	private UILabel groupResLabel;
	private UnityEngine.GameObject energy;
	private UnityEngine.GameObject tips;

	/// <summary>
	/// viewShowEvent is invoked from ShowView's completion callback and again with ShowView's
	/// return value, so a handler may run twice for one opening.
	/// </summary>
	public static void show(System.Action<GroupSecretEnermyView> viewShowEvent)
    {
        GroupSecretEnermyView view = GameFramework.UIManager.Instance.ShowView<GroupSecretEnermyView>(
            ViewID.UI_GroupSecretEnermy, 
            (baseView) =>
            {
                viewShowEvent(baseView as GroupSecretEnermyView);
            }
        );
        viewShowEvent(view);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty ();
        SetNormalViewProperty ();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements ();

        // Every binding below relies on these exact hierarchy paths, so a node moved or renamed in
        // the prefab must be changed here too.
        UnityEngine.GameObject offsetGO = GameObjectExtension.FindCom (gameObject, "offset");

		hideBtn = offsetGO.FindCom ("Base/Btn_Close");
        keyCountLabel = offsetGO.FindThenScript<UILabel>("Base/icon_fire/Label");
        titleLabel = offsetGO.FindThenScript<UILabel>("Base/Title/Label");
		findBtn = offsetGO.FindCom ("TagViews/TagEnemy/Display/again/Btn_again");
        plunderRes1 = offsetGO.FindThenScript<UILabel>("Base/Display/Resources/num");
        plunderRes2 = offsetGO.FindThenScript<UILabel>("Base/Display/Gold/num");
        plunderRes3 = offsetGO.FindThenScript<UILabel>("Base/Display/GroupExp/num");
        plunderRes4 = offsetGO.FindThenScript<UILabel>("Base/Display/GroupRes/num");
		texBG = gameObject.FindCom ("offset/Base/BG").GetComponent<UITexture>();

		UnityEngine.GameObject mainAttackGO = offsetGO.FindCom ("TagViews/TagEnemy");
		// Each defender slot is a separate pooled copy of the drop-head prefab under its own
		// anchor, with its animator switched off; GetEnemyGO maps GroupSecretIndex values onto
		// these three objects.
		middle = GameFramework.UIUtility.AddChildToTarget(mainAttackGO.FindCom("MidPoint"), GameFramework.UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_GroupSecretEnermy), false, ViewID.Invaild);
		GroupSecretUtil.UpdateDropHeadAnimatorStatus(middle, false);
		left = GameFramework.UIUtility.AddChildToTarget(mainAttackGO.FindCom("LeftPoint"), GameFramework.UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_GroupSecretEnermy), false, ViewID.Invaild);
		GroupSecretUtil.UpdateDropHeadAnimatorStatus(left, false);
		right = GameFramework.UIUtility.AddChildToTarget(mainAttackGO.FindCom("RightPoint"), GameFramework.UIPoolManager.Instance.GetUIPrefab(path, ViewID.UI_GroupSecretEnermy), false, ViewID.Invaild);
		GroupSecretUtil.UpdateDropHeadAnimatorStatus(right, false);

        tagEnermy = offsetGO.FindCom("TagViews/TagEnemy");
        tagReward = offsetGO.FindCom("TagViews/TagReward");
		rewardBtn = offsetGO.FindCom ("TagViews/TagReward/Rewards/Receive");

        // A new GroupSecretFxController is attached to the effect node each time elements are
        // bound, and PlunderEffectShow and PlunderEffectEnd drive it.
        fxCont = offsetGO.FindCom("FxParent/Fx_Forge_Magnifying").AddComponent<GroupSecretFxController>();
		timeEndLabel = offsetGO.FindThenScript<UILabel> ("TagViews/TagEnemy/Display/again/TimeEndDesc");
		resTex = mainAttackGO.FindThenScript <UITexture>("Display/Resources/pic");
        resLabel = mainAttackGO.FindThenScript<UILabel>("Display/Resources/num");
        diamondTex = mainAttackGO.FindThenScript<UITexture>("Display/Gold/pic");
		diamondLabel = mainAttackGO.FindThenScript<UILabel>("Display/Gold/num");
		groupExpTex = mainAttackGO.FindThenScript<UITexture>("Display/GroupExp/pic");
        groupExpLabel = mainAttackGO.FindThenScript<UILabel>("Display/GroupExp/num");
        groupResTex = mainAttackGO.FindThenScript<UITexture>("Display/GroupRes/pic");
        groupResLabel = mainAttackGO.FindThenScript<UILabel>("Display/GroupRes/num");

		titleName = gameObject.FindThenScript<UILabel> ("offset/Base/Title/Label");
    
    
		energy = gameObject.FindCom ("offset/Base/icon_fire");
		tips = gameObject.FindCom ("offset/Base/Tips");
    }

	/// <summary>
	/// Uses NGUI's press event, so ShowTips runs with state true when the energy icon is pressed
	/// and false when it is released, and the tips panel is visible only while held.
	/// </summary>
	public void OnEnergyLongPress()
	{
        UIEventListener.Get (energy).onPress = ShowTips;
	}

	private void ShowTips(UnityEngine.GameObject g,bool state)
	{
		// The label text is not set here; instead the label's GroupSecretTips component gets a
		// callback that rewrites it from GroupSecretUtil.GetTips, and then the panel is toggled to
		// match the press state.
		UILabel tipsLabel = tips.FindCom ("desc").GetComponent < UILabel>();
		GroupSecretTips gsTips = ((UnityEngine.GameObject)(tipsLabel.gameObject)).ReuseOrAdd<GroupSecretTips>();
		gsTips.InfiniteCD (() => {
			tipsLabel.text = GroupSecretUtil.GetTips();
		});
        tips.SetActive(state);
	}

	/// <summary>
	/// Fills the four reward labels from the snapshot, then takes the reward icon and title from
	/// the resource config for CfgId. A missing config is logged, the icon keeps what it showed
	/// before, and the title is cleared.
	/// </summary>
	private void ShowFinishReward(SecretBaseInfoSynData data)
	{
		resLabel.text = data.GetRes.ToString();
        diamondLabel.text = data.DropDiamond.ToString();
        groupExpLabel.text = data.GetGE.ToString();
        groupResLabel.text = data.GetGS.ToString();

        GroupSecretResourceCfg resCfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(data.CfgId.ToString());
        if (resCfg != null)
        {
            GameUtil.LoadItemIcon(resTex, resCfg.Reward, ViewID.Invaild);
        }
		else
		{
            GameDebug.LogError(string.Format("GroupSecretResourceCfg 中不存在id为{0}的配置", data.CfgId));
		}

        titleName.text = resCfg != null ? resCfg.Name : string.Empty;
	}


    protected override void OnShowView()
    {
        base.OnShowView();
        if (onShowViewAction != null)
        {
            onShowViewAction(this);
        }
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);

        if (onHideViewAction != null)
        {
            onHideViewAction(this);
        }
    }

    public void SetTimeEndEvent(System.Action<GroupSecretEnermyView> action)
    {
        timeEndAction = action;
    }

    public void SetOnViewShowEvent(System.Action<GroupSecretEnermyView> action)
    {
        onShowViewAction = action;
    }

    /// <summary>
    /// Each Set*BtnEvent call replaces the button's previous onClick handler, and
    /// OnBindViewElements must have run first because the button fields are empty until then.
    /// </summary>
    public void SetHideBtnEvent(System.Action<GroupSecretEnermyView> action)
    {
        UIEventListener.Get(hideBtn).onClick = (a) => { action(this); };
    }

	public void SetFindBtnEvent(System.Action<GroupSecretEnermyView> action)
	{
		UIEventListener.Get(findBtn).onClick = (a) => { action(this); };
	}

    public void SetRewardEvent(System.Action<GroupSecretEnermyView> action)
    {
		UIEventListener.Get(rewardBtn).onClick = (a) => { action(this); };
    }
    
	/// <summary>
	/// Tabs, key count, countdown and background are updated first, then the three defender slots
	/// tied to the mine Id, and last the reward figures and title.
	/// </summary>
	public void UpdateView(GroupSecretEnermyViewData data)
	{
		UpdateOtherView(data);
        InitDefenderInfo(data.TeamInfo, data.SecretData.Id);

		ShowFinishReward (data.SecretData);
	}

	private void UpdateOtherView(GroupSecretEnermyViewData data)
	{
		// A finished mine switches to the reward tab and destroys any open team view; otherwise
		// the enemy tab is shown.
		if(data.SecretData.IsFinish)
		{
			tagEnermy.SetActive(false);
			tagReward.SetActive(true);
			CheckAndCloseTeamView();
		}
		else
		{
			tagEnermy.SetActive(true);
			tagReward.SetActive(false);
		}

		keyCountLabel.text = data.CurKeyCount + "/" + data.LimitKeyRecoverTimes;

        // A CreatTime of 0 means no countdown and clears the label. Otherwise the server-time
        // difference divided by 1000 gives the elapsed seconds. With ProtectTime 30 there are 1800
        // seconds of protection, so 2000 elapsed seconds would go negative and Math.Max clamps
        // leftTime to 0.
        if (data.SecretData.CreatTime > 0)
        {
            int passTime = (int)((TimeUtil.GetServerTime() - data.SecretData.CreatTime) / 1000);
            GroupSecretResourceCfg resCfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(data.SecretData.CfgId.ToString());
			int leftTime = System.Math.Max(0, resCfg.ProtectTime * 60 - passTime);

            // ResetCDTime is called on every update with the new leftTime, with InCDEvent as the
            // per-tick text writer and EndCDEvent as the finish handler.
            GroupSecretCD cd = timeEndLabel.gameObject.ReuseOrAdd<GroupSecretCD>();
            cd.ResetCDTime(leftTime, InCDEvent, EndCDEvent);
        }
		else
		{
            timeEndLabel.text = string.Empty;
		}

		ChangeBG (data);
	}

	private void ChangeBG(GroupSecretEnermyViewData data)
	{
		GroupSecretResourceCfg resCfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance.GetCfg(data.SecretData.CfgId.ToString());
		UITextureExtension.LoadTexture (texBG, resCfg.Bg, string.Empty,false);
	}

	private void CheckAndCloseTeamView()
	{
        GameFramework.UIBaseView.uiManager.DestroyView(ViewID.UI_GroupSecretTeam, null);
	}

    private void InCDEvent(int cdSecond)
    {
		// Only the minute and second components reach the text. For example, 3725 seconds is 1
		// hour 2 minutes 5 seconds and shows as 2 and 5.
		System.TimeSpan ts = new System.TimeSpan(0, 0, cdSecond);

        string cdStr = string.Format(LEFTTIME, ts.Minutes, ts.Seconds);

		timeEndLabel.text = cdStr;
    }

    private void EndCDEvent()
    {
        if (timeEndAction != null)
        {
            timeEndAction(this);
        }
    }

	/// <summary>
	/// DefendMap keys 1, 2 and 3 feed the middle, left and right slots in that order. A missing key
	/// leaves that defender null, so UpdateDefendUserInfo hides the slot, and any other keys are
	/// ignored.
	/// </summary>
	private void InitDefenderInfo(SecretTeamInfoSynData teamInfo,string id)
	{
		DefendUserInfoSynData defender1 = null;
		DefendUserInfoSynData defender2 = null;
		DefendUserInfoSynData defender3 = null;

        if (teamInfo.DefendMap.ContainsKey(1))
		{
			defender1 = teamInfo.DefendMap[1];
		}
		else
		{
			defender1 = null;
		}

		if (teamInfo.DefendMap.ContainsKey(2))
		{
			defender2 = teamInfo.DefendMap[2];
		}
		else
		{
			defender2 = null;
		}


		if (teamInfo.DefendMap.ContainsKey(3))
		{
			defender3 = teamInfo.DefendMap[3];
		}
		else
		{
			defender3 = null;
		}

		UpdateDefendUserInfo(defender1, GetEnemyGO(groupSecret.GroupSecretIndex._mid),id);
		UpdateDefendUserInfo(defender2, GetEnemyGO(groupSecret.GroupSecretIndex._left), id);
		UpdateDefendUserInfo(defender3, GetEnemyGO(groupSecret.GroupSecretIndex._right), id);
	}

    private UnityEngine.GameObject GetEnemyGO(groupSecret.GroupSecretIndex index)
	{
		if (index == groupSecret.GroupSecretIndex._mid)
		{
			return middle;
		}
		else if (index == groupSecret.GroupSecretIndex._left)
		{
			return left;
		}
		else if (index == groupSecret.GroupSecretIndex._right)
		{
			return right;
		}

		return null;
	}

    /// <summary>
    /// A null defender hides the slot. A beaten defender shows YiXiaoMie and hides fx_tiaozhan and
    /// the head backing, while an unbeaten one loads the same head icon into both head textures.
    /// The click handler is replaced on each update for beaten and unbeaten defenders alike, and it
    /// opens the team view for mine id at the defender's Index.
    /// </summary>
    private void UpdateDefendUserInfo(DefendUserInfoSynData defender, UnityEngine.GameObject defenderGO,string id)
	{
        defenderGO.SetActive(defender != null);

		if (defender == null)
		{
			return;
		}

        bool beated = defender.IsBeat;

        defenderGO.FindCom("YiXiaoMie").SetActive(beated);
		defenderGO.FindCom("fx_tiaozhan").SetActive(!beated);
        UnityEngine.GameObject spriteGO = defenderGO.FindCom("SpriteBack");
        if (beated)
        {
            spriteGO.SetActive(false);
        }
        else
        {
            spriteGO.SetActive(true);
            UITexture sprite1 = spriteGO.FindCom("PointMid/1/SpriteFont/head").GetComponent<UITexture>();
            UITexture sprite2 = spriteGO.FindCom("PointMid/2/SpriteFont/head").GetComponent<UITexture>();

            sprite1.mainTexture = GroupSecretUtil.LoadHeadIcon(defender.TeamInfo.HeadImageId);
            sprite2.mainTexture = GroupSecretUtil.LoadHeadIcon(defender.TeamInfo.HeadImageId);
        }

        EventDelegate.Callback clickHead = new EventDelegate.Callback(() =>
        {
			GroupSecretTeamLogic.Instance.ShowEnemyTeamView(id,(groupSecret.GroupSecretIndex)defender.Index);
        });
		UIEventListener.Get(defenderGO).onClick = (UnityEngine.GameObject a) => { clickHead(); };
    }

    /// <summary>
    /// The callback is kept in effcetFinish and handed to fxCont.MatchStart, and the caller later
    /// calls PlunderEffectEnd, as GroupSecretEntryLogic does after its match response. With no
    /// controller the callback is stored but not passed on.
    /// </summary>
    public void PlunderEffectShow(System.Action action)
    {
        effcetFinish = action;

        if (null != fxCont)
        {
            fxCont.MatchStart(effcetFinish);
        }
    }

    public void PlunderEffectEnd()
    {
        if (null != fxCont)
        {
            fxCont.MatchEnd();
        }
    }
}
