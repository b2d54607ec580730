/*
 * Shows a tower-challenge popup for one opponent and one tower floor. The static Show packs the
 * opponent and floor id into view data, which InitData unpacks after OnBindViewElements has looked
 * up every widget. Assigning playerInfo then refreshes the player header, role card, magic weapon,
 * hero list and fight button in turn. The fight button checks the floor state through TowerMgr and
 * then hands the copy config, the enemy army and the zero-based floor id to TowerBattleLogic.
 */
using UnityEngine;
using System.Collections.Generic;


using GameFramework;

public class UITowerFightPanel : UIBaseView
{
    private GameObject obj;
    
    private GameObject closeBtn;
    //player

    private UITexture playerHeadBg;

    private UISprite playerQualityBg;

    private UILabel playerName;
    private UILabel playerLevel;

    private UILabel guildName;

    //role
    private UITexture roleHeadBg;

    private UILabel roleLevel;
    private UISlider roleLifeBg;
    private UISlider roleEnegyBg;

    //war weapon
    private GameObject magicWeapGo;

    private UISprite magicAttrack;

    private UILabel magicLevel;

    private UIGrid grid;

    private UIGrid heroGrid;

    private UIButton fightBtn;

    /// <summary>
    /// Pooled hero cards, reused by index across refreshes and never destroyed here; entries beyond
    /// the current hero count are only hidden.
    /// </summary>
    private List<UITowerHeroItem> towerHeroItemList = new List<UITowerHeroItem>();

    private UILabel fightNumLabel;

    /// <summary>
    /// Starts true, and refreshes only ever clear it: a living role or any living hero sets it to
    /// false.
    /// </summary>
    private bool isAlldead = true;
    /// <summary>
    /// Floor count shown as the denominator of the floor label.
    /// </summary>
    private int totalTower = 15;

    /// <summary>
    /// The array order is fixed: index 0 is the ArmyInfo and index 1 the boxed int floor id, which
    /// is how InitData reads them back.
    /// </summary>
    public static UITowerFightPanel Show( ArmyInfo player, int towerId)
    {
        ViewData viewData = new ViewData();
        viewData.data = new object[2] { player, towerId };
        return UIManager.Instance.ShowView<UITowerFightPanel>(ViewID.UITowerFightPanel, viewData);
    }
    private GameObject roleDead;
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        fightNumLabel = transform.Find("offset/currTowerLabel").GetComponent<UILabel>();

        closeBtn = transform.Find("offset/BtnClose").gameObject;

        //player
        playerHeadBg = transform.Find("offset/player/playerHead").GetComponent<UITexture>();
        playerName = transform.Find("offset/player/enemyplayerName").GetComponent<UILabel>();
        playerLevel = transform.Find("offset/player/levelLabel").GetComponent<UILabel>();
        guildName = transform.Find("offset/player/guildName").GetComponent<UILabel>();
        playerQualityBg = transform.Find("offset/roleInfo/roleWind/qualityBg").GetComponent<UISprite>();

        //role
        roleHeadBg = transform.Find("offset/roleInfo/roleWind/roleHeadBg").GetComponent<UITexture>();
        roleLevel = transform.Find("offset/roleInfo/roleWind/levelLabel").GetComponent<UILabel>();
        roleLifeBg = transform.Find("offset/roleInfo/roleWind/lifeProgress").GetComponent<UISlider>();
        roleEnegyBg = transform.Find("offset/roleInfo/roleWind/energyProgress").GetComponent<UISlider>();
        roleDead = transform.Find("offset/roleInfo/roleWind/ZhengWang").gameObject;

        //war Weapon
        magicWeapGo = transform.Find("offset/roleInfo/magicWind/weapon/weapon").gameObject;
        magicAttrack = transform.Find("offset/roleInfo/magicWind/Pan/circleBg").GetComponent<UISprite>();
        magicLevel = transform.Find("offset/roleInfo/magicWind/weapon/level").GetComponent<UILabel>();

        //hero
        heroGrid = transform.Find("offset/Grid").GetComponent<UIGrid>();

        fightBtn = transform.Find("offset/ZhanDou").GetComponent<UIButton>();

