/*
 * Popup showing one defending team at a group secret base: owner head, group and server, level,
 * magic item, heroes and fighting power. UpdateView reads the SecretInfo and Defender properties,
 * which fetch live data from the holders on each read. It then sets title and button visibility,
 * fills the hero area, then the top and bottom panels. OnBindViewElements must run first, because
 * it finds every widget by child path, creates the owner head item and adds MagicIconItem. Hero
 * head items are pooled in heroCache and hidden, not destroyed, between updates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class GroupSecretTeamView : UIBaseView
{
    /// <summary>
    /// Widget references are null until OnBindViewElements runs; each update method assumes they
    /// are bound.
    /// </summary>
    UIButton btnBattle;
    UIButton btnChangeTeam;
    UIButton btnClose;
    UIGrid heroGrid;
    UITexture headTexture;
    UILabel playerName;
    UILabel groupInfo;
    UILabel serverInfo;
    UILabel playerLv;
    GameObject battleInfo;
    UISprite headBox;
    UILabel viewTitle;
    UILabel power;
    UILabel productSpeed;
    UILabel productDesc;
    UISprite productType;
    
    /// <summary>
    /// playerHead is the owner's head item, made from the prefab under OwnHero at bind time.
    /// magicObject receives its MagicIconItem then too.
    /// </summary>
    GameObject playerHead;
    GameObject magicObject;

    /// <summary>
    /// Head items parked under heroGrid. HideAllCache deactivates them and GetHeroItemFromCache
    /// reactivates or appends, so the instance count only grows.
    /// </summary>
    List<GameObject> heroCache = new List<GameObject>();

    public GroupSecretTeamView()
    {
    }

    /// <param name="initViewFuncP">参数为此Show返回的View</param>
    public static GroupSecretTeamView Show(Action<GroupSecretTeamView> initViewFuncP)
    {
        // Runs when UIManager reports the view active, and passes it on only if the Unity object
        // is non-null.
        UIActiveEvent activeEvent = (activeView) =>
            {
                if (activeView)
                {
                    initViewFuncP(activeView as GroupSecretTeamView);
                }
            };
        GroupSecretTeamView activeView2 = UIManager.Instance.ShowView<GroupSecretTeamView>(ViewID.UI_GroupSecretTeam, activeEvent);
        // initViewFuncP is also called at once with the returned view, so it can run twice for one
        // Show and must tolerate repeat calls.
        initViewFuncP(activeView2);
        return activeView2;
    }

    public void UpdateView(GroupSecretTeamViewData viewData)
    {
        // Both properties query the holders live, so either can turn null after the view is shown;
        // no widget is touched then.
        if (viewData.SecretInfo == null || viewData.Defender == null)
        {
            return;
        }
        // Order matters: SetTeamViewProperty decides whether battleInfo is active, and
        // UpdateCostInfo inside UpdateHeroInfo fills the key cost only when it is.
        SetTeamViewProperty(viewData);
        UpdateHeroInfo(viewData);
        UpdateTopPanel(viewData);
        UpdateBottomPanel(viewData);
    }
    /// <summary>
    /// 根据是 匹配记录1v1对手 还是 我的防守队伍 设置相应属性
    /// (显示匹配对手队伍)
    /// </summary>
    void SetTeamViewProperty(GroupSecretTeamViewData viewData)
    {
        UserGroupSecretBaseData myUserGroupSecretBaseData = UserGroupSecretBaseDataHolder.Instance.getUserGroupSecretBaseData();
        SecretBaseInfoSynData secretBaseInfoSynData = viewData.GetSecretBaseData();
        string secretBaseId = secretBaseInfoSynData.Id;
        // This base is the one the player is matched against. It shows the battle button unless
        // the defender is beaten, hides change team, and shows the key cost.
        if (secretBaseId.Equals(myUserGroupSecretBaseData.MatchSecretId))   //正在匹配中的据点匹配信息
        {
            viewTitle.text = CodeChineseHelper.instance.GetCfg("640").Text;
            btnChangeTeam.gameObject.SetActive(false);

            if (viewData.Defender != null && viewData.Defender.IsBeat)//防守队伍已经被击败了
            {
                btnBattle.gameObject.SetActive(false);
            }
            else//还可以打
            {
                btnBattle.gameObject.SetActive(true);
            }
            battleInfo.SetActive(true);
            // Returning here skips the owner check below, so change team stays hidden for a
            // matched base even if the defender is the player.
            return;
        }
        // MyIndex above zero marks a base the player defends; otherwise it is any other base's
        // defence. Both hide the battle button and cost info and differ only in title.
        if (secretBaseInfoSynData.MyIndex > 0)//我防守的据点
        {
            viewTitle.text = CodeChineseHelper.instance.GetCfg("641").Text;
            btnBattle.gameObject.SetActive(false);
            battleInfo.SetActive(false);
        }
        else//指定据点防守信息
        {
            viewTitle.text = CodeChineseHelper.instance.GetCfg("642").Text;
            btnBattle.gameObject.SetActive(false);
            battleInfo.SetActive(false);
        }
        // Change team appears only when the defending team's user id equals the local main role's
        // UUID.
        if (viewData.Defender.TeamInfo.UserId.Equals(NSGameData.GameData.MainRole.UUID))
        {
            btnChangeTeam.gameObject.SetActive(true);
        }
        else
        {
            btnChangeTeam.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 更新队伍界面顶部信息
    /// </summary>
    void UpdateTopPanel(GroupSecretTeamViewData viewData)
    {
        headTexture.mainTexture = GroupSecretUtil.LoadHeadIcon(viewData.Defender.TeamInfo.HeadImageId);
        SpriteUtil.SetHeadFrameImage(headBox, viewData.Defender.TeamInfo.HeadBox);

        playerName.text = viewData.Defender.TeamInfo.Name;
        groupInfo.text = string.Format(CodeChineseHelper.instance.GetCfg("643").Text, viewData.Defender.TeamInfo.GroupName);
        playerLv.text = string.Format(CodeChineseHelper.instance.GetCfg("194").Text, viewData.Defender.TeamInfo.Level);

        // Cleared first so a previous defender's server text does not linger when this one has no
        // zone name.
        serverInfo.text = string.Empty;
        int serverId = viewData.Defender.TeamInfo.ZoneId;
        string serverName = viewData.Defender.TeamInfo.ZoneName;
        if (!string.IsNullOrEmpty(serverName))
        {
            // The format string takes two arguments: the zone id first, then the zone name.
            serverInfo.text = string.Format(CodeChineseHelper.instance.GetCfg("644").Text, serverId, serverName);
        }
    }

    /// <summary>
    /// 更新队伍界面底部信息
    /// </summary>
    void UpdateBottomPanel(GroupSecretTeamViewData viewData)
    {
        power.text = string.Format(CodeChineseHelper.instance.GetCfg("645").Text, viewData.Defender.TeamInfo.DefendFighting.ToString());

        // Recommend teams show a fixed literal as speed, while other types show the base's GetRes
        // value. The ProductInfo parent was deactivated at bind time, so these labels stay hidden
        // unless it is turned on again.
        if (viewData.TeamType == GroupSecretTeamType.Recommend)
        {
            productDesc.text = CodeChineseHelper.instance.GetCfg("646").Text;
            productSpeed.text = "等配置";
        }
        else
        {
            productDesc.text = CodeChineseHelper.instance.GetCfg("648").Text;
            productSpeed.text = viewData.SecretInfo.GetRes.ToString(); ;
        }
        GroupSecretUtil.ChooseIcon(productType, viewData.SecretInfo);
    }

    void UpdateHeroInfo(GroupSecretTeamViewData viewData)
    {
        UpdateMainRole(viewData);

        UpdateMagic(viewData);

        UpdateHeroes(viewData);

        UpdateCostInfo(viewData);
    }

    void UpdateCostInfo(GroupSecretTeamViewData viewData)
    {
        // battleInfo is active only in the matched-base branch of SetTeamViewProperty, so other
        // views skip the config lookup.
        if (!battleInfo.IsTruelyActive())
        {
            return;
        }
        // Looks up the resource config by the base's CfgId as a string and shows its RobNeedKeyNum
        // in the "number" child label.
        GroupSecretResourceCfg cfg = GroupSecretResourceCfgHelper.instance.GetCfg(viewData.SecretInfo.CfgId.ToString());
        battleInfo.FindCom("number").GetComponent<UILabel>().text = cfg.RobNeedKeyNum.ToString();
    }
    /// <summary>
    /// 设置自己的头像信息
    /// </summary>
    void UpdateMainRole(GroupSecretTeamViewData viewData)
    {
        DefendHeroBaseInfoSynData roleHeroInfoData = null;
        List<DefendHeroBaseInfoSynData> heroInfoDatas = viewData.Defender.TeamInfo.HeroBaseInfo;
        // The loop has no break, so if several heroes are flagged IsMainRole the last one wins.
        for (int i = 0; i < heroInfoDatas.Count; ++i)
        {
            if (heroInfoDatas[i].IsMainRole)
            {
                roleHeroInfoData = heroInfoDatas[i];
            }
        }

        // Without a main role entry the owner head keeps its previous data; the error is only
        // logged.
        if (roleHeroInfoData == null)
        {
            GameDebug.LogError("main role not found!");
            return;
        }
        // ReuseOrAdd is used because playerHead survives across updates and would otherwise
        // collect components.
        PartRoleHeadIcon roleHeadIconProperty = playerHead.ReuseOrAdd<PartRoleHeadIcon>();
        // Enemy ownership of the base is passed so the head icon can render the defender as an
        // enemy.
        bool isEnemy = viewData.SecretInfo.Owner == GroupSecretOwner.Enemy;
        roleHeadIconProperty.SetDataForGroupSecret(roleHeroInfoData, isEnemy,ViewID.Invaild);
    }

    void UpdateMagic(GroupSecretTeamViewData viewData)
    {
        tagMagicData magicSynData = NSGameData.GameData.MainRole.GetMagic();
        // The early return checks the local main role's magic, but the icon, quality and level
        // shown are the defender's MagicId and MagicLevel.
        if (magicSynData == null)
        {
            return;
        }
        
        MagicCfg magicCfg = ItemCfgHelper.instance.GetConfig(viewData.Defender.TeamInfo.MagicId) as MagicCfg;
        if (magicCfg == null)
        {
            GameDebug.LogError("magic cfg not found");
            return;
        }
        // The quality background sprite comes from the magic config's quality in the small magic
        // style.
        string colorQualityBG = BaseQualityInfo.Instance(magicCfg.quality, QualityInfoType.MAGIC_LITTLE).GetColortBG();

        // MagicIconItem was added to magicObject in OnBindViewElements; the paths are relative to
        // that object.
        MagicIconItem magicIconItem = magicObject.GetComponent<MagicIconItem>();
        magicIconItem.SetMagicIcon("weapon/weapon", magicCfg.icon);
        magicIconItem.SetMagicQuality("Pan/circleBg", colorQualityBG);
        magicIconItem.SetMagicLevel("level", CodeChineseHelper.instance.GetCfg("197").Text + viewData.Defender.TeamInfo.MagicLevel.ToString());
    }

    void UpdateHeroes(GroupSecretTeamViewData viewData)
    {
        // Hides every pooled item first so leftovers from a larger previous team do not stay
        // visible.
        HideAllCache();

        List<DefendHeroBaseInfoSynData> heroInfoDatas = viewData.Defender.TeamInfo.HeroBaseInfo;
        for (int i = 0; i < heroInfoDatas.Count; ++i)
        {
            // The main role is drawn in playerHead, not in the grid.
            if (heroInfoDatas[i].IsMainRole)
            {
                continue;
            }
            // The lookup uses the hero's position i in HeroBaseInfo, and main-role positions are
            // skipped, so cache slots are not matched one-to-one with grid order.
            GameObject go = GetHeroItemFromCache(i);
            PartRoleHeadIcon roleHeadIconProperty = go.GetComponent<PartRoleHeadIcon>();
            bool isEnemy = viewData.SecretInfo.Owner == GroupSecretOwner.Enemy;
            roleHeadIconProperty.SetDataForGroupSecret(heroInfoDatas[i], isEnemy,ViewID.Invaild);
        }
        // Repositions after the items are activated so the grid lays out only the visible ones.
        heroGrid.Reposition();
    }

    public GameObject GetHeroItemFromCache(int index)
    {
        GameObject go = null;
        // Past the end of the cache a new item is always appended to the end, whatever the index,
        // and returned without an explicit SetActive call.
        if (index >= heroCache.Count)
        {              
            go = UIUtility.AddChildToTarget(heroGrid.gameObject, UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/RoleInfo/Role/List/Part_RoleHeadIcon.prefab", ViewID.UI_GroupSecretTeam), false, ViewID.Invaild);
            go.AddComponent<PartRoleHeadIcon>();
            heroCache.Add(go);
        }
        else
        {
            go = heroCache[index];
            go.SetActive(true); 
        }

        return go;
    }

    void HideAllCache()
    {
        for (int i = 0; i < heroCache.Count; ++i)
        {
            heroCache[i].SetActive(false);
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        // Needs a background view and a collider on it, which set how the popup is layered and
        // takes input.
        SetNormalViewProperty();
        ShowMode = UIViewShowMode.NeedBackgroundView;
        ColliderMode = UIViewColliderMode.WithBg;
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        //Top
        btnBattle = gameObject.FindCom("offset/top/BtnBattle").GetComponent<UIButton>();
        // Paths are relative to this view's root; a renamed node in the prefab makes the later
        // GetComponent call fail.
        btnChangeTeam = gameObject.FindCom("offset/top/BtnChangeTeam").GetComponent<UIButton>();

        //Middle
        heroGrid = gameObject.FindCom("offset/Enemy/Grid").GetComponent<UIGrid>();
        GameObject ownHero = gameObject.FindCom("offset/Enemy/OwnHero");
        // The owner head is instantiated here once per binding, not per update, and is then reused
        // by UpdateMainRole.
        playerHead = UIUtility.AddChildToTarget(ownHero, UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/RoleInfo/Role/List/Part_RoleHeadIcon.prefab", ViewID.UI_GroupSecretTeam), false, ViewID.Invaild);

        //Bottom
        btnClose = gameObject.FindCom("offset/Btn_Close").GetComponent<UIButton>();
        magicObject = gameObject.FindCom("offset/Enemy/Magic");

        headTexture = gameObject.FindCom("offset/top/HeadInfo/PlayerHeadIcon").GetComponent<UITexture>();
        headBox = gameObject.FindCom("offset/top/HeadInfo").GetComponent<UISprite>();
        playerName = gameObject.FindCom("offset/top/HeadInfo/PlayerName").GetComponent<UILabel>();
        groupInfo = gameObject.FindCom("offset/top/HeadInfo/GroupInfo").GetComponent<UILabel>();
        serverInfo = gameObject.FindCom("offset/top/HeadInfo/ServerInfo").GetComponent<UILabel>();
        playerLv = gameObject.FindCom("offset/top/HeadInfo/PlayerHeadIcon/LevelPanel/bg/Levle").GetComponent<UILabel>();
        battleInfo = gameObject.FindCom("offset/top/BattleInfo");
        viewTitle = gameObject.FindCom("offset/Title/Label").GetComponent<UILabel>();

        power = gameObject.FindCom("offset/zhandouli").GetComponent<UILabel>();
        // Product info starts hidden; the labels below are still bound so UpdateBottomPanel can
        // write into them.
        gameObject.FindCom("offset/ProductInfo").SetActive(false);
        productSpeed = gameObject.FindCom("offset/ProductInfo/Num").GetComponent<UILabel>();
        productDesc = gameObject.FindThenScript<UILabel>("offset/ProductInfo/Desc");
        productType = gameObject.FindCom("offset/ProductInfo/Sprite").GetComponent<UISprite>();

        // Added here so UpdateMagic's GetComponent finds the component.
        magicObject.AddComponent<MagicIconItem>();
    }

 
    public void CloseView(EventDelegate.Callback callback)
    {
        // Binds the callback to the close button with the helper's flag set to true, unlike the
        // battle and change team buttons.
        UIUtility.SetButtonEventDelegate(btnClose, callback, true);
    }

    public void SetBattleDelegate(EventDelegate.Callback callback)
    {
        // Binds the callback to the battle button; this button shows only for a matched base whose
        // defender is not beaten.
        UIUtility.SetButtonEventDelegate(btnBattle, callback, false);
    }

    public void SetChangeTeamDelegate(EventDelegate.Callback callback)
    {
        // Binds the callback to the change team button; this button shows only when the player
        // owns the displayed defending team.
        UIUtility.SetButtonEventDelegate(btnChangeTeam, callback, false);
    }
}
