/*
 * NGUI view for the secret-realm invitation. It shows the three defender slots (middle, left,
 * right), resource and bonus, a countdown, key count, background and the reward figures.
 * OnBindViewElements finds the widgets and puts a head prefab instance under each slot anchor. The
 * logic class then attaches callbacks through SetBtnClose, SetHeadIconClick and OnEnergyLongPress,
 * and UpdateView redraws everything from the view data. Order inside UpdateView matters:
 * UpdateTeamInfo recomputes defendCount and containMe, which UpdateResource and ShowFinishReward
 * read afterwards.
 */
using System;
using GameFramework;
using UnityEngine;
/// <summary>
/// 秘境接受邀请界面
/// </summary>
public class GroupSecretAcceptInviteView : UIBaseView 
{
    /// <summary> 关闭按钮 </summary>
    private UIButton closeBtn;
    /// <summary> 中间玩家 </summary>
	private GameObject middle;
    /// <summary> 左面玩家 </summary>
    private GameObject left;
    /// <summary> 右面玩家 </summary>
    private GameObject right;
    
    /// <summary> 资源精灵 </summary>
    private UISprite resSprite;
    /// <summary> 资源数值 </summary>
    private UILabel resNum;
    /// <summary> 加成图标 </summary>
    private UISprite speedSprite;
    /// <summary> 加成数值 </summary>
    private UILabel speednum;

    /// <summary>
    /// Tip panel shown while the energy icon is pressed; see ShowTips.
    /// </summary>
    private GameObject tips;
    private GameObject energy;
    /// <summary>
    /// Shows the key count as "current/max".
    /// </summary>
    private UILabel keysLabel;
    
    private UITexture bg;

    #region 战利品

    private UILabel titleName;
 
    private UITexture resTex;
    private UITexture diamondTex;
    private UITexture groupExpTex;
    private UITexture groupResTex;
    
    private UILabel resLabel;
    private UILabel diamondLabel;
    private UILabel groupExpLabel;
    private UILabel groupResLabel;

    #endregion

    
    /// <summary>
    /// 防御者个数
    /// </summary>
    private int defendCount;

    /// <summary>
    /// 团队成员里是否有我
    /// </summary>
    private bool containMe;

	public static GroupSecretAcceptInviteView Show(Action<GroupSecretAcceptInviteView> initViewFuncP)
	{
		// The initializer runs right after ShowView returns and also from this active event
		// whenever UIManager raises it with a live view, so it must tolerate repeated calls.
		UIActiveEvent activeEvent = delegate(View activeView)
		{
            
			if (activeView)
			{
				initViewFuncP(activeView as GroupSecretAcceptInviteView);
			}
		};
		GroupSecretAcceptInviteView view = UIManager.Instance.ShowView<GroupSecretAcceptInviteView>(ViewID.UI_GroupSecretAcceptInvite,activeEvent);
		initViewFuncP(view);

		return view;
	}

    public void UpdateView(GroupSecretAcceptInviteViewData viewData )
    {
        // Nothing is redrawn when the holders have no team map or no base info for the current
        // secret id.
        if (viewData.TeamInfo.DefendMap == null || viewData.SecretInfo == null)
        {
            GameDebug.LogError("数据为空");
            return;
        }
        
        // UpdateDefender only ever sets containMe to true, so it has to be cleared before the
        // slots are scanned.
        containMe = false; // 首先确认containMe

        // Must run before UpdateResource and ShowFinishReward, which read defendCount and
        // containMe.
        UpdateTeamInfo(viewData);
        UpdateResource(viewData);
        UpdateCD(viewData);
        UpdateBG(viewData);
        UpdateKeys();
        ShowFinishReward(viewData.SecretInfo);
    }

    private void UpdateKeys()
    {
        var user = UserGroupSecretBaseDataHolder.Instance.getUserGroupSecretBaseData();
        var keys = user.KeyCount;
        var cfg = ICfgHelper<GroupSecretBaseCfgHelper,GroupSecretBaseCfg>.instance.GetOnlyOneCfg();
        // For example, 3 keys with MaxKeyLimit 10 shows "3/10".
        keysLabel.text = string.Format("{0}/{1}", keys, cfg.MaxKeyLimit);
    }

