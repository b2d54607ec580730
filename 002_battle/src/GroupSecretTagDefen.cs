/*
 * Drives two tabs of the group secret main screen that share the IGroupSecretTagView contract. The
 * defend tab shows three defender slots, a resource countdown and a reward summary that stays up
 * only while it is held. The reward tab has a button that claims the secret's earnings. The caller
 * passes server data through UpdateData and then calls UpdateView. The defend tab caches its three
 * defenders in UpdateData, so UpdateView and the slot click handlers read whatever the last
 * UpdateData stored. ViewName and GetBg both look up the resource config by data.CfgId, so
 * UpdateData must have run before either is called.
 */
using System;
using System.Collections.Generic;
using groupSecret;
using GameFramework;
using UnityEngine;

/// <summary>
/// 派出英雄主界面,团队秘境的UI逻辑
/// </summary>
public class GroupSecretTagDefen : IGroupSecretTagView
{
    // sprite 的 name
    private const string DefendSpriteName = "ZT_PaiZhu";
    /// <summary>
    /// Bottom sprite for an empty slot: the invite sprite when the secret is the player's own, the
    /// defend sprite otherwise (see UpdateOneRoleIcon).
    /// </summary>
    private const string InviteSpriteName = "ZT_YaoQing";
    
    private GameObject go;

    /// <summary>
    /// Three drop-head copies are created from one prefab in BindElements. Middle pairs with
    /// DefendMap key 1, left with key 2 and right with key 3. Only middle has its animator toggled
    /// by Hide and HeadDropAnimation.
    /// </summary>
    private GameObject middle;
    private GameObject left;
    private GameObject right;

    // 服务器传来的数据
    private SecretBaseInfoSynData data;

    #region 上方派出英雄面板相关

    // 资源相关
    private GameObject resource;
    private UISprite resSprite;
    private UISprite speedSprite;

    // 战令相关
    private GameObject battleIcon;

    #endregion

    #region 中下方英雄界面相关

    // 下坠的头像
    // 副本英雄的占位符
    private GameObject dropheadGameObject;

    #endregion

    #region 右下角信息显示面板

    // 因为点击不松手就显示，松手就关闭，
    private GameObject messageBg;
    private GameObject messageItem;

    // 缓存防守者数据
    private DefendUserInfoSynData DefenderLeft;
    /// <summary>
    /// Null marks an empty slot; clicking an empty slot opens the invite view instead of the team
    /// view.
    /// </summary>
    private DefendUserInfoSynData DefenderMain;
    private DefendUserInfoSynData DefenderRight;

    private UITexture resTex;

    private UITexture diamondTex;
    private UITexture groupExpTex;
    private UITexture groupResTex;

    private UILabel resLabel;
    private UILabel diamondLabel;
    private UILabel groupExpLabel;
    private UILabel groupResLabel;
    #endregion

    // 英雄数量
    private int defendCount = 0;

    /// <summary>
    /// BindElements must run before InitEvents, because InitEvents reads the middle, left and right
    /// objects that BindElements creates.
    /// </summary>
    public GroupSecretTagDefen(GameObject go)
    {
        this.go = go;
        BindElements();
        InitEvents();
    }

    private void InitEvents()
    {
        // Each lambda reads its defender field at click time, so a later UpdateData changes what a
        // click opens without rebinding the buttons.
        UIUtility.SetButtonEventDelegate(middle.GetComponent<UIButton>(), () => ShowInviteViewOrTeamView(DefenderMain), true);
        UIUtility.SetButtonEventDelegate(left.GetComponent<UIButton>(), () => ShowInviteViewOrTeamView(DefenderLeft), true);
        UIUtility.SetButtonEventDelegate(right.GetComponent<UIButton>(), () => ShowInviteViewOrTeamView(DefenderRight), true);
    }

    // 格点被点击的时候执行这个方法，
    private void ShowInviteViewOrTeamView(DefendUserInfoSynData defender)
    {
        // Empty slot: open the invite view for this secret so someone can be placed there.
        if (defender == null)
        {
            GroupSecretInviteLogic.Instance.ShowView(data.Id);
        }
        else
        {
            // The defender's Index is cast directly to GroupSecretIndex to choose which team slot
            // the team view shows.
            GroupSecretTeamLogic.Instance.ShowTeamView(data.Id, (GroupSecretIndex) defender.Index);
        }
    }

