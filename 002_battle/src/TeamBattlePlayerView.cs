/*
 * Popup that shows one team member: name, level and team fighting power, the leading player's hero
 * card, the magic item and a grid of hero cards. The static show passes the setup callback to
 * UIManager.ShowView and also calls it directly with the returned view, so callers guard against a
 * null or repeated call. OnBindViewElements caches widgets, the Set*Event methods attach handlers,
 * and UpdateView fills every section from UserStaticTeam. Hero cards are pooled prefabs named by
 * index under the grid, reused, reactivated or hidden on each update.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

/// <summary>
/// 组队战玩家信息界面
/// </summary>
public class TeamBattlePlayerView : UIBaseView
{
    private Action<TeamBattlePlayerView> onShowViewEvent = null;

    private GameObject hideViewBtn = null;
    private UILabel mName;
    private UILabel mLevel;
    private UILabel mFighting;

    private UILabel playerLevel;
    private UISlider playerEnergy;
    private UISlider playerBlood;
    private UITexture playerIcon;
    private UISprite playerQuality;
    private GameObject deadObject;
    private UITable playerStarTable;
    

    private GameObject mAddFriend;
    private GameObject mPrivateChat;

    private GameObject mGridGameObject;
    private UIGrid mGrid;


    private UITexture mMagic;
    private UISprite mMagicType;

    public static void show(Action<TeamBattlePlayerView> viewEvent)
    {
        TeamBattlePlayerView view1 = UIManager.Instance.ShowView<TeamBattlePlayerView>(ViewID.UI_TeamBattlePlayerView, (baseView) =>
        {
            viewEvent(baseView as TeamBattlePlayerView);
        });
        //兼容xlua
        viewEvent(view1);
    }

    /// <summary>
    /// The background collider mode is set, but its event is an empty handler; closing is wired
    /// separately through SetViewHideEvent.
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ColliderMode = UIViewColliderMode.WithBg;
        ShowMode = UIViewShowMode.DoNothing;
        ColliderEvent = () =>
        {
           
        };
    }

    public void SetShowViewEvent(Action<TeamBattlePlayerView> action)
    {
        onShowViewEvent = action;
    }

    /// <summary>
    /// Needs OnBindViewElements to have run, since hideViewBtn is only assigned there; the handler
    /// passes this view back so the logic can close it.
    /// </summary>
    public void SetViewHideEvent(Action<TeamBattlePlayerView> action)
    {
        UIEventListener.Get(hideViewBtn).onClick = (GameObject a) => { action(this); };
    }

    /// <summary>
    /// The lookup here runs only if OnBindViewElements left mPrivateChat null.
    /// </summary>
    public void SetPrivateChatEvent(System.Action action)
    {
        if (null == mPrivateChat)
        {
            mPrivateChat = gameObject.FindCom("offset/PersonChat");
        }

        UIEventListener.Get(mPrivateChat).onClick = (GameObject a) => { action(); };
    }

    public void SetAddFriendEvent(System.Action action)
    {
        if (null == mAddFriend)
        {
            mAddFriend = transform.FindCom("offset/BtnAddFriend");
        }

        UIEventListener.Get(mAddFriend).onClick = (GameObject a) => { action(); };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        // All widgets are found under the offset child; the player card's widgets sit under
        // Enemy/OwnHero/roleWind.
        GameObject offset = transform.FindCom("offset");

        mName = offset.FindThenScript<UILabel>("PlayerMessage/Name");
        mLevel = offset.FindThenScript<UILabel>("PlayerMessage/Level");
        mFighting = offset.FindThenScript<UILabel>("PlayerMessage/Fighting/num");

        mAddFriend = offset.FindCom("BtnAddFriend");
        mPrivateChat = offset.FindCom("BtnPrivateChat");
        hideViewBtn = offset.FindCom("BtnClose");

        GameObject roleWind = offset.FindCom("Enemy/OwnHero");
        playerLevel = roleWind.FindThenScript<UILabel>("roleWind/levelLabel");
        playerEnergy = roleWind.FindThenScript<UISlider>("roleWind/energyProgress");
        playerBlood = roleWind.FindThenScript<UISlider>("roleWind/lifeProgress");
        playerIcon = roleWind.FindThenScript<UITexture>("roleWind/roleHeadBg");
        playerQuality = roleWind.FindThenScript<UISprite>("roleWind/headQuality");
        deadObject = roleWind.FindCom("roleWind/ZhengWang");
        playerStarTable = roleWind.FindThenScript<UITable>("roleWind/Table");

        mGridGameObject = offset.FindCom("Enemy/Grid");
        mGrid = mGridGameObject.GetComponent<UIGrid>();

        mMagic = offset.FindThenScript<UITexture>("Enemy/Magic/weapon/weapon");
        mMagicType = offset.FindThenScript<UISprite>("Enemy/Magic/Pan/circleBg");
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }

    /// <summary>
    /// All four sections read data.TeamData.UserStaticTeam, so member info must be stored before
    /// Fire triggers this.
    /// </summary>
    public void UpdateView(TeamBattlePlayerViewData data)
    {
        SetUserInfo(data);
        SetPlayerInfo(data.TeamData.UserStaticTeam.Player);
        SetMagicInfo(data.TeamData.UserStaticTeam.ArmyMagic);
        SetHeroInfo(data.TeamData.UserStaticTeam.HeroList);
    }


    private void SetUserInfo(TeamBattlePlayerViewData data)
    {
        mName.text = data.TeamData.UserStaticTeam.PlayerName;
        // The level label is the config text 197 prefix followed by the number.
        mLevel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text +
                      data.TeamData.UserStaticTeam.Player.Level;
        mFighting.text = data.TeamData.UserStaticTeam.TeamFighting.ToString();
    }

    /// <summary>
    /// Card i is found by the name TowerHeroItem_ plus i, so it is reused across updates; only
    /// missing cards come from the UI pool and are parented under the grid.
    /// </summary>
    private void SetHeroInfo(List<ArmyHeroSimple> heroList)
    {
        string uiPath = "Assets/UIPrefab/MainCity/Tower/UI_TowerHeroItem.prefab";
        if (null != heroList && heroList.Count > 0)
        {
            for (int i = 0; i < heroList.Count; ++i)
            {
                string itemName = "TowerHeroItem_" + i;
                GameObject itemObject = mGridGameObject.FindCom(itemName);
                if (null == itemObject)
                {
                    itemObject = UIPoolManager.Instance.GetUIPrefab(uiPath, ViewID.UI_TeamBattlePlayerView);
                    UIUtility.AddChildToTarget(mGridGameObject, itemObject, false);
                    itemObject.name = itemName;
                }
                // Items that were hidden earlier are reused and reactivated here.
                itemObject.SetActive(true);
                // Every card is scaled to 0.8 on each update.
                itemObject.transform.localScale = Vector3.one * 0.8f;
                GameObject grid = itemObject.FindCom("Stars");
                // Star1 through Star7 are hidden, where present, before UpdateStarShow draws this
                // hero's star level.
                for (int j = 1; j <= 7; j++)
                {
                    string sign = "Star" + j;
                    if (null != grid.FindCom(sign))
                        grid.FindCom(sign).SetActive(false);
                }

                var roleCfg =
                    ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(heroList[i].TemplateId);
                GameUtil.LoadHeadIcon(itemObject.FindCom("headBg"), roleCfg.battleIcon);
                string quality = SpriteUtil.GetHeroQuality(heroList[i].QualityId);
                itemObject.FindThenScript<UISprite>("qualityBg").spriteName = quality;
                UIGrid stars = itemObject.FindThenScript<UIGrid>("Stars");
                int cret = heroList[i].StarLevel;
                PartStar.UpdateStarShow(stars, cret, cret, EStarSizeType.STAR_MIDDLE);
                itemObject.FindThenScript<UILabel>("level").pivot = UIWidget.Pivot.TopLeft;
                itemObject.FindThenScript<UILabel>("level").text =
                    ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text +
                    heroList[i].Level;

                // With attribute data, the sliders take current-to-max ratios (300 of 1200 gives
                // 0.25) and the dead overlay shows when CurLife is 0 or less; without it, fixed
                // slider values are used and the overlay is hidden.
                if (null != heroList[i].CurAttrData)
                {
                    itemObject.FindThenScript<UISlider>("energyProgress").value = (float) heroList[i].CurAttrData.CurLife /
                                                                                  (float) heroList[i].CurAttrData.MaxLife;
                    itemObject.FindThenScript<UISlider>("lifeProgress").value = (float) heroList[i].CurAttrData.CurEnergy /
                                                                                (float) heroList[i].CurAttrData.MaxEnergy;
                    //是否死亡
                    if (heroList[i].CurAttrData.CurLife <= 0)
                    {
                        itemObject.FindCom("showDead/Background").SetActive(true);
                        itemObject.FindCom("showDead/MenBan").SetActive(true);
                    }
                    else
                    {
                        itemObject.FindCom("showDead/Background").SetActive(false);
                        itemObject.FindCom("showDead/MenBan").SetActive(false);
                    }
                }
                else
                {
                    itemObject.FindThenScript<UISlider>("lifeProgress").value = 0;
                    itemObject.FindThenScript<UISlider>("energyProgress").value = 1;
                    itemObject.FindCom("showDead/Background").SetActive(false);
                    itemObject.FindCom("showDead/MenBan").SetActive(false);
                }
            }
        }

        int curCount = 0;
        if (null != heroList)
        {
            curCount = heroList.Count;
        }

        // Cards from index heroList.Count up to the grid's child count are hidden, e.g. 5 children
        // and 3 heroes hides TowerHeroItem_3 and TowerHeroItem_4; a null list hides all of them.
        for (int j = mGridGameObject.transform.childCount, count = curCount; count < j; ++count)
        {
            string itemName = "TowerHeroItem_" + count;
            GameObject itemObject = mGridGameObject.FindCom(itemName);
            if (null != itemObject)
            {
                itemObject.SetActive(false);
            }
        }
        // Flags the UIGrid to lay its children out again, so the visible cards are rearranged.
        mGrid.repositionNow = true;
    }

    /// <summary>
    /// CurAttrData is read directly here, so the player entry must carry attribute data; the icon
    /// loads only when a role config is found.
    /// </summary>
    private void SetPlayerInfo(ArmyHeroSimple roleHero)
    {
        playerBlood.value = (float) roleHero.CurAttrData.CurLife / (float) roleHero.CurAttrData.MaxLife;
        playerEnergy.value = (float) roleHero.CurAttrData.CurEnergy / (float) roleHero.CurAttrData.MaxEnergy;
        playerLevel.text = roleHero.Level.ToString();
        var roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(roleHero.TemplateId);
        if (roleCfg != null)
        {
            GameUtil.LoadHeadIcon(playerIcon.gameObject, roleCfg.battleIcon);
        }

        int cret = roleHero.StarLevel;
        PartStar.UpdateStarShow(playerStarTable, cret, cret, EStarSizeType.STAR_MIDDLE);
        playerQuality.spriteName = SpriteUtil.GetHeroQuality(roleHero.QualityId);
        if (roleHero.CurAttrData.CurLife <= 0)
        {
            deadObject.SetActive(true);
        }
        else
        {
            deadObject.SetActive(false);
        }
    }

    /// <summary>
    /// ModelId must name an item whose config is a MagicCfg; the type sprite is Gongji_0 followed
    /// by attackType, e.g. attackType 2 gives Gongji_02.
    /// </summary>
    private void SetMagicInfo(ArmyMagic magic)
    {
        var magicCfg = ItemCfgHelper.instance.GetConfig(magic.ModelId) as MagicCfg;
        GameUtil.LoadHeadIcon(mMagic, magicCfg.icon);
        mMagicType.spriteName = "Gongji_0" + magicCfg.attackType;
    }
}
