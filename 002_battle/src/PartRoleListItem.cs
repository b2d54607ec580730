/*
 * Shows one entry of the hero roster. Init caches child widgets and creates a PartRoleHeadIcon
 * under Head once. SetData resolves the role config from a model id, and setRole picks the owned
 * layout (SetHas: name, level, stars, rating, equipment slots) or the unowned layout (SetNone:
 * soul-stone progress toward summoning). The four Bln flags are set from outside and only combined
 * when SetHotActive runs. Clicks report TemplateId, which is the owned role's template id or else
 * the config's role id.
 */
using NSGameData;
using System.Collections.Generic;
using UnityEngine;

public class PartRoleListItem : MonoBehaviour
{
    /// <summary>
    /// Receives TemplateId, not uuid, so handlers get a template id even for owned heroes.
    /// </summary>
    public delegate void OnItemClick(string  roleId);

    /// <summary>
    /// Empty after Init and set by setRole; it is what OnClickHandler receives.
    /// </summary>
    public string TemplateId { get; private set; }
    public string uuid { get; private set; }

    // UI部分
    UIButton m_Item;
    GameObject m_ObjPlayer;
    UILabel m_Name;
    UILabel m_Level;
    PartRoleHeadIcon m_Head;
    UIGrid m_Stars;
    UIGrid m_Equips;

    //是否可进阶
    private bool blnRoleAdvance = false;
    //是否可升星
    private bool blnUpgradeStar = false;
    //是否可召唤
    private bool blnRoleSummon = false;
    //是否可整理装备
    private bool blnFixEquip = false;

    //上阵的角色轻碎片 
    UISlider m_SoulBar;
    UILabel m_SoulNum;
    /// <summary>
    /// Shown only in the None layout; its click opens the gain view for the current config's soul
    /// stone.
    /// </summary>
    GameObject getStoneBtn;

    // 数据
    public tagRoleData role;
    /// <summary>
    /// Set by SetData; SetNone, SetHas and the stone button all read it, so they reflect the latest
    /// model id that had a config.
    /// </summary>
    public CONFIG_role.RoleCfg cfg;
    public OnItemClick OnClickHandler = null;

    public  int modelId;
    public bool bPlayer;

    /// <summary>
    /// Last layout passed to setRole; writing Type re-runs the whole setRole with the stored
    /// modelId and cfg.
    /// </summary>
    private RoleHasType type;

    // 英雄评级
    UITexture texHeroRating;
    /// <summary>
    /// 攻击类型
    /// </summary>
    private UISprite m_AttackType;
    private UISprite m_RedPoint;

    public bool BlnRoleAdvance
    {
        get
        {
            return blnRoleAdvance;
        }

        set
        {
            blnRoleAdvance = value;

        }
    }

    public bool BlnUpgradeStar
    {
        get
        {
            return blnUpgradeStar;
        }

        set
        {
            blnUpgradeStar = value;

        }
    }

    public bool BlnRoleSummon
    {
        get
        {
            return blnRoleSummon;
        }

        set
        {
            blnRoleSummon = value;
        }
    }

    public bool BlnFixEquip
    {
        get
        {
            return blnFixEquip;
        }

        set
        {
            blnFixEquip = value;
        }
    }

    public static string GetIconPrefab()
    {
        return "Assets/UIPrefab/MainCity/RoleInfo/Role/List/UI_RoleListItem.prefab";
    }

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Guarded by m_Item so the Awake, SetData and setRole calls only set up once. The head icon is
    /// instantiated from the UI pool prefab under Head. The soul bar starts at 0, the hot marker is
    /// hidden and TemplateId is empty.
    /// </summary>
    void Init()
    {
        if (m_Item != null)
            return;

        m_Item = transform.GetComponent<UIButton>();
        m_ObjPlayer = transform.Find("ZhuJue").gameObject;
        m_Name = transform.Find("Name").GetComponent<UILabel>();
        m_Level = transform.Find("LevelVal").GetComponent<UILabel>();

        GameObject headContainer = transform.Find("Head").gameObject;
        m_Head = GameFramework.UIUtility.AddChildToTarget(headContainer, GameFramework.UIPoolManager.Instance.GetUIPrefab(PartRoleHeadIcon.GetIconPrefab(), ViewID.RoleList)).AddComponent<PartRoleHeadIcon>();

        m_Stars = transform.Find("Stars").GetComponent<UIGrid>();
        m_Equips = transform.Find("EquipItemList").gameObject.GetComponent<UIGrid>();

        m_SoulBar = transform.Find("Progress Bar").GetComponent<UISlider>();
        m_SoulBar.value = 0;
        m_SoulNum = transform.Find("Progress Bar/Name").GetComponent<UILabel>();
        getStoneBtn = transform.Find("AddStoneBtn").gameObject;

        m_Item.SetClickEvent(() =>
        {
            if (OnClickHandler != null)
            {
                OnClickHandler(this.TemplateId);
            }
        });

        // Reads cfg at click time, so the button follows whichever model id was set last.
        getStoneBtn.SetOnClick(go =>
        {
            ItemGainLogic.Show(cfg.soulStoneId, 0);
        });
        HotActive = false;
        this.TemplateId = string.Empty;

        texHeroRating = transform.Find("HeroRating").GetComponent<UITexture>();

        m_AttackType = transform.Find("attackType").GetComponent<UISprite>();

    }

