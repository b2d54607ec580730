/*
 * Drives a pooled hero head-icon widget. Awake caches its child widgets by path once, and the many
 * SetData overloads fill them from role config, player, arena, army or defender data. Most
 * overloads funnel into SetData(string roleId, starSize, viewID), which hides the question mark,
 * resets visibility through Init, and loads the icon, quality frame, stars, attack type and grade
 * from the role config; callers then layer their own quality, level and id on top. A click reports
 * the id stored by the last setter through m_IconOnClick. Upgrade effects are cloned per call and
 * tracked in a list so they can be destroyed together.
 */
using GameFramework;
using System.Collections.Generic;
using UnityEngine;

public class PartRoleHeadIcon : RecycleComponent
{
    /// <summary>
    /// Shared by GetIconPrefab and CreateHeadIcon, so the pool and any caller that instantiates the
    /// prefab directly resolve the same asset.
    /// </summary>
    public const string PATH = "Assets/UIPrefab/MainCity/RoleInfo/Role/List/Part_RoleHeadIcon.prefab";

    // 头像
    GameObject m_Icon;
    // 品质边框
    UISprite m_Quality;
    // 职业图标
    UISprite m_CareerIcon;
    // 星星
    UIGrid m_Stars;
    // 等级
    UILabel m_Level;
    //英雄的id
    string m_sRoleUUId;

    //英雄unique
    string m_RoleTemplateId;

    // 升级动画
    GameObject m_Effect;

    /// <summary>
    /// Toggled only through Selected; Init hides it, so every SetData that calls Init clears a
    /// previous selection.
    /// </summary>
    GameObject m_SelectMark;

    // 血条
    GameObject m_XueTiao;
    // 死亡状态
    GameObject m_Death;
    // 红点状态
    GameObject m_RedPoint;


    /// <summary>
    /// 点击事件
    /// </summary>
    public System.Action<string> m_IconOnClick;
    static GameObject m_Prefab;
    /// <summary>
    /// 英雄升级后的动效
    /// </summary>
    private GameObject heroUpgradeEffect;
    /// <summary>
    /// Lives under the attackType child next to the grade texture; it can be missing from the
    /// prefab, which is why every use is null-checked.
    /// </summary>
    private UISprite m_AttackType;
    private UITexture m_HeroGrade;
    /// <summary>
    /// These two labels are not found in Awake; the ArmyHeroSimple SetData and ShowHeroName look
    /// them up on each call before use.
    /// </summary>
    private UILabel fightResultLabel;
    private UILabel playerNameLabel;
    /// <summary>
    /// Parent of both the attack-type sprite and the grade texture, so SetShowAttackType shows or
    /// hides both at once.
    /// </summary>
    private GameObject atkAndGradeObj;

    /// <summary>
    /// Holds clones made by PlayHeroUpgradeEffectMulti; entries may already be destroyed by their
    /// one-second timer, so DestroyAllHeroUpgrdeEffect null-checks each one.
    /// </summary>
    private List<GameObject> m_UpgradeEffect = new List<GameObject>();

    public static string GetIconPrefab()
    {
        return PATH;
    }

    /// <summary>
    /// Takes an instance from the common pool under parent and adds the component only if the
    /// pooled object lacks it. Init runs even when Awake already ran, because a reused instance may
    /// still carry level, career or selection visibility from its last use.
    /// </summary>
    public static PartRoleHeadIcon CreateHeadIcon(GameObject parent)
    {
        GameObject go = Pools.CreateFromCommonPool(PartRoleHeadIcon.PATH,parent,true);
        PartRoleHeadIcon cmp = go.GetComponent<PartRoleHeadIcon>();
        if(cmp == null)
        {
            cmp = go.AddComponent<PartRoleHeadIcon>();
        }
        cmp.Init();
        return cmp;
    }

    /// <summary>
    /// Returns the object to the common pool instead of destroying it; pair each CreateHeadIcon
    /// with this call.
    /// </summary>
    public static void Destory(GameObject headIcon)
    {
        Pools.DeleteFromCommonPool(headIcon);
    }