    private void UpdateBG(GroupSecretAcceptInviteViewData viewData)
    {
        var cfg = ICfgHelper<GroupSecretResourceCfgHelper,GroupSecretResourceCfg>.instance.GetCfgCatchException(viewData.SecretInfo.CfgId.ToString());
        var bgAssetUrl = cfg.Bg;
        bg.LoadTexture(bgAssetUrl);
    }

    private void UpdateResource(GroupSecretAcceptInviteViewData viewData)
    {
        GroupSecretResourceCfg resourceCfg = ICfgHelper<GroupSecretResourceCfgHelper,GroupSecretResourceCfg>.instance.GetCfg(viewData.SecretInfo.CfgId.ToString());
		// The atlas prefab path comes from the config's Atlas name: Atlas "Res" loads
		// "Assets/UIPrefab/Textures/Res.prefab".
		string path = string.Format("Assets/UIPrefab/Textures/{0}.prefab", resourceCfg.Atlas);
		UIAtlas atlas = UIAtlasUtil.Create(path);
        // The resource and bonus sprites share the same atlas and sprite name.
        resSprite.atlas = speedSprite.atlas = atlas;
        resSprite.spriteName = speedSprite.spriteName = resourceCfg.Icon;

		// The resource number shown is the count of occupied defender slots that UpdateTeamInfo
		// just counted.
		resNum.text = defendCount.ToString();
        // AdditionPct is divided by 100 before "%" is appended, so 1500 shows "15%".
        speednum.text = viewData.SecretInfo.AdditionPct/100 + "%";
    }


    /// <summary>
    /// 根据服务器的防御者信息更新防御者图标界面
    /// </summary>
    private void UpdateTeamInfo(GroupSecretAcceptInviteViewData viewData)
    {
        // Reset before the three slots are counted again.
        defendCount = 0;

        UpdateDefender(groupSecret.GroupSecretIndex.middle, viewData.GetDefenderFromTeamInfo(groupSecret.GroupSecretIndex.middle));
        UpdateDefender(groupSecret.GroupSecretIndex.left, viewData.GetDefenderFromTeamInfo(groupSecret.GroupSecretIndex.left));
        UpdateDefender(groupSecret.GroupSecretIndex.right, viewData.GetDefenderFromTeamInfo(groupSecret.GroupSecretIndex.right));
    }

    private void UpdateDefender(groupSecret.GroupSecretIndex index, DefendUserInfoSynData defender)
    {
        if (defender != null)
        {
            defendCount++;
            // The slot belongs to the player when its user id matches the main role's.
            if (defender.TeamInfo.UserId == NSGameData.GameData.MainRole.UserId)
            {
                containMe = true;
            }
        }
        GameObject heroGO = GetGOBySecretIndex(index);
        UpdateOneRoleIcon( heroGO,defender);
    }

    /// <summary>
    /// Maps a slot enum to the head object bound for it; any other value gives null.
    /// </summary>
    private GameObject GetGOBySecretIndex(groupSecret.GroupSecretIndex index)
    {
        if (index == groupSecret.GroupSecretIndex.middle)
        {
            return middle;
        }
        else if (index == groupSecret.GroupSecretIndex.left)
        {
            return left;
        }
        else if (index == groupSecret.GroupSecretIndex.right)
        {
            return right;

        }
        return null;
    }

    /// <summary>
    /// 用于接收侵略邀请界面中更新人物头像显示
    /// </summary>
    /// <param name="heroGO"></param>
    /// <param name="defender"></param>
	private void UpdateOneRoleIcon(GameObject heroGO, DefendUserInfoSynData defender)
	{
        // An occupied slot gets the defender's head on both head textures, hides the bottom sprite
        // and arrow, and shows the point group. An empty slot reverses these.
        if (defender != null)
        {
            UITexture icon1 = heroGO.FindCom("SpriteBack/PointMid/1/SpriteFont/head").GetComponent<UITexture>();
            UITexture icon2 = heroGO.FindCom("SpriteBack/PointMid/2/SpriteFont/head").GetComponent<UITexture>();

            icon1.mainTexture = GroupSecretUtil.LoadHeadIcon(defender.TeamInfo.HeadImageId);
            icon2.mainTexture = GroupSecretUtil.LoadHeadIcon(defender.TeamInfo.HeadImageId);

            heroGO.FindCom("SpriteBack/SpirteBottom").SetActive(false);
            heroGO.FindCom("Arrow").SetActive(false);
            heroGO.FindCom("SpriteBack/PointMid").SetActive(true);
        }
        else
        {
            heroGO.FindCom("SpriteBack/PointMid").SetActive(false);

            heroGO.FindCom("Arrow").SetActive(true);
            heroGO.FindCom("SpriteBack/SpirteBottom").SetActive(true);
        }
	}

