using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Shows the six required equipment items of a hero quality beside those of the following quality.
/// Assigning a non-null RoleQualityCfg binds the labels once and then redraws, while assigning null
/// is ignored and keeps the previous config. updateEquipView resolves both tiers' item configs,
/// writes the colored quality names and fills six icon slots per side, hiding the next side when
/// nextId is empty.
/// </summary>
public class PartRoleEquipPre : MonoBehaviour
{
    UILabel m_CurQuality;
    UILabel m_NextQuality;
    RoleQualityCfg m_roleQualityCfg;
    public RoleQualityCfg RoleQualityCfg
    {
        get { return m_roleQualityCfg; }
        set 
        {
            if (value != null)
            {
                m_roleQualityCfg = value;
                Init();
                updateEquipView();
            }
        }
    }

    GameObject m_Pre;

    /// <summary>
    /// m_Pre also serves as the already-bound flag, so the child labels are looked up only on the
    /// first assignment.
    /// </summary>
    void Init()
    {
        if (m_Pre != null)
        {
            return;
        }
        m_Pre = transform.gameObject;
        m_CurQuality = transform.Find("ScrollView/CurrentEquip/Label").GetComponent<UILabel>();
        m_NextQuality = transform.Find("ScrollView/NextEquip/Label").GetComponent<UILabel>();
    }

    private void updateEquipView()
    {
        List<BaseItemCfg> currEquip = new List<BaseItemCfg>();
        currEquip.Add(ItemCfgHelper.instance.GetConfig(RoleQualityCfg.equip1));
        currEquip.Add(ItemCfgHelper.instance.GetConfig(RoleQualityCfg.equip2));
        currEquip.Add(ItemCfgHelper.instance.GetConfig(RoleQualityCfg.equip3));
        currEquip.Add(ItemCfgHelper.instance.GetConfig(RoleQualityCfg.equip4));
        currEquip.Add(ItemCfgHelper.instance.GetConfig(RoleQualityCfg.equip5));
        currEquip.Add(ItemCfgHelper.instance.GetConfig(RoleQualityCfg.equip6));

        m_CurQuality.text = RoleCfgHelper.GetHeroQualityColor(RoleQualityCfg.quality) + RoleQualityCfg.qualityName;

        // If nextId is set but no config is found for it, nextEquip stays null. The next label and
        // frames then keep their earlier contents, while the next icons are still set active in
        // the loop.
        List<BaseItemCfg> nextEquip = null;
        bool isNextQuality = !string.IsNullOrEmpty(RoleQualityCfg.nextId);
        transform.Find("ScrollView/NextEquip").gameObject.SetActive(isNextQuality);
        if (isNextQuality)
        {
            RoleQualityCfg nextCfg = ICfgHelper<RoleQualityCfgHelper,RoleQualityCfg>.instance.GetCfg(RoleQualityCfg.nextId);
            if (nextCfg != null)
            {
                nextEquip = new List<BaseItemCfg>();
                nextEquip.Add(ItemCfgHelper.instance.GetConfig(nextCfg.equip1));
                nextEquip.Add(ItemCfgHelper.instance.GetConfig(nextCfg.equip2));
                nextEquip.Add(ItemCfgHelper.instance.GetConfig(nextCfg.equip3));
                nextEquip.Add(ItemCfgHelper.instance.GetConfig(nextCfg.equip4));
                nextEquip.Add(ItemCfgHelper.instance.GetConfig(nextCfg.equip5));
                nextEquip.Add(ItemCfgHelper.instance.GetConfig(nextCfg.equip6));

                m_NextQuality.text = RoleCfgHelper.GetHeroQualityColor(nextCfg.quality) + nextCfg.qualityName;
            }
        }

        // Slots are named EquipIcon1 to EquipIcon6 but the lists are zero-based, so slot 1 reads
        // element 0, which is equip1.
        for (int index = 1; index <= 6; index++)
        {
            UISprite currBg =  transform.Find("ScrollView/CurrentEquip/EquipIcon/EquipIcon" + index).GetComponent<UISprite>();
            UISprite nextBg =  transform.Find("ScrollView/NextEquip/EquipIcon/EquipIcon" + index).GetComponent<UISprite>();

            GameObject icon = currBg.transform.Find("Sprite").gameObject;
            GameObject iconNext = nextBg.transform.Find("Sprite").gameObject;

            int nindex = index - 1;
            currBg.spriteName = SpriteUtil.GetGoodsQuality(currEquip[nindex].quality);
            GameUtil.LoadHeadIcon(icon, currEquip[nindex].icon);
            if (isNextQuality)
            {
                if (nextEquip != null)
                {
                    nextBg.spriteName = SpriteUtil.GetGoodsQuality(nextEquip[nindex].quality);
                    GameUtil.LoadHeadIcon(iconNext, nextEquip[nindex].icon);
                }
            }
            else
            {
                // With no next tier the frame sprite is cleared, and the SetActive below hides the
                // icon.
                nextBg.spriteName = string.Empty;
            }
            iconNext.SetActive(isNextQuality);

        }
    }
}