    public string ViewName()
    {
        // The config key is CfgId as a string; data stays null until UpdateData has been called.
        var cfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance;
        var item = cfg.GetCfgCatchException(data.CfgId.ToString());
        return item.Name;
    }

    public string GetBg()
    {
        var cfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance;
        var item = cfg.GetCfgCatchException(data.CfgId.ToString());
        return item.Bg;
    }

    private void BindElements()
    {
        resource = go.FindCom("bg_topright");

        resSprite = go.FindCom("bg_topright/CurResSprite").GetComponent<UISprite>();
        speedSprite = go.FindCom("bg_topright/SpeedSprite").GetComponent<UISprite>();

        battleIcon = go.FindCom("zhanling");
        // Hidden at bind time, and nothing in this class shows it again.
        battleIcon.SetActive(false);

        var dropHeadPath = "Assets/UIPrefab/MainCity/GroupSecret/Part_GroupSecretDropHead.prefab";
        // The same prefab is instantiated under each of the three anchor points, and each copy
        // starts with its drop animation turned off.
        middle = UIUtility.AddChildToTarget(go.FindCom("MidPoint"), UIPoolManager.Instance.GetUIPrefab(dropHeadPath, ViewID.UI_GroupSecretMain), false, ViewID.Invaild);
        GroupSecretUtil.UpdateDropHeadAnimatorStatus(middle, false);

        left = UIUtility.AddChildToTarget(go.FindCom("LeftPoint"), UIPoolManager.Instance.GetUIPrefab(dropHeadPath, ViewID.UI_GroupSecretMain), false, ViewID.Invaild);
        GroupSecretUtil.UpdateDropHeadAnimatorStatus(left, false);
        right = UIUtility.AddChildToTarget(go.FindCom("RightPoint"), UIPoolManager.Instance.GetUIPrefab(dropHeadPath, ViewID.UI_GroupSecretMain), false, ViewID.Invaild);
        GroupSecretUtil.UpdateDropHeadAnimatorStatus(right, false);

        messageBg = go.FindCom("Display/bg");
        messageItem = go.FindCom("Display/TagMessage");
        // onPress passes true on press and false on release, so the summary is visible only while
        // the background is held down.
        UIEventListener.Get(messageBg).onPress = (obj, press) => ShowMessageItem(press);

        resTex = go.FindThenScript<UITexture>("Display/Resources/pic");
        resLabel = go.FindThenScript<UILabel>("Display/Resources/num");

        diamondTex = go.FindThenScript<UITexture>("Display/Gold/pic");
        diamondLabel = go.FindThenScript<UILabel>("Display/Gold/num");
        groupExpTex = go.FindThenScript<UITexture>("Display/GroupExp/pic");
        groupExpLabel = go.FindThenScript<UILabel>("Display/GroupExp/num");
        groupResTex = go.FindThenScript<UITexture>("Display/GroupRes/pic");
        groupResLabel = go.FindThenScript<UILabel>("Display/GroupRes/num");
    }

    private void ShowMessageItem(bool press)
    {
        if (press)
        {
            // Code text 638 is a format string filled with RobTimes.
            messageItem.FindThenScript<UILabel>("tips").text =
                    string.Format(CodeChineseHelper.instance.GetCfg("638").Text, data.RobTimes);


            var resourceCfg = GroupSecretResourceCfgHelper.instance.GetCfg(data.CfgId.ToString());

            // If the config is missing, only the tips line is refreshed, and the other numbers
            // keep what they showed last time.
            if (null != resourceCfg)
            {
                GameUtil.LoadItemIcon(messageItem.FindThenScript<UITexture>("Resources/pic"), resourceCfg.Reward);

                messageItem.FindThenScript<UILabel>("Resources/num").text = data.RobRes.ToString();

                messageItem.FindThenScript<UILabel>("GroupRes/num").text = data.RobGE.ToString();
                messageItem.FindThenScript<UILabel>("GroupExp/num").text = data.RobGS.ToString();
            }
        }
        // This runs on both press and release, so a release always hides the item.
        messageItem.SetActive(press);

    }