    /// <summary>
    /// Later methods assume these lookups succeeded; only the career icon, level, attack type and
    /// grade are null-checked elsewhere. The click listener sits on the root object, and the
    /// closing Init leaves a fresh instance with level hidden, career shown and not selected.
    /// </summary>
    void Awake()
    {
        GameObject go = this.gameObject;

        m_Icon = go.FindCom("Icon");
        m_Quality = go.FindThenScript<UISprite>("Quality");
        m_CareerIcon = go.FindThenScript<UISprite>("CareerIcon");
        m_Stars = go.FindThenScript<UIGrid>("Stars");
        m_Level = go.FindThenScript<UILabel>("Level");
        m_Effect = go.FindCom("fx_Hero_ExpItem_LevelUp");
        m_SelectMark = go.FindCom("Isselect");
        m_RedPoint = go.FindCom("HotPoint");
        go.GetEvtListener().onClick = OnSelected;

        m_XueTiao = go.FindCom("XueTiao");
        m_Death = go.FindCom("deth");

        heroUpgradeEffect = this.gameObject.FindCom("fx_shengji");
        atkAndGradeObj = this.gameObject.FindCom("attackType");
        m_AttackType = go.FindThenScript<UISprite>("attackType/type");
        m_HeroGrade = go.FindThenScript<UITexture>("attackType/grade");
        Init();
    }

    public string RoleId
    {
        get { return m_sRoleUUId; }
    }

    public string RoleTemplateId
    {
        get { return m_RoleTemplateId; }
    }

    /// <summary>
    /// Baseline visibility only. Because the core SetData calls this, any caller that wants the
    /// level visible must turn it on after SetData returns, as the level-taking overloads do.
    /// </summary>
    public void Init()
    {
        LevelActive = false;
        CareerActive = true;
        Selected = false;
    }

    /// <summary>
    /// Sends whatever id the last setter stored, which is a template id, a UUID or an arena user id
    /// depending on the overload; with no handler the click is ignored.
    /// </summary>
    void OnSelected(GameObject go)
    {
        if (m_IconOnClick != null)
        {
            m_IconOnClick(m_sRoleUUId);
        }
    }

    public void SetRedPointState(bool isShow)
    {
        m_RedPoint.SetActive(isShow);
    }

    /// <summary>
    /// Same as the role-id SetData with middle stars, but the success result is dropped.
    /// </summary>
    public void SetItemOrHeroId(string id, ViewID viewID = ViewID.Invaild)
    {
        SetData(id, EStarSizeType.STAR_MIDDLE, viewID);
    }

    public bool SetData(string roleId, ViewID viewID)
    {
        return SetData(roleId, EStarSizeType.STAR_MIDDLE, viewID);
    }

    /// <summary>
    /// Hides the question mark and stores roleId before the config check, so on failure it logs,
    /// returns false and leaves the old visuals while a click already reports the new id. On
    /// success the level is hidden again by Init.
    /// </summary>
    public bool SetData(string roleId, EStarSizeType starSize = EStarSizeType.STAR_MIDDLE, ViewID viewID = ViewID.Invaild)
    {
        HideQueMark();
        m_sRoleUUId = roleId;
        var cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(roleId); ;
        if (cfg == null)
        {
            Debug.LogError(string.Format("RoleCfg error , m_sRoleId = {0}", m_sRoleUUId));
            return false;
        }

        Init();
        GameUtil.LoadAtlasOrIcon(m_Icon, cfg.battleIcon, cfg.atlas, viewID);
        m_Icon.FastVisible(true);

        if (m_CareerIcon != null)
        {
            m_CareerIcon.gameObject.FastVisible(true);
            m_CareerIcon.spriteName = SpriteUtil.GetCareerIcon(cfg.qualityId);
        }

        m_Quality.spriteName = SpriteUtil.GetHeroQuality(cfg.qualityId);
        m_Quality.gameObject.FastVisible(true);

        // The config star level is passed as both star counts, so the stars shown come from the
        // template, not from an individual hero.
        PartStar.UpdateStarShow(m_Stars, cfg.starLevel, cfg.starLevel, starSize);

        if (m_AttackType != null)
        {
            m_AttackType.spriteName = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetAttackTypeStr(cfg.attackType);
        }
        SetHeroGradeTex(cfg.HeroRating);
        return true;
    }

