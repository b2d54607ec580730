/*
 * Shows the opposing team's lineup as a row of small head widgets plus one magic item widget. Each
 * UpdateRivalPanel destroys the widgets made by the previous call, then instantiates fresh ones
 * from pooled prefabs under the rival table in the order player, heroes, magic, and finally asks
 * the table to reposition. Nothing is cached between calls, and the bars are fixed at full life
 * and empty energy.
 */
using System.Collections.Generic;
using UnityEngine;

public class EmbattleRivalView
{
    private const string SMALL_HERO_HEAD_PATH = "Assets/UIPrefab/MainCity/Copy/PART_Hero_Head_Small.prefab";
    private const string MAGIC_PATH = "Assets/UIPrefab/MainCity/Copy/PART_Magic.prefab";

    private GameObject m_RivalTeamPanel;
    private UILabel m_RivalTeamInfoLabel;
    private UITable m_RivalTeamTable;
    /// <summary>
    /// Widgets created by the latest update, kept so the next update can destroy them.
    /// </summary>
    private List<GameObject> m_RivalContainer = new List<GameObject>();

    public EmbattleRivalView(Transform transform)
    {
        m_RivalTeamPanel = transform.Find("TopPanelWidget/RivalTeamPanel").gameObject;
        m_RivalTeamInfoLabel = m_RivalTeamPanel.transform.Find("label1").GetComponent<UILabel>();
        m_RivalTeamTable = m_RivalTeamPanel.transform.Find("RivalTeamTable").GetComponent<UITable>();
    }

    public void Show(bool isActive)
    {
        m_RivalTeamPanel.SetActive(isActive);
    }

    /// <summary>
    /// heroList must not be null, while playerData and magicData may be. A hero or magic widget is
    /// tracked only when one comes back, and null magicData adds nothing.
    /// </summary>
    public void UpdateRivalPanel(tagPlayerData playerData, tagItemData magicData, List<tagRoleData> heroList)
    {
        // Clearing first leaves only the current lineup under the table.
        ClearRivalContainer();
        if (playerData != null)
        {
            GameObject target = AddRoleToPanel(playerData);
            m_RivalContainer.Add(target);
        }
        for (int i = 0; i < heroList.Count; i++)
        {
            GameObject target = AddHerosToPanel(heroList[i]);
            if (target != null)
            {
                m_RivalContainer.Add(target);
            }
        }
        if (magicData != null)
        {
            GameObject target = SetMagicAttribute(magicData);
            if (target != null)
            {
                m_RivalContainer.Add(target);
            }
        }
        // Reposition is requested once, after every widget of this lineup has been added.
        m_RivalTeamTable.repositionNow = true;
    }

    private void ClearRivalContainer()
    {
        for (int i = 0; i < m_RivalContainer.Count; i++)
        {
            GameObject.Destroy(m_RivalContainer[i]);
        }
        m_RivalContainer.Clear();
    }

    private GameObject AddRoleToPanel(tagPlayerData playerData)
    {
        GameObject target = GameFramework.UIUtility.AddChildToTarget(m_RivalTeamTable.gameObject, GameFramework.UIPoolManager.Instance.GetUIPrefab(SMALL_HERO_HEAD_PATH, ViewID.EmbattleView));
        target.name = string.Format("Hero_{0}", playerData.TemplateId);
        CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(playerData.TemplateId);
        SetHeadImageAttribute(target, cfg.battleIcon);
        SetQualityAttribute(target, playerData.QualityId);
        SetLevelAttribute(target, playerData.Level);
        SetStarAttribute(target, playerData.Star);
        // 显示血量 此处特殊处理
        float lifeVal = 1f;
        float energyVal = 0f;
        SetLiftAndEnergyAttribute(target, lifeVal, energyVal);
        return target;
    }

    private GameObject AddHerosToPanel(tagRoleData heroData)
    {
        GameObject target = GameFramework.UIUtility.AddChildToTarget(m_RivalTeamTable.gameObject, GameFramework.UIPoolManager.Instance.GetUIPrefab(SMALL_HERO_HEAD_PATH, ViewID.EmbattleView));
        target.name = string.Format("Hero_{0}", heroData.TemplateId);
        CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(heroData.TemplateId);
        SetHeadImageAttribute(target, cfg.battleIcon);
        SetQualityAttribute(target, heroData.QualityId);
        SetLevelAttribute(target, heroData.Level);
        SetStarAttribute(target, heroData.Star);
        // 显示血量 此处特殊处理
        float lifeVal = 1f;
        float energyVal = 0f;
        SetLiftAndEnergyAttribute(target, lifeVal, energyVal);
        return target;
    }

    private void SetHeadImageAttribute(GameObject target, string headName)
    {
        GameObject headPic = target.transform.Find("Head/HeadPic").gameObject;
        if (headName != null)
        {
            headPic.SetActive(true);
            GameUtil.LoadHeadIcon(headPic.gameObject, headName);
        }
        else
        {
            headPic.SetActive(false);
        }
    }

    private void SetQualityAttribute(GameObject target, string qualityId)
    {
        target.transform.Find("qualityBg").GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(qualityId);
    }

    private void SetLevelAttribute(GameObject target, int level)
    {
        target.transform.Find("level").GetComponent<UILabel>().text = level.ToString();
    }

    private void SetStarAttribute(GameObject target, int starNum)
    {
        Transform starTable = target.transform.Find("Stars");
        // Child StarN is active when N is at most starNum: with 5 children and starNum 3, Star1 to
        // Star3 show and Star4 and Star5 hide. Each child index needs a matching Star name, or
        // Find returns null.
        for (int i = 0; i < starTable.childCount; i++)
        {
            starTable.Find(string.Format("Star{0}", i + 1)).gameObject.SetActive((i < starNum));
        }
    }

    private void SetLiftAndEnergyAttribute(GameObject target, float liftNum, float energyNum)
    {
        target.transform.Find("lifeProgress").GetComponent<UISlider>().value = liftNum;
        target.transform.Find("energyProgress").GetComponent<UISlider>().value = energyNum;
    }

    public GameObject SetMagicAttribute(tagItemData magicData)
    {
        // Null data returns null without instantiating; a missing MagicCfg is logged and also
        // returns null.
        if (magicData == null)
        {
            return null;
        }
        GameObject target = GameFramework.UIUtility.AddChildToTarget(m_RivalTeamTable.gameObject, GameFramework.UIPoolManager.Instance.GetUIPrefab(MAGIC_PATH, ViewID.EmbattleView));
        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(magicData.modelId) as MagicCfg;
        if (cfg == null)
        {
            GameDebug.LogError("EmbattleView::SetMagicAttribute MagicCfg is null");
            return null;
        }
        target.transform.Find("icon/icon").GetComponent<UISprite>().spriteName = cfg.icon;
        // The level text reads the item's LEVEL extended attribute, e.g. a level of 5 shows Lv.5.
        target.transform.Find("level").GetComponent<UILabel>().text = string.Format("Lv.{0}", magicData.getExtendAttr(ItemBag.EItemAttributeType.LEVEL));
        // The background sprite comes from the common quality info for the config's quality.
        target.transform.Find("Back").GetComponent<UISprite>().spriteName = BaseQualityInfo.Instance(cfg.quality, QualityInfoType.COMMON).GetColortBG();
        return target;
    }
}