    private void ShowTips(GameObject g, bool state)
    {
        // ShowTips matches NGUI's onPress signature, so state is true on press down and false on
        // release.
        UILabel tipsLabel = tips.FindCom("desc").GetComponent<UILabel>();
        // The tip component on the label is fetched or added through ReuseOrAdd, and given a
        // callback that refills the text from GroupSecretUtil.GetTips.
        var tip = tipsLabel.gameObject.ReuseOrAdd<GroupSecretTips>();
        tip.InfiniteCD(() => { tipsLabel.text = GroupSecretUtil.GetTips(); });
        tips.SetActive(state);
    }

    /// <summary>
    /// 这个cd是显示完全接受侵略邀请剩余时间的cd
    /// </summary>
    /// <param name="viewData"></param>
    private void UpdateCD(GroupSecretAcceptInviteViewData viewData)
    {
        UILabel resDesc = base.gameObject.FindCom("offset/TagDefen/bg_topright/TimeEndDesc").GetComponent<UILabel>();
        GroupSecretCD cdCom = resDesc.gameObject.ReuseOrAdd<GroupSecretCD>();
        // The countdown and end texts come from text config entries looked up by key.
        string end = ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("606").Text;
        Action<int> cd = delegate(int leftSeconds)
                            {
                                // Splits the remaining seconds for the format: 3725 seconds gives
                                // 1 hour, 2 minutes, 5 seconds.
                                TimeSpan timeSpan = new TimeSpan(0, 0, leftSeconds);
                                string timeText = string.Format(ICfgHelper<CodeChineseHelper,CodeChineseCfg>.instance.GetCfg("607").Text, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                                resDesc.text = timeText;
                            };
        Action complete = delegate()
                          {
                              resDesc.text = end;
                          };
        // 得到时间是毫秒,转化成秒 
        int t = (int)((TimeUtil.GetServerTime() - viewData.SecretInfo.CreatTime) / 1000); // 可以为负数 服务器校正必要性 保护
        GroupSecretResourceCfg cfg = ICfgHelper<GroupSecretResourceCfgHelper,GroupSecretResourceCfg>.instance.GetCfg(viewData.SecretInfo.CfgId.ToString());
        // NeedTime is in minutes. NeedTime 30 with t = 600 leaves 1800 - 600 = 1200 seconds, and
        // the value is clamped at 0 once the time has passed.
        int needTime = Mathf.Max(0,cfg.NeedTime * 60 - t);
        cdCom.ResetCDTime(needTime, cd, complete);
    }

    /// <summary>
    /// 绑核心元素
    /// </summary>
	protected override void OnBindViewElements ()
	{
		// Base binding runs first, before the view's own widgets are looked up.
		base.OnBindViewElements ();
        closeBtn = gameObject.FindCom("offset/Base/Btn_Close").GetComponent<UIButton>();
		string heroGOPath = GroupSecretUtil.dropHeadPath;
		// Each slot gets its own instance of the pooled head prefab under its anchor, with
		// UpdateDropHeadAnimatorStatus called with false.
		middle = UIUtility.AddChildToTarget(gameObject.FindCom("offset/TagDefen/MidPoint"), UIPoolManager.Instance.GetUIPrefab(heroGOPath,ViewID.UI_GroupSecretAcceptInvite));
        GroupSecretUtil.UpdateDropHeadAnimatorStatus(middle, false);
		left = UIUtility.AddChildToTarget(gameObject.FindCom("offset/TagDefen/LeftPoint"), UIPoolManager.Instance.GetUIPrefab(heroGOPath,ViewID.UI_GroupSecretAcceptInvite));
        GroupSecretUtil.UpdateDropHeadAnimatorStatus(left, false);
		right = UIUtility.AddChildToTarget(gameObject.FindCom("offset/TagDefen/RightPoint"), UIPoolManager.Instance.GetUIPrefab(heroGOPath,ViewID.UI_GroupSecretAcceptInvite));
        GroupSecretUtil.UpdateDropHeadAnimatorStatus(right, false);

        resSprite = gameObject.FindCom("offset/TagDefen/bg_topright/CurResSprite").GetComponent<UISprite>();
        resNum = gameObject.FindCom("offset/TagDefen/bg_topright/CurResNum").GetComponent<UILabel>();
        speedSprite = gameObject.FindCom("offset/TagDefen/bg_topright/SpeedSprite").GetComponent<UISprite>();
        speednum = gameObject.FindCom("offset/TagDefen/bg_topright/SpeedNum").GetComponent<UILabel>();

        tips = gameObject.FindCom("offset/Base/Tips");
        energy = gameObject.FindCom("offset/Base/icon_fire");
        keysLabel = gameObject.FindCom("offset/Base/icon_fire/Label").GetComponent<UILabel>();
        bg = gameObject.FindCom("offset/Base/BG").GetComponent<UITexture>();

       
        // The reward labels and textures all sit under offset/Base/Display.
        GameObject rewardLayout = gameObject.FindCom("offset/Base");

        resTex = rewardLayout.FindThenScript<UITexture>("Display/Resources/pic");
        resLabel = rewardLayout.FindThenScript<UILabel>("Display/Resources/num");

        diamondTex = rewardLayout.FindThenScript<UITexture>("Display/Gold/pic");
        diamondLabel = rewardLayout.FindThenScript<UILabel>("Display/Gold/num");
        
        groupExpTex = rewardLayout.FindThenScript<UITexture>("Display/GroupExp/pic");
        groupExpLabel = rewardLayout.FindThenScript<UILabel>("Display/GroupExp/num");
        
        groupResTex = rewardLayout.FindThenScript<UITexture>("Display/GroupRes/pic");
        groupResLabel = rewardLayout.FindThenScript<UILabel>("Display/GroupRes/num");

        titleName = gameObject.FindThenScript<UILabel>("offset/Base/Title/Label");
    }
    
    private void ShowFinishReward(SecretBaseInfoSynData data)
    {
        resLabel.text = data.GetRes.ToString();
        // The diamond drop shows "?" only when the player is not among the defenders and the drop
        // is zero. Otherwise the real value is shown, even zero. containMe must come from this
        // UpdateView pass.
        if (!containMe && data.DropDiamond == 0)
        {
            diamondLabel.text = "?";
        }
        else
        {
            diamondLabel.text = data.DropDiamond.ToString();
        }
        groupExpLabel.text = data.GetGE.ToString();
        groupResLabel.text = data.GetGS.ToString();

        GroupSecretResourceCfg cfg = ICfgHelper<GroupSecretResourceCfgHelper,GroupSecretResourceCfg>.instance.GetCfg(data.CfgId.ToString());

        // The resource item icon is loaded from the config's Reward; a missing config is logged
        // with its id.
        if (cfg != null)
        {
            GameUtil.LoadItemIcon(resTex, cfg.Reward);
        }
        else
        {
            GameDebug.LogError(string.Format("GroupSecretResourceCfg 中不存在id为{0}的配置", data.CfgId));
        }
        titleName.text = cfg.Name;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
    }

    public void OnEnergyLongPress()
    {
        // Attaches ShowTips to press and release of the energy icon.
        UIEventListener.Get(energy).onPress = ShowTips;
    }

    public void SetBtnClose(EventDelegate.Callback callback)
    {
        closeBtn.SetButtonEventDelegate(callback);
    }
    /// <summary>
    /// Each head's click passes its own slot enum to the callback; the clicked GameObject is
    /// ignored.
    /// </summary>
    public void SetHeadIconClick(Action<groupSecret.GroupSecretIndex> callback)
    {
        middle.SetOnClick((GameObject a) => callback(groupSecret.GroupSecretIndex.middle));
        
        left.SetOnClick((GameObject a) => callback(groupSecret.GroupSecretIndex.left));

        right.SetOnClick((GameObject a) => callback(groupSecret.GroupSecretIndex.right));
    }
}