    /// <summary>
    /// Maps rating 1 to 7 onto D, C, B, A, S, SS and SSS under SmallTex/HeroGrade; for example,
    /// rating 4 loads SmallTex/HeroGrade/A. Nothing is loaded when the grade texture widget is
    /// absent.
    /// </summary>
    private void SetHeroGradeTex(int heroRating)
    {
        string texPath = "SmallTex/HeroGrade/{0}";
        switch (heroRating)
        {
            case 1:
                texPath = string.Format(texPath, "D");
                break;
            case 2:
                texPath = string.Format(texPath, "C");
                break;
            case 3:
                texPath = string.Format(texPath, "B");
                break;
            case 4:
                texPath = string.Format(texPath, "A");
                break;
            case 5:
                texPath = string.Format(texPath, "S");
                break;
            case 6:
                texPath = string.Format(texPath, "SS");
                break;
            case 7:
                texPath = string.Format(texPath, "SSS");
                break;
        }
        if (m_HeroGrade != null)
        {
            m_HeroGrade.LoadTexture(texPath);
        }
    }

    /// <summary>
    /// Stores the arena user id, so a click on this icon reports a user id, not a role id. If no
    /// head config matches headImage, the icon texture is left as it was. The level is shown here
    /// explicitly because Init hid it, and the frame comes from headFrame rather than quality.
    /// </summary>
    public void SetData(PeakArenaService.ArenaInfo info, ViewID viewID = ViewID.Invaild)
    {
        Init();

        m_sRoleUUId = info.userId;
        var cfg = HeadCfgHelper.GetHeadCfgByImageId(info.headImage);

        if (cfg != null)
        {
            Texture2D texture = UIPoolManager.Instance.GetTexture2D(cfg.spriteName + ".png", viewID);
            // Assumes the Icon child carries a UITexture; the texture is swapped directly instead
            // of going through LoadAtlasOrIcon.
            UITexture uiTexture = m_Icon.GetComponent<UITexture>();
            uiTexture.mainTexture = texture;
        }

        m_Level.text = info.level.ToString();
        m_Level.gameObject.FastVisible(true);

        if (m_CareerIcon != null)
        {
            m_CareerIcon.spriteName = SpriteUtil.GetCareerIcon(info.qualityId);
        }

        SpriteUtil.SetHeadFrameImage(m_Quality, info.headFrame);

        PartStar.UpdateStarShow(m_Stars, info.starLevel, info.starLevel, EStarSizeType.STAR_MIDDLE);
    }

    public void SetLevelText(string lvlTxt)
    {
        m_Level.text = lvlTxt;
    }

    public void HideStars()
    {
        m_Stars.gameObject.FastVisible(false);
    }

    void repositionNow()
    {
        m_Stars.repositionNow = true;
    }

    /// <summary>
    /// Resolves the role config by model id and reuses the role-id path with its roleId; the
    /// success result is dropped.
    /// </summary>
    public void SetDataByModerId(string moderId, ViewID viewID) 
    {
        var cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetByModelId(moderId);
        SetData(cfg.roleId, EStarSizeType.STAR_MIDDLE, viewID);
    }

    /// <summary>
    /// With null data only ShowUnKnowSprite() runs, and its default false argument leaves every
    /// child as it was.
    /// </summary>
    public void SetData(IHeroData data,bool isMainRole,  EStarSizeType starSize = EStarSizeType.STAR_SMALL, ViewID viewID = ViewID.Invaild)
    {
        if (data != null)
        {
            SetData(data.TemplateId, data.UUID, data.QualityId, data.Level, isMainRole, string.Empty, starSize, viewID);
            // Shows the star grid again in case HideStars or StarActive hid it on an earlier use.
            m_Stars.gameObject.FastVisible(true);
        }
        else
        {
            ShowUnKnowSprite();
        }
    }

    /// <summary>
    /// With true, every direct child is hidden, then background/QueMark and its parent are shown,
    /// so only the question mark remains. The core SetData hides the mark again on the next fill.
    /// </summary>
    public void ShowUnKnowSprite(bool showQuestionMark = false)
    {
        if (showQuestionMark)
        {
            foreach (Transform t in transform)
            {
                t.gameObject.FastVisible(false);
            }

            var queMark = transform.FindCom("background/QueMark");
            queMark.FastVisible(true);
            queMark.parent().FastVisible(true);

        }
    }

