/*
 * Binds the player's portrait block in the army view: life and energy bars, level, quality frame,
 * stars and dead marker. It also binds the equipped magic weapon's icon, level and quality
 * background. The constructor finds every widget by path under the given transform. UpdateData
 * refreshes the role part first and then the magic part from one ArmyInfoSimple.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using CONFIG_role;
using NSGameData;
using ItemBag;

public class UIArmyPlayerItem   {
    UITexture roleHeadBg;
    UILabel roleLevel;
    UISlider roleLifeBg;
    UISlider roleEnegyBg;
    UISprite roleQuality;

    GameObject magicWeapGo;
    UISprite magicAttrack;
    UILabel magicLevel;
    GameObject roleDead;
    //角色星级
    UITable stars;


    /// <summary>
    /// Each path must exist under transform; a missing child makes Find return null and the chained
    /// call throw.
    /// </summary>
    public UIArmyPlayerItem(Transform transform) {
        roleHeadBg = transform.Find("offset/roleInfo/roleWind/roleHeadBg").GetComponent<UITexture>();
        roleLevel = transform.Find("offset/roleInfo/roleWind/levelLabel").GetComponent<UILabel>();
        roleLifeBg = transform.Find("offset/roleInfo/roleWind/lifeProgress").GetComponent<UISlider>();
        roleEnegyBg = transform.Find("offset/roleInfo/roleWind/energyProgress").GetComponent<UISlider>();
        roleQuality = transform.Find("offset/roleInfo/roleWind/headQuality").GetComponent<UISprite>();


        roleDead = transform.Find("offset/roleInfo/roleWind/ZhengWang").gameObject;

        magicWeapGo = transform.Find("offset/roleInfo/magicWind/weapon/weapon").gameObject;
        magicAttrack = transform.Find("offset/roleInfo/magicWind/Pan/circleBg").GetComponent<UISprite>();
        magicLevel = transform.Find("offset/roleInfo/magicWind/weapon/level").GetComponent<UILabel>();
        stars = transform.Find("offset/roleInfo/roleWind/Table").GetComponent<UITable>();

    }

    public void UpdateData(ArmyInfoSimple armyInfo) {
        ArmyHeroSimple player = armyInfo.Player;
        updateRoleInfo(armyInfo.Player);
        updateMagic(armyInfo.ArmyMagic);
    }

    private void updateRoleInfo(ArmyHeroSimple roleHero) {
        // Bar fill is a ratio, so 300 of 1200 life gives 0.25. With a MaxLife of 0 the float
        // division yields infinity or NaN instead of throwing.
        roleLifeBg.value = (float)roleHero.CurAttrData.CurLife / (float)roleHero.CurAttrData.MaxLife;
        roleEnegyBg.value = (float)roleHero.CurAttrData.CurEnergy / (float)roleHero.CurAttrData.MaxEnergy;
        roleLevel.text = roleHero.Level.ToString();
        // The dead marker appears only when the life ratio is 0 or below; a NaN ratio compares
        // false and keeps it hidden.
        if (roleLifeBg.value <= 0) {
            roleDead.gameObject.SetActive(true);
        } else {
            roleDead.gameObject.SetActive(false);
        }

        // When no role config exists the head icon is left as it was.
        RoleCfg roleCfg = RoleCfgHelper.instance.GetCfg(roleHero.TemplateId);
        if (roleCfg != null) {
            GameUtil.LoadHeadIcon(roleHeadBg.gameObject, roleCfg.battleIcon);
        }
        PartStar.UpdateStarShow(stars, roleHero.StarLevel, roleHero.StarLevel, EStarSizeType.STAR_MIDDLE);
        roleQuality.spriteName = SpriteUtil.GetHeroQuality(roleHero.QualityId);

    }

    /// <summary>
    /// A null magic logs and returns before the visibility lines at the end, so the weapon widgets
    /// keep their previous state.
    /// </summary>
    private void updateMagic(ArmyMagic armyMagic) {
        if (armyMagic == null) {
            GameDebug.LogError("gfight army magic is null.......");
            return;
        }

        bool hasMagic = armyMagic != null;
        if (hasMagic) {
            // Read with as, so a missing or non-magic config leaves cfg null and the next line
            // throws.
            MagicCfg cfg = ItemCfgHelper.instance.GetConfig(armyMagic.ModelId) as MagicCfg;

            GameUtil.LoadHeadIcon(magicWeapGo, cfg.icon);
            magicLevel.text = armyMagic.Level.ToString();
            magicAttrack.spriteName = "Gongji_0" + cfg.attackType;

            int magicModelId = armyMagic.ModelId;

            // Searches the bag's magic items plus the main role's current magic for an item whose
            // id equals the army magic's id. The match's modelId is used for the quality lookup;
            // with no match the army magic's own ModelId is kept.
            List<tagItemData> dataList = GameData.Instance.GetItemDataByType(EItemTypeDef.MAGIC);
            tagMagicData magic = GameData.MainRole.GetMagic();
            dataList.Add(magic);

            if (dataList != null) {
                foreach (tagItemData data in dataList) {
                    if (data.id == armyMagic.Id) {
                        magicModelId = data.modelId;
                        break;
                    }
                }
            }
            // Quality 0 is used when no item config exists for the model.
            int qualityVal = 0;
            BaseItemCfg vo = ItemCfgHelper.instance.GetConfig(magicModelId);
            if (vo != null) {
                qualityVal = vo.quality;
            }

            // Overwrites the attack-type sprite set above with the quality background.
            magicAttrack.spriteName = BaseQualityInfo.Instance(qualityVal, QualityInfoType.MAGIC_LITTLE).GetColortBG();

        } else {
            Debug.LogError("gfight army magic is null.......");
            tagMagicData magic = GameData.MainRole.GetMagic();

            if (magic != null) {
                hasMagic = true;
                int magicModelId = magic.modelId;

                List<tagItemData> dataList = GameData.Instance.GetItemDataByType(EItemTypeDef.MAGIC);
                tagMagicData magicData = GameData.MainRole.GetMagic();
                dataList.Add(magicData);

                if (dataList != null) {
                    foreach (tagItemData data in dataList) {
                        if (data.id == magic.id) {
                            magicModelId = data.modelId;
                            break;
                        }
                    }
                }
                int qualityVal = 0;
                BaseItemCfg vo = ItemCfgHelper.instance.GetConfig(magicModelId);
                if (vo != null) {
                    qualityVal = vo.quality;
                }

                magicAttrack.spriteName = BaseQualityInfo.Instance(qualityVal, QualityInfoType.MAGIC_LITTLE).GetColortBG();
            }
        }
        // The weapon icon and its level label are shown or hidden together.
        magicWeapGo.SetActive(hasMagic);
        magicLevel.gameObject.SetActive(hasMagic);

    }






}
