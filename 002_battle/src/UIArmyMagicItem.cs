/*
 * Caches the three widgets of the magic weapon panel once, by path, in the constructor. UpdateData
 * then refreshes them from an ArmyMagic whose config is looked up by its model id.
 */
using GameFramework;
using UnityEngine;

/// <summary>
/// The magic weapon panel of the army view: icon, level and the quality background.
/// </summary>
public class UIArmyMagicItem
{
    private GameObject magicWeapGo;
    private UISprite magicAttrack;
    private UILabel magicLevel;

    public UIArmyMagicItem(GameObject go)
    {
        magicWeapGo = go.transform.Find("weapon/weapon").gameObject;
        magicAttrack = go.transform.Find("Pan/circleBg").GetComponent<UISprite>();
        magicLevel = go.transform.Find("weapon/level").GetComponent<UILabel>();
    }

    public void UpdateData(ArmyMagic armyMagic)
    {
        // A null weapon leaves the panel showing its previous contents.
        if (armyMagic == null)
        {
            return;
        }
        MagicCfg cfg = ItemCfgHelper.instance.GetConfig(armyMagic.ModelId) as MagicCfg;
        GameUtil.LoadHeadIcon(magicWeapGo, cfg.icon);
        magicLevel.text = armyMagic.Level.ToString();
        // The background sprite follows the configured quality of the model, not the weapon's
        // level.
        magicAttrack.spriteName = BaseQualityInfo.Instance(cfg.quality, QualityInfoType.MAGIC_LITTLE).GetColortBG();
    }
}
