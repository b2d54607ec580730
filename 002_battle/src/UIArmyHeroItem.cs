/*
 * Fills one hero slot from an ArmyHeroSimple. Each Update finds the child widgets by path on the
 * slot's GameObject, then sets the head from the role config, the quality frame, the star row, the
 * level text and, when attributes are present, the two bar fractions.
 */
using GameFramework;
using UnityEngine;

/// <summary>
/// One hero slot of the army view (a tower hero item): head, quality frame, stars, level and the
/// life and energy bars.
/// </summary>
public class UIArmyHeroItem
{
    private GameObject itemObject;

    public UIArmyHeroItem(Transform transform)
    {
        itemObject = transform.gameObject;
    }

    public void SetActive(bool active)
    {
        itemObject.SetActive(active);
    }

    public void Update(ArmyHeroSimple hero)
    {
        // Update shows the slot itself, so a caller hides unused slots with SetActive(false).
        itemObject.SetActive(true);
        var roleCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(hero.TemplateId);
        // With no role config for the template, the head keeps whatever it showed before, while
        // the other widgets are still set.
        if (roleCfg != null)
        {
            GameUtil.LoadHeadIcon(itemObject.FindCom("headBg"), roleCfg.battleIcon);
        }
        itemObject.FindThenScript<UISprite>("qualityBg").spriteName = SpriteUtil.GetHeroQuality(hero.QualityId);
        UIGrid stars = itemObject.FindThenScript<UIGrid>("Stars");
        PartStar.UpdateStarShow(stars, hero.StarLevel, hero.StarLevel, EStarSizeType.STAR_MIDDLE);
        itemObject.FindThenScript<UILabel>("level").text = hero.Level.ToString();
        // Without current attributes both bars keep their previous values. Otherwise each bar is
        // current over maximum; for example, 300 life of 1200 gives 0.25.
        if (hero.CurAttrData != null)
        {
            itemObject.FindThenScript<UISlider>("lifeProgress").value = (float)hero.CurAttrData.CurLife / (float)hero.CurAttrData.MaxLife;
            itemObject.FindThenScript<UISlider>("energyProgress").value = (float)hero.CurAttrData.CurEnergy / (float)hero.CurAttrData.MaxEnergy;
        }
    }
}