    /// <summary>
    /// Returns without change when no BoxCollider is found.
    /// </summary>
    public void SetBoxColiderSize(Vector3 size)
    {
        BoxCollider boxCollider = this.gameObject.FindThenScript<BoxCollider>(string.Empty);
        if (boxCollider == null)
            return;

        boxCollider.size = size;

    }

    /// <summary>
    /// 根据模型ID设置显示数据
    /// </summary>
    public void SetData(int modelid, RoleHasType type)
    {
        // Runs setup here so SetData works even on an object whose Awake has not run yet.
        Init();
        this.modelId = modelid;
        //主角
        if (modelid == NSGameData.GameData.MainRole.ModelID)
        {
            // The main role's config is looked up by model id at star level 1; every other model
            // goes through the model-id lookup.
            cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelIdAndStar(modelid,1);
        }
        else
        {
            cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(modelid.ToString());
        }

        // With no config, setRole never runs, so type, TemplateId and the whole display keep their
        // previous values.
        if (cfg == null)
        {
            return;
        }
        setRole(type);
    }

    /// <summary>
    /// A null role from the model-id lookup means the hero is not owned; TemplateId and uuid then
    /// fall back to the config role id and an empty string. The object is renamed "roleitem_player"
    /// for the player, otherwise "roleitem_" plus the model id, for example roleitem_1005.
    /// </summary>
    void setRole(RoleHasType type)
    {
        this.type = type;
        this.role = NSGameData.GameData.Instance.GetRoleDataByModelId(modelId);
        this.TemplateId = role != null ? role.TemplateId : cfg.roleId;
        this.uuid = role != null ? role.UUID : string.Empty;
        this.transform.name = role is tagPlayerData ? "roleitem_player" : "roleitem_" + modelId;

        Init();

        m_Equips.gameObject.SetActive(type == RoleHasType.Has);

        m_SoulBar.gameObject.SetActive(type != RoleHasType.Has);
        // The soul bar background is 160 wide in the None layout, where the add-stone button also
        // shows, and 185 otherwise.
        m_SoulBar.transform.Find("Background").GetComponent<UISprite>().width = (type == RoleHasType.None) ? 160 : 185;
        getStoneBtn.SetActive(type == RoleHasType.None);

        bPlayer = role is tagPlayerData;

        m_ObjPlayer.SetActive(bPlayer);

        // Without role data the head icon is filled from the template id alone.
        if (role == null)
        {
            m_Head.SetData(this.TemplateId, EStarSizeType.STAR_MIDDLE);
        }
        else
        {
            m_Head.SetData(role);
        }
        // The head's own stars are hidden and its collider disabled, so the head icon itself takes
        // no clicks.
        m_Head.StarActive = false;
        m_Head.Enable = false;

        // Summon shares the None layout.
        switch (type)
        {
            case RoleHasType.Has:
                SetHas();
                break;
            case RoleHasType.None:
            case RoleHasType.Summon:
                SetNone();
                break;

        }
    }

    public RoleHasType Type
    {
        get
        {
            return this.type;
        }

        set
        {
            setRole(value);
        }
    }
    /// <summary>
    /// Progress is owned stones over summonNumber: 15 of 30 gives 0.5, shows "15/30" and grays the
    /// head. A value of exactly 1 shows text entry 771 instead and restores the head's color.
    /// </summary>
    void SetNone()
    {
        m_Name.text = cfg.name;
        m_Level.text = string.Empty;

        int num = NSGameData.GameData.Instance.GetItemCountByModelId(cfg.soulStoneId);
        m_SoulBar.value = (float)num / cfg.summonNumber;
        m_SoulNum.text = m_SoulBar.value == 1 ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("771").Text : num + "/" + cfg.summonNumber;

        if (m_SoulBar.value != 1)
        {
            m_Head.isGray = true;
        }
        else
        {
            m_Head.isGray = false;
        }

        // The star grid gets 7 as its first count and the config star level as its second.
        PartStar.UpdateStarShow(m_Stars, 7, cfg.starLevel, EStarSizeType.STAR_LARGE);

        HeroRatingData ratingData = HeroRatingLogic.GetHeroRatingData(cfg.modelId, cfg.starLevel);
        texHeroRating.gameObject.SetActive(ratingData.IsShow);
        if (ratingData.IsShow)
        {
            texHeroRating.mainTexture = ratingData.ratingTex;
        }

        m_AttackType.spriteName = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetAttackTypeStr(cfg.attackType);
    }