    void HideQueMark()
    {
        var queMark = transform.FindCom("background/QueMark");
        queMark.FastVisible(false);
    }

    /// <summary>
    /// The inner call stores templateId as the click id, so uuid is assigned last to replace it.
    /// The icon is loaded again from the head config of headImage after the template setup.
    /// </summary>
    public void SetData(string templateId, string uuid, string qualityId, int level, bool isMainRole, string headImage = "", EStarSizeType starSize = EStarSizeType.STAR_MIDDLE, ViewID viewID = ViewID.Invaild)
    {
        SetData(templateId, qualityId, level, isMainRole, starSize, viewID);
        GameUtil.LoadIconFromHeadCfg(m_Icon, headImage, viewID);
        m_sRoleUUId = uuid;
    }

    /// <summary>
    /// Passes player status as role is tagPlayerData. The inner chain stored the template id as the
    /// click id, so UUID and template id are written afterwards.
    /// </summary>
    public void SetData(tagRoleData role, ViewID viewID = ViewID.Invaild)
    {
        SetData(role.TemplateId,
                   role.QualityId,
                   role.Level,
                   role is tagPlayerData,
                   EStarSizeType.STAR_MIDDLE,
                   viewID);
        m_sRoleUUId = role.UUID;
        m_RoleTemplateId = role.TemplateId;
    }

    /// <summary>
    /// Only upcasts, so player and role data share one path.
    /// </summary>
    public void SetData(tagPlayerData player, ViewID viewID = ViewID.Invaild)
    {
        tagRoleData role = player as tagRoleData;
        SetData(role, viewID);
    }

    /// <summary>
    /// Copies the base info, attribute data and fighting value into an ArmyHeroSimple and reuses
    /// that overload.
    /// </summary>
    public void SetData(ArmyHero armyHero,ViewID viewID)
    {
        var sim=   new ArmyHeroSimple
        {
            Id = armyHero.RoleBaseInfo.Id,
            ModeId = armyHero.RoleBaseInfo.ModeId,
            Level = armyHero.RoleBaseInfo.Level,
            StarLevel = armyHero.RoleBaseInfo.StarLevel,
            QualityId = armyHero.RoleBaseInfo.QualityId,
            CurAttrData = armyHero.CurAttrData,
            Fighting = armyHero.Fighting
        };
        SetData(sim,viewID);
    }

    /// <summary>
    /// Forwards an empty name and result, so both extra labels end up hidden.
    /// </summary>
    public void SetData(ArmyHeroSimple armyHeroSimple, ViewID viewID)
    {
        SetData(armyHeroSimple, string.Empty, string.Empty, ViewID.Invaild);
    }
    /// <summary>
    /// An empty name or result hides its label; for example, name "A" with result "" shows only the
    /// name label. The player flag is always false here.
    /// </summary>
    public void SetData(ArmyHeroSimple armyHeroSimple,string name = "", string result="",ViewID viewID = ViewID.Invaild)
    {
        SetData(armyHeroSimple.TemplateId,
                   armyHeroSimple.QualityId,
                   armyHeroSimple.Level,
                   false,
                   EStarSizeType.STAR_MIDDLE,
                   viewID);
        m_sRoleUUId = armyHeroSimple.Id;
        m_RoleTemplateId = armyHeroSimple.TemplateId;

        playerNameLabel = this.gameObject.FindThenScript<UILabel>("Name");
        fightResultLabel = this.gameObject.FindThenScript<UILabel>("FightResult");

        playerNameLabel.gameObject.SetActive(!string.IsNullOrEmpty(name));
        playerNameLabel.text = name;
        fightResultLabel.gameObject.SetActive(!string.IsNullOrEmpty(result));
        fightResultLabel.text = result;
    }

    /// <summary>
    /// Uses the same rule: an empty or null name hides the label.
    /// </summary>
    public void ShowHeroName(string name)
    {
        playerNameLabel = this.gameObject.FindThenScript<UILabel>("Name");
        playerNameLabel.gameObject.SetActive(!string.IsNullOrEmpty(name));
        playerNameLabel.text = name;
    }