    public void UpdateData(SecretBaseInfoSynData data)
    {
        this.data = data;

        // Must come after the assignment, because InitDefenderInfo reads data.Id.
        InitDefenderInfo();
    }

    private void InitDefenderInfo()
    {
        // The count is reset on every call so it reflects only the current DefendMap. For example,
        // keys 1 and 3 present gives a count of 2, with main and right filled and left null.
        defendCount = 0;

        var defendTeamData = SecretTeamInfoSynDataHolder.Instance.GetSecretTeamInfoData(data.Id);


        if (null == defendTeamData)
        {
            // Returning here keeps the previous defender fields but leaves the count at zero.
            GameDebug.LogError("秘境防守界面，防守队伍是空的");
            return;
        }
        if (defendTeamData.DefendMap.ContainsKey(1))
        {
            DefenderMain = defendTeamData.DefendMap[1];
            defendCount++;
        }
        else
        {
            DefenderMain = null;
        }

        if (defendTeamData.DefendMap.ContainsKey(2))
        {
            DefenderLeft = defendTeamData.DefendMap[2];
            defendCount++;
        }
        else
        {
            DefenderLeft = null;
        }

        if (defendTeamData.DefendMap.ContainsKey(3))
        {
            DefenderRight = defendTeamData.DefendMap[3];
            defendCount++;
        }
        else
        {
            DefenderRight = null;
        }
    }

    private void ShowFinishReward()
    {

        // Reward labels come straight from the server data; the resource icon below depends on the
        // config.
        resLabel.text = data.GetRes.ToString();
        diamondLabel.text = data.DropDiamond.ToString();
        groupExpLabel.text = data.GetGE.ToString();
        groupResLabel.text = data.GetGS.ToString();
        var resourceCfg = GroupSecretResourceCfgHelper.instance.GetCfg(data.CfgId.ToString());

        if (null != resourceCfg)
        {
            GameUtil.LoadItemIcon(resTex, resourceCfg.Reward);
        }
        else
        {
            // When the config is missing, the labels are still updated but the resource icon is
            // left as it was.
            GameDebug.LogError(string.Format("GroupSecretResourceCfg 中不存在id为{0}的配置", data.CfgId));
        }
    }

    public void UpdateView()
    {
        // UpdateResource reads defendCount and UpdateRoleIcon reads the defender fields, both
        // filled by UpdateData, so UpdateData must precede this.
        go.SetActive(true);
        UpdateResource();
        UpdateRoleIcon();
        UpdateCD();

        ShowFinishReward();
    }

    private void UpdateRoleIcon()
    {
        UpdateOneRoleIcon(middle, DefenderMain);
        UpdateOneRoleIcon(left, DefenderLeft);
        UpdateOneRoleIcon(right, DefenderRight);
    }

    private void UpdateOneRoleIcon(GameObject heroGO, DefendUserInfoSynData defender)
    {
        // Three cases: a filled slot shows the defender's head, an empty slot in the player's own
        // secret shows an invite prompt, and any other empty slot is hidden.
        if (null != defender)
        {
            heroGO.SetActive(true);
            heroGO.FindCom("SpriteBack/PointMid").SetActive(true);

            var Texture1 = heroGO.FindCom("SpriteBack/PointMid/1/SpriteFont/head").GetComponent<UITexture>();
            var Texture2 = heroGO.FindCom("SpriteBack/PointMid/2/SpriteFont/head").GetComponent<UITexture>();

            // Both head textures under PointMid get the same image for this defender.
            Texture1.mainTexture = (Texture)GroupSecretUtil.LoadHeadIcon(defender.TeamInfo.HeadImageId);
            Texture2.mainTexture = (Texture)GroupSecretUtil.LoadHeadIcon(defender.TeamInfo.HeadImageId);

            heroGO.FindCom("SpriteBack/SpirteBottom").SetActive(false);
            heroGO.FindCom("Arrow").SetActive(false);
        }
        else if (data.Owner == GroupSecretOwner.Mine)
        {
            // Own secret with an empty slot: hide the head and show the bottom sprite and arrow as
            // a prompt.
            heroGO.SetActive(true);

            heroGO.FindCom("SpriteBack/PointMid").SetActive(false);
            heroGO.FindCom("SpriteBack/SpirteBottom").SetActive(true);
            heroGO.FindCom("Arrow").SetActive(true);
        }
        else
        {
            // An empty slot in another owner's secret is hidden, and an inactive object receives
            // no clicks.
            heroGO.SetActive(false);
        }

        // The bottom sprite name is set in every case, including when the slot is filled or
        // hidden.
        var bottomSprite = heroGO.FindThenScript<UISprite>("SpriteBack/SpirteBottom/Sprite");

        if (data.Owner == GroupSecretOwner.Mine)
        {
            bottomSprite.spriteName = InviteSpriteName;
        }
        else
        {
            bottomSprite.spriteName = DefendSpriteName;
        }
    }