    /// <summary>
    /// Reads role throughout, so it needs setRole to have found role data for this model id.
    /// </summary>
    void SetHas()
    {
        // or show 装备信息
        m_Head.isGray = false;

        m_Name.text = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetNameAddQuality(role.Name, role.QualityId);
        m_Level.text = "Lv " + role.Level.ToString();

        PartStar.UpdateStarShow(m_Stars, 7, role.Star, EStarSizeType.STAR_LARGE);

        HeroRatingData ratingData = HeroRatingLogic.GetHeroRatingData(role.ModelID, role.StarLevel);

        texHeroRating.gameObject.SetActive(ratingData.IsShow);
        if (ratingData.IsShow)
        {
            texHeroRating.mainTexture = ratingData.ratingTex;
        }
        // Each slot is the child of m_Equips at equipIndex. It is first reset to the quality-0
        // frame with its marker hidden, and its icon is visible only in the On state. The state
        // switch then picks the marker sprite.
        List<EquipIconData> list = RoleMgr.GetEquipIconDataList(TemplateId);
        var e = list.GetEnumerator();
        while (e.MoveNext())
        {
            EquipIconData equipIconData = e.Current;
            Transform tr =  m_Equips.GetChild(equipIconData.equipIndex);
            GameObject equipIcon = tr.Find("equipIcon").gameObject;
            UISprite equipbg = tr.Find("GeZi").GetComponent<UISprite>();
            UISprite hotPoint = tr.Find("CanAdd").GetComponent<UISprite>();

            equipbg.spriteName = SpriteUtil.GetGoodsQuality(0);
            equipIcon.SetActive(equipIconData.state == EquipItemState.On);
            hotPoint.gameObject.SetActive(false);

            switch (equipIconData.state)
            {
                case EquipItemState.On:
                    BaseItemCfg itemCfg = ItemCfgHelper.instance.GetConfig(equipIconData.id);
                    if (cfg != null)
                    {
                        GameUtil.LoadHeadIcon(equipIcon, itemCfg.icon);
                        equipbg.spriteName = SpriteUtil.GetGoodsQuality(itemCfg.quality);
                    }
                    break;
                case EquipItemState.Green_CanWear:
                    hotPoint.gameObject.SetActive(true);
                    hotPoint.spriteName = "btn_JiaHao_02";
                    break;
                case EquipItemState.Green_CanCompose:
                    hotPoint.spriteName = "btn_JiaHao_02";
                    hotPoint.gameObject.SetActive(true);
                    break;
                case EquipItemState.Gray_CanWear:
                    hotPoint.gameObject.SetActive(true);
                    hotPoint.spriteName = "btn_JiaHao";
                    break;
                case EquipItemState.MateAvailable:
                    hotPoint.gameObject.SetActive(true);
                    hotPoint.spriteName = "btn_JiaHao_04";
                    break;
                default:
                    hotPoint.gameObject.SetActive(false);
                    break;
            }
        }

        //猎手阵位显示
        m_AttackType.spriteName = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetAttackTypeStr(cfg.attackType);
    }

    /// <summary>
    /// Needs a UISprite on the root object.
    /// </summary>
    public void SetAlpha(float alpha)
    {
        this.gameObject.GetComponent<UISprite>().alpha = alpha;
    }

    /// <summary>
    /// Sets the marker directly and ignores the four flags; SetHotActive derives it from them
    /// instead.
    /// </summary>
    public bool HotActive
    {
        set
        {
            transform.Find("TiShi").gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// The marker shows when any of advance, star upgrade, summon or equip-fix is flagged; for
    /// example, only BlnFixEquip true still shows it.
    /// </summary>
    public void SetHotActive()
    {
        bool bln = blnRoleAdvance || blnUpgradeStar || blnRoleSummon || blnFixEquip;

        transform.Find("TiShi").gameObject.SetActive(bln);
    }

    public bool Active
    {
        set
        {
            this.gameObject.SetActive(value);
        }
    }
}
