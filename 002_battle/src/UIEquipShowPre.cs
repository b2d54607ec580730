/*
 * Shows the current quality's colored name and its six equipment slots next to those of the next
 * quality. Assigning a non-null config to m_HeroQualityCfg triggers the refresh; null is ignored
 * and the last config stays shown. The slot widgets are looked up by path on each refresh, and the
 * labels come from Awake. When the config has no nextId, the next side shows text entry "886" and
 * its six slots are blanked.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIEquipShowPre : MonoBehaviour
{
    private UILabel     currEquipInfo;
    private UILabel     nextEquipInfo;
    private RoleQualityCfg _heroQualityCfg;

    void Awake()
    {
        currEquipInfo = transform.Find("ScrollView/CurrentEquip/EquipIntro").GetComponent<UILabel>();
        nextEquipInfo = transform.Find("ScrollView/NextEquip/EquipIntro").GetComponent<UILabel>();
    }

    public RoleQualityCfg m_HeroQualityCfg
    {
        get
        {
            return _heroQualityCfg;
        }
        set
        {
            // A null assignment changes nothing and keeps the previous view.
            if (value != null)
            {
                _heroQualityCfg = value;
                updateEquipView();
            }
        }
    }

    private void updateEquipView()
    {
        List<BaseItemCfg> curList = new List<BaseItemCfg>();
        // List index 0–5 corresponds to equip1–equip6 and to the widgets EquipIcon1–EquipIcon6
        // below.
        curList.Add(ItemCfgHelper.instance.GetConfig(m_HeroQualityCfg.equip1));
        curList.Add(ItemCfgHelper.instance.GetConfig(m_HeroQualityCfg.equip2));
        curList.Add(ItemCfgHelper.instance.GetConfig(m_HeroQualityCfg.equip3));
        curList.Add(ItemCfgHelper.instance.GetConfig(m_HeroQualityCfg.equip4));
        curList.Add(ItemCfgHelper.instance.GetConfig(m_HeroQualityCfg.equip5));
        curList.Add(ItemCfgHelper.instance.GetConfig(m_HeroQualityCfg.equip6));

        currEquipInfo.text = RoleCfgHelper.GetHeroQualityColor(m_HeroQualityCfg.quality) + m_HeroQualityCfg.qualityName;

        List<BaseItemCfg> aftList = null;
        // True only when a next quality id is present; that is the only case in which aftList is
        // built.
        bool isTop =!string.IsNullOrEmpty(m_HeroQualityCfg.nextId);
        if (isTop)
        {
            RoleQualityCfg roleCfg = ICfgHelper<RoleQualityCfgHelper, RoleQualityCfg>.instance.GetCfg(m_HeroQualityCfg.nextId);
            aftList = new List<BaseItemCfg>();
            aftList.Add(ItemCfgHelper.instance.GetConfig(roleCfg.equip1));
            aftList.Add(ItemCfgHelper.instance.GetConfig(roleCfg.equip2));
            aftList.Add(ItemCfgHelper.instance.GetConfig(roleCfg.equip3));
            aftList.Add(ItemCfgHelper.instance.GetConfig(roleCfg.equip4));
            aftList.Add(ItemCfgHelper.instance.GetConfig(roleCfg.equip5));
            aftList.Add(ItemCfgHelper.instance.GetConfig(roleCfg.equip6));

            nextEquipInfo.text = RoleCfgHelper.GetHeroQualityColor(roleCfg.quality) + roleCfg.qualityName;
        }
        else
        {
            // Shown in place of a next quality name when no next quality exists.
            nextEquipInfo.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("886").Text;
        }

        //icon信息
        for (int i = 1; i <= 6; i++)
        {
            // The loop runs from 1 to 6 to match the 1-based widget names, so list lookups use i −
            // 1.
            UISprite cur_bgIcon = transform.Find("ScrollView/CurrentEquip/EquipIcon" + i.ToString()).GetComponent<UISprite>();
            UISprite aft_bgIcon = transform.Find("ScrollView/NextEquip/EquipIcon" + i.ToString()).GetComponent<UISprite>();

            var tempCur = cur_bgIcon.transform.Find("Sprite").GetComponent<UISprite>();
            var tempAft = aft_bgIcon.transform.Find("Sprite").GetComponent<UISprite>();

            // The slot background shows the item's quality frame; its child "Sprite" shows the
            // item icon.
            cur_bgIcon.spriteName = SpriteUtil.GetGoodsQuality(curList[i-1].quality);
            tempCur.spriteName = curList[i - 1].icon;

            if (isTop)
            {
                aft_bgIcon.spriteName = SpriteUtil.GetGoodsQuality(aftList[i-1].quality);
                tempAft.spriteName = aftList[i - 1].icon;
            }
            else
            {
                // Empty sprite names blank the next-quality slots when there is no next quality.
                aft_bgIcon.spriteName = string.Empty;
                tempAft.spriteName = string.Empty;
            }
        }
    }
}