    /// <summary>
    /// Fills the icon from player data without role config and without Init, so selection and
    /// career visibility stay as they were. The level is prefixed with text config entry 202, the
    /// frame is replaced by the player's head frame, and the stars are hidden.
    /// </summary>
    public void ShowHeadImage(tagPlayerData role)
    {
        m_sRoleUUId = role.UUID;

        if (m_CareerIcon != null)
        {
            m_CareerIcon.spriteName = SpriteUtil.GetCareerIcon(role.QualityId);
        }

        m_Quality.spriteName = SpriteUtil.GetHeroQuality(role.QualityId);

        m_Level.gameObject.SetActive(true);
        m_Level.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("202").Text + role.Level.ToString();

        SpriteUtil.SetHeadImage(m_Icon, role.HeadImage);
        SpriteUtil.SetHeadFrameImage(m_Quality, role.HeadFrame);

        m_Stars.gameObject.SetActive(false);

    }

    /// <summary>
    /// If the role config is missing it returns before touching quality or level, so those keep
    /// their previous values. Otherwise the passed qualityId overrides the config quality, and the
    /// level is shown as the entry-202 text followed by the number, for example prefix plus "35".
    /// </summary>
    public void SetData(string roleId, string qualitId, int level, bool bplayer, EStarSizeType starSize = EStarSizeType.STAR_MIDDLE, ViewID viewID = ViewID.Invaild)
    {
        if (!SetData(roleId, starSize, viewID))
        {
            return;
        }

        if (m_CareerIcon != null)
        {
            m_CareerIcon.spriteName = SpriteUtil.GetCareerIcon(qualitId);
        }

        m_Quality.spriteName = SpriteUtil.GetHeroQuality(qualitId);

        m_Level.gameObject.SetActive(true);
        m_Level.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("202").Text + level.ToString();

        // For player roles the battle icon is loaded again from the same config after the quality
        // and level updates.
        var cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(roleId);

        if (bplayer)
        {
            GameUtil.LoadAtlasOrIcon(m_Icon, cfg.battleIcon, cfg.atlas, viewID);
        }
    }

    /// <summary>
    /// Write-only; it replaces the frame sprite from a quality id without touching anything else.
    /// </summary>
    public string QualityBox
    {
        set
        {
            m_Quality.spriteName = SpriteUtil.GetHeroQuality(value);
        }
    }

    public bool CareerActive
    {
        set
        {
            if (m_CareerIcon != null)
            {
                m_CareerIcon.gameObject.SetActive(value);
            }
        }
    }

    public bool Selected
    {
        set
        {
            m_SelectMark.FastVisible(value);
        }
    }