    // 资源显示部分
    private void UpdateResource()
    {
        var cfg = GroupSecretResourceCfgHelper.instance.GetCfg(data.CfgId.ToString());
        string path = string.Format("Assets/UIPrefab/Textures/{0}.prefab", cfg.Atlas);
        string icon = cfg.Icon;

        // Both the current and speed sprites use the config's Icon.
        speedSprite.spriteName = icon;
        resSprite.spriteName = icon;


        var desc = resource.FindCom("CurResNum").GetComponent<UILabel>();
        // This label shows the number of occupied defender slots, from 0 to 3, taken from
        // InitDefenderInfo.
        desc.text = defendCount.ToString();
        var speedDesc = resource.FindCom("SpeedNum").GetComponent<UILabel>();
        // AdditionPct is divided by 100 before the percent sign is appended; for example, 2000
        // shows as 20%.
        speedDesc.text = data.AdditionPct / 100 + "%";
    }

    private void UpdateCD()
    {
        UILabel resDesc = resource.FindCom("TimeEndDesc").GetComponent<UILabel>();
        GroupSecretCD groupSecretResourceCd = resDesc.gameObject.ReuseOrAdd<GroupSecretCD>();

        // Text 606 replaces the countdown once it reaches zero.
        var endStr = CodeChineseHelper.instance.GetCfg("606").Text;
        Action<int> countDownFun = (cd) =>
                                       {
                                           // Text 607 is filled with the hours, minutes and
                                           // seconds of the remaining seconds; for example, cd
                                           // 3725 gives 1, 2 and 5.
                                           var desc =
                                               string.Format(
                                                   CodeChineseHelper.instance.GetCfg("607").Text,
                                                   new TimeSpan(0, 0, cd).Hours,
                                                   new TimeSpan(0, 0, cd).Minutes,
                                                   new TimeSpan(0, 0, cd).Seconds);

                                           resDesc.text = desc;
                                       };

        Action endFun = () =>
        {
            resDesc.text = endStr;

            // At the end, the main view data is fetched again from the server, and listeners are
            // fired only after that reply arrives.
            GroupSecretLogic.Instance.GetMainViewInfoFromServer(() =>
            {
                GroupSecretLogic.Instance.UpdateViewDataAndFire();
            });
        };


        // Server time and CreatTime are in milliseconds, so dividing by 1000 gives elapsed
        // seconds.
        int alreadyTime = (int)((TimeUtil.GetServerTime() - data.CreatTime) / 1000);

        var restCfg = GroupSecretResourceCfgHelper.instance.GetCfg(data.CfgId.ToString());

        // NeedTime is in minutes. For example, NeedTime 30 is 1800 s; created 600 s ago leaves
        // 1200 s. The result is clamped at 0, so an overdue secret ends at once.
        var needTime = Mathf.Max(0, restCfg.NeedTime * 60 - alreadyTime);

        groupSecretResourceCd.ResetCDTime(needTime, countDownFun, endFun);
    }

    public void Hide()
    {
        // Hide can be called safely even when no root object was passed in.
        if (null == go)
            return;

        go.SetActive(false);

        // Stops the middle drop animation so it does not keep playing while the tab is hidden.
        GroupSecretUtil.UpdateDropHeadAnimatorStatus(middle, false);
    }

    public void HeadDropAnimation(bool status)
    {
        GroupSecretUtil.UpdateDropHeadAnimatorStatus(middle, status);
    }
}