        // The combined fighting power label sits under the player's level label, not beside the
        // other player widgets.
        fightingLabel = GameObjectExtension.FindThenScript<UILabel>(gameObject, "offset/player/levelLabel/Background/Label");

        UIEventListener.Get(closeBtn).onClick = closeHandle;
        EventDelegate.Add(fightBtn.onClick, fightHandle);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);

        object[] objs = viewData.data as object[];
        ArmyInfo playerData = objs[0] as ArmyInfo;

        // The unboxing cast throws if index 1 does not hold an int.
        int towerId = (int)objs[1];

        // The floor id is set before playerInfo because the playerInfo setter ends with
        // reFreshTowerView, which reads cuTowerId; setting it also writes fightNumLabel, so
        // widgets must already be bound.
        cuTowerId = towerId;

        playerInfo = playerData;
    }

    private int m_currTowerId = 0;
    /// <summary>
    /// Holds a zero-based floor id but displays it one-based, e.g. value 4 with 15 floors shows
    /// "5/15".
    /// </summary>
    private int cuTowerId
    {
        get { return m_currTowerId; }
        set
        {
            m_currTowerId = value;
            fightNumLabel.text = (value + 1) + "/" + totalTower;
        }
    }

    private void fightHandle()
    {
        // A floor already beaten only shows a tip from the text config and starts no battle.
        bool beatPlayer = TowerMgr.instance.isBeatByTowerId(m_currTowerId);
        if (beatPlayer)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("992").Text);
            return;
        }
        ArmyInfo enemyData = TowerMgr.instance.getEnemyData(m_currTowerId);
        // Tower config keys are one-based strings, so floor 0 looks up key "1".
        var towerId = (m_currTowerId + 1).ToString();
        CONFIG_tower.TowerMap tmap = CONFIG_tower.TowerMap.GetByKey(towerId);
        var copyCfg = CopyCfgHelper.Instance.GetCopyCfg(tmap.copyId);
        TowerBattleLogic.ShowView(copyCfg, enemyData, m_currTowerId);
    }

    private ArmyInfo m_playerData = null;
    public ArmyInfo playerInfo
    {
        get
        {
            return m_playerData;
        }
        set
        {
            // A null value keeps the earlier data and only writes a fixed text into the guild
            // label; nothing else refreshes.
            if (value != null)
            {
                m_playerData = value;
                reFreshPlayerView();
                reFreshRoleView();
                reFreshHerosView();
                reFreshTowerView();
            }
            else
            {
                guildName.text = "无数据@@@@@@@@@@";
            }
        }
    }
    /// <summary>
    /// Greys and disables the fight button for a floor that is not open. Re-enabling happens only
    /// when the button is currently disabled, so an open floor does not re-run the grey toggle each
    /// refresh.
    /// </summary>
    private void reFreshTowerView()
    {
        if (!TowerMgr.instance.isOpenByTowerId(cuTowerId))
        {
            GameUtil.GraySprite(fightBtn.transform.Find("Background").gameObject, true);
            fightBtn.enabled = false;
        }
        else
        {
            if (!fightBtn.enabled)
            {
                GameUtil.GraySprite(fightBtn.transform.Find("Background").gameObject, false);
                fightBtn.enabled = true;
            }
        }
    }

    private void reFreshPlayerView()
    {
        playerName.text = m_playerData.PlayerName;
        playerLevel.text = m_playerData.Player.RoleBaseInfo.Level.ToString();
        var playerHeadCfg = HeadCfgHelper.GetHeadCfgByImageId(m_playerData.PlayerHeadImage);
        Texture2D tex;

        // With no head config the previous texture stays on the widget.
        if (playerHeadCfg != null)
        {
            tex = AssetManager.Instance.LoadRes(playerHeadCfg.spriteName + ".png", typeof(Texture2D), false) as Texture2D;
            playerHeadBg.mainTexture = tex;
        }

        guildName.text = playerInfo.GuildName;

        // Bars are current over maximum, e.g. CurLife 300 of Life 1200 gives 0.25.
        roleLifeBg.value = (float)m_playerData.Player.CurAttrData.CurLife / (float)m_playerData.Player.AttrData.Life;
        roleEnegyBg.value = (float)m_playerData.Player.CurAttrData.CurEnergy / (float)m_playerData.Player.AttrData.Energy;
        // The dead marker follows the life ratio alone; energy plays no part.
        if (roleLifeBg.value <= 0)
        {
            roleDead.gameObject.SetActive(true);
        }
        else
        {
            roleDead.gameObject.SetActive(false);
            isAlldead = false;
        }
        // Total power is the player's own Fighting plus each non-null hero's, e.g. 5000 + 1200 +
        // 800 shows "7000".
        int totalFighting = m_playerData.Player.Fighting;
        List<ArmyHero> herosList = m_playerData.HeroList;
        for (int i = 0, len = herosList.Count; i < len; i++)
        {
            ArmyHero hero = herosList[i];
            if (hero == null)
            {
                continue;
            }
            totalFighting += hero.Fighting;
        }
        fightingLabel.text = totalFighting.ToString();
    }
    /// <summary>
    /// Changes the button's active state only when it differs from the request.
    /// </summary>
    private void isShowFightBtn(bool isShow)
    {
        if (fightBtn.gameObject.activeSelf != isShow)
            fightBtn.gameObject.SetActive(isShow);
    }

    private void initPlayerMagic()
    {
        // A null magic weapon hides the weapon icon and level label; otherwise the icon, level and
        // attack-type sprite are filled first.
        ArmyMagic ArmyMagicData = m_playerData.ArmyMagic;
        bool isHad = (ArmyMagicData != null);
        if (isHad)
        {
            var magicCfg = ItemCfgHelper.instance.GetConfig(ArmyMagicData.ModelId) as MagicCfg;
            GameUtil.LoadHeadIcon(magicWeapGo, magicCfg.icon);
            magicLevel.text = ArmyMagicData.Level.ToString();
            // The sprite name is the prefix plus the attack type, e.g. attackType 2 gives
            // "Gongji_02".
            magicAttrack.spriteName = "Gongji_0" + magicCfg.attackType;
        }
        magicWeapGo.SetActive(isHad);
        magicLevel.gameObject.SetActive(isHad);
    }
    private void reFreshRoleView()
    {
        // The role icon loads only if a role config exists for the template id; quality, level and
        // the magic weapon are set in any case.
        var rCfg = RoleCfgHelper.instance.GetCfg(m_playerData.Player.RoleBaseInfo.TemplateId);
        if (rCfg != null)
        {
            GameUtil.LoadHeadIcon(roleHeadBg.gameObject, rCfg.battleIcon);
        }
        playerQualityBg.spriteName = SpriteUtil.GetHeroQuality(m_playerData.Player.RoleBaseInfo.QualityId);
        roleLevel.text = m_playerData.Player.RoleBaseInfo.Level.ToString();

        initPlayerMagic();
    }
    //英雄队伍
    private void reFreshHerosView()
    {
        List<ArmyHero> heroList = playerInfo.HeroList;
        for (int i = 0; i < towerHeroItemList.Count; i++)
        {
            towerHeroItemList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < heroList.Count; i++)
        {
            UITowerHeroItem towerItem;
            if (towerHeroItemList.Count <= i)
            {
                GameObject itemoObj = GameFramework.UIUtility.AddChildToTarget(heroGrid.gameObject, UIPoolManager.Instance.GetUIPrefab(UITowerHeroItem.GetPrefabPath(), ViewID.UITowerView));
                itemoObj.SetActive(true);
                itemoObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                towerItem = itemoObj.GetComponent<UITowerHeroItem>();
                if (towerItem == null)
                {
                    towerItem = itemoObj.AddComponent<UITowerHeroItem>();
                }
                towerItem.hero = heroList[i];
                towerHeroItemList.Add(towerItem);
            }
            else
            {
                towerItem = towerHeroItemList[i];
                towerItem.gameObject.SetActive(true);
                towerItem.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                towerItem.hero = heroList[i];
            }
            // Each hero card reports death through its own isDead, which it derives from its life
            // bar when its hero is assigned.
            if(!towerItem.isDead)
            {
                isAlldead = false; 
            }
        }
        heroGrid.Reposition();
    }
    private UILabel fightingLabel;

    private void closeHandle(GameObject obj)
    {
        uiManager.CloseView(ID);
    }
}