    public bool StarActive
    {
        set
        {
            m_Stars.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Reads and writes the root BoxCollider, which must exist on the prefab; disabling it stops
    /// this icon from taking clicks.
    /// </summary>
    public bool Enable
    {
        get
        {
            return gameObject.GetComponent<BoxCollider>().enabled;
        }

        set
        {
            gameObject.GetComponent<BoxCollider>().enabled = value;
        }
    }

    public bool isGray
    {
        set
        {
            GameUtil.GrayTexOrSprite(m_Icon, value);
        }
    }

    public bool LevelActive
    {
        set
        {
            if (m_Level != null)
            {
                m_Level.gameObject.SetActive(value);
            }
        }
    }


    /// <summary>
    /// Switching the effect off before on restarts it even when it is already active.
    /// </summary>
    public void ShowEffcet()
    {
        if (m_Effect == null)
        {
            return;
        }
        m_Effect.SetActive(false);
        m_Effect.SetActive(true);
    }

    /// <summary>
    /// Prefers the quality frame height when that frame is active, then the icon texture height,
    /// and otherwise returns 0.
    /// </summary>
    public float Height
    {
        get
        {
            if (m_Quality != null && m_Quality.gameObject.activeSelf)
            {
                return m_Quality.localSize.y;
            }
            else if (m_Icon != null && m_Icon.activeSelf)
            {
                UITexture tex = m_Icon.GetComponent<UITexture>();
                return tex.localSize.y;
            }
            return 0;
        }
    }
    /// <summary>
    /// Does not call Init or store a role id, so click and selection state stay from the previous
    /// fill. The bars are fractions: CurLife 300 of MaxLife 1200 gives blood 0.25. The death mark
    /// shows only when blood is exactly 0. Missing left info means full blood and empty anger, and
    /// showLeftInfo false means both bars full with no death mark.
    /// </summary>
    public void SetDataForGroupSecret(DefendHeroBaseInfoSynData hero, bool showLeftInfo = true, ViewID viewID = ViewID.Invaild)
    {
        GameUtil.LoadHeadIcon(m_Icon, hero.HeadImageId,viewID);

        m_Quality.spriteName = SpriteUtil.GetHeroQuality(hero.QualityId);

        m_Level.gameObject.SetActive(true);

        m_XueTiao.SetActive(true);

        UISlider blood = m_XueTiao.FindCom("blood").GetComponent<UISlider>();
        UISlider anger = m_XueTiao.FindCom("anger").GetComponent<UISlider>();

        if (m_CareerIcon != null)
        {
            m_CareerIcon.gameObject.SetActive(false);
        }
        if (showLeftInfo)
        {
            if (hero.HeroLeftInfoSynData == null)
            {
                blood.value = 1;
                anger.value = 0;
            }
            else
            {
                blood.value = (float)hero.HeroLeftInfoSynData.CurLife / (float)hero.HeroLeftInfoSynData.MaxLife;
                anger.value = (float)hero.HeroLeftInfoSynData.CurEnergy / (float)hero.HeroLeftInfoSynData.MaxEnergy;
            }

            m_Death.SetActive(blood.value == 0);
        }
        else
        {
            blood.value = 1;
            anger.value = 1;
            m_Death.SetActive(false);
        }
        m_Level.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("202").Text + hero.Level.ToString();
        PartStar.UpdateStarShow(m_Stars, hero.StarLevel, hero.StarLevel, EStarSizeType.STAR_MIDDLE);
    }

    /// <summary>
    /// A clone whose one-second timer already fired compares equal to null in Unity, so it is
    /// skipped; the list is cleared in every case.
    /// </summary>
    public void DestroyAllHeroUpgrdeEffect()
    {
        for (int i = 0; i < m_UpgradeEffect.Count; i++)
        {
            if (null != m_UpgradeEffect[i])
            {
                UnityEngine.Object.Destroy(m_UpgradeEffect[i]);
            }
        }
        m_UpgradeEffect.Clear();
    }

    /// <summary>
    /// Clones the fx_shengji template under this object, activates the clone and restarts every
    /// tweener on its Up child from the beginning. Each call makes its own clone, so several calls
    /// can overlap. Each clone is destroyed after one second unless DestroyAllHeroUpgrdeEffect
    /// removes it earlier.
    /// </summary>
    public void PlayHeroUpgradeEffectMulti()
    {
        GameObject tempEffect = this.gameObject.AddChildToTarget(UnityEngine.Object.Instantiate(heroUpgradeEffect));
        tempEffect.SetActive(true);
        m_UpgradeEffect.Add(tempEffect);
        GameObject main = tempEffect.FindCom("Up");
        UITweener[] uis = main.GetComponents<UITweener>();
        foreach (var temp in uis)
        {
            temp.ResetToBeginning();
            temp.PlayForward();
        }

        Destroy(tempEffect, 1.0f);
    }

    /// <summary>
    /// Affects only the sprite itself; the shared attackType parent still has to be visible through
    /// SetShowAttackType.
    /// </summary>
    public void SetHeroAtkTypeShow(bool isShow,int atkType)
    {
        if(m_AttackType != null)
        {
            m_AttackType.gameObject.SetActive(isShow);
            m_AttackType.spriteName = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetAttackTypeStr(atkType);
        }     
    }

    /// <summary>
    /// Uses Unity's object-to-bool check, so a destroyed or missing grade texture skips the whole
    /// update.
    /// </summary>
    public void SetHeroGradeShow(bool isShow,int heroGrade)
    {
        if(m_HeroGrade)
        {
            m_HeroGrade.gameObject.SetActive(isShow);
            SetHeroGradeTex(heroGrade);
        }
    }

    public void SetShowAttackType(bool isShow = true)
    {
         atkAndGradeObj.SetActive(isShow);
    }
}