/// <summary>
/// Reward tab: its only control is the receive button, which claims the earnings when the player
/// owns the secret or belongs to the owning group.
/// </summary>
public class GroupSecretTagReward : IGroupSecretTagView
{
    private GameObject go;
    private SecretBaseInfoSynData data;
    private GameObject rewards;
    private List<GameObject> rewardIconList;
    private static Action fir;

    public GroupSecretTagReward(GameObject go)
    {
        this.go = go;
        rewardIconList = new List<GameObject>();
        BindElements();
        InitEvents();
    }

    public string ViewName()
    {
        var cfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance;
        var item = cfg.GetCfgCatchException(data.CfgId.ToString());
        return item.Name;
    }

    public string GetBg()
    {
        var cfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance;
        var item = cfg.GetCfgCatchException(data.CfgId.ToString());
        return item.Bg;
    }

    private void BindElements()
    {
        rewards = go.FindCom("Rewards/Receive");
    }

    private void InitEvents()
    {
        Action<GameObject> act = go =>
        {
            // Clicks from players with any other owner relation do nothing.
            if (data.Owner == GroupSecretOwner.Mine
                || data.Owner == GroupSecretOwner.GroupMember)
            {
                // ShowRewardNumbers runs as the callback after GainReward completes.
                GroupSecretLogic.Instance.GainReward(data.Id, ShowRewardNumbers);
            }
        };
        UIEventListener.Get(rewards).onClick = act;
    }

    // 领取奖励后，把领取的奖励显示在界面上
    private void ShowRewardNumbers()
    {
        // The group check only shows a tip; the reward view is still shown afterwards.
        SetRewardNumbers();
        var rewardList = new List<TagItemInfo>();

        var cfg = ICfgHelper<GroupSecretResourceCfgHelper, GroupSecretResourceCfg>.instance;
        var info = cfg.GetCfg(data.CfgId.ToString());

        // 当次领取奖励本地展示

        var diamondItem = new TagItemInfo(2, data.DropDiamond);// 获得钻石
        var groupResItem = new TagItemInfo(806004, data.GetGE);
        var groupExpItem = new TagItemInfo(806003, data.GetGS);
        // The resource reward uses the config's Reward item id, with GetRes as its count.
        var gainResItem = new TagItemInfo(info.Reward, data.GetRes);

        // 数量为0的奖励项目不显示
        if (data.DropDiamond > 0)
        {
            rewardList.Add(diamondItem);
        }
        if (data.GetGE > 0)
        {
            rewardList.Add(groupResItem);
        }
        if (data.GetGS > 0)
        {
            rewardList.Add(groupExpItem);
        }
        if (data.GetRes > 0)
        {
            rewardList.Add(gainResItem);
        }
        // Items are merged before display. When the reward view closes, the group secret main view
        // is also closed if it is still open.
        ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Common, UIMagicFamChestLogic.MergeTagItemInfoData(rewardList), true, string.Empty, () =>
        {
            // 关掉界面，提醒玩家去看奖励
            var groupSecretMainView = UIManager.Instance.GetView(ViewID.UI_GroupSecretMain);

            if (null != groupSecretMainView)
            {
                UIManager.Instance.CloseView(groupSecretMainView);
            }
        })
        ;


    }

    /// <summary>
    /// 不在该秘境所属团队时提示已退出团队
    /// </summary>
    private void SetRewardNumbers()
    {
        // The tip is shown when the player has no group or is in a group other than the one that
        // owns the secret.
        bool isSameGroup = UserGroupDataHolder.Instance.GetGroupId() == data.GroupId;
        if (!UserGroupDataHolder.Instance.hasGroup() || !isSameGroup)
        {
            UIMsgTips.Show(GroupSecretUtil.ExitGroup);
        }
    }

    public void UpdateData(SecretBaseInfoSynData data)
    {
        this.data = data;
    }

    public void UpdateView()
    {
        go.SetActive(true);
        // The receive button is reactivated on every refresh.
        rewards.SetActive(true);
    }

    public void Hide()
    {
        go.SetActive(false);
    }

    public void HeadDropAnimation(bool status)
    {
        // 奖励页不需要 头像
    }
}
