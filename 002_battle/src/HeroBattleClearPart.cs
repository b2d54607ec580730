/*
 * Defines small data holders and a battle-clear panel for one hero. Init runs after base.Init has
 * built the prefab at PATH and caches the quality box, exp label, head, level, exp slider,
 * level-up effect and star grid. UpdateData then fills these widgets from a HeroBattleClearVo.
 */
using UnityEngine;

public class ItemVo
{
    public BaseItemCfg itemCfg;
    public TagItemInfo itemInfo;
}
public class MiserVO
{
    public string miserId;
    public string heroId;
}
public class HeroBattleClearVo
{
    public CopyCfg copyCfg;
    public CONFIG_role.RoleCfg heroCfg;
    public tagRoleData hero;
    public LevelCfg levelCfg;
    public battle.BattleRoleData heroOld;
}

public class HeroBattleClearPart : BasePart
{
    private const int COUNT_STAR = 3;
    public HeroBattleClearVo vo;

    private UISprite uiSpriteBox;
    private UILabel uiLabelExp;
    private UITexture uiSpriteHead;
    private UILabel uiLabelLevel;
    private UISlider uiSliderExp;
    private GameObject goUp;

    private UIGrid starGrid;

    protected override string PATH
    {
        get
        {
            return "Assets/UIPrefab/MainCity/Copy/Part/PART_HeroBattleClear.prefab";
        }
    }

    public override void Init(GameObject parent)
    {
        base.Init(parent);
        uiSpriteBox = tf.transform.Find("Box").GetComponent<UISprite>();
        uiLabelExp = tf.Find("ExpNum").GetComponent<UILabel>();
        uiSpriteHead = tf.Find("HeadIcon").GetComponent<UITexture>();
        uiLabelLevel = tf.Find("Level").GetComponent<UILabel>();
        uiSliderExp = tf.Find("ExpProgress").GetComponent<UISlider>();
        goUp = tf.Find("fx_Hero_ExpItem_LevelUp").gameObject;

        starGrid = go.FindThenScript<UIGrid>("stars");
        starGrid.gameObject.SetActive(true);
    }

    /// <summary>
    /// Must follow Init, because it writes to the cached widgets.
    /// </summary>
    public void UpdateData(HeroBattleClearVo vo)
    {
        this.vo = vo;
        CopyCfg copyCfg = vo.copyCfg;
        CONFIG_role.RoleCfg heroCfg = vo.heroCfg;
        tagRoleData hero = vo.hero;
        LevelCfg levelCfg = vo.levelCfg;
        battle.BattleRoleData heroOld = vo.heroOld;

        uiSpriteBox.spriteName = SpriteUtil.GetHeroQuality(hero.QualityId);
        uiLabelExp.text = "+" + copyCfg.heroExp.ToString(); ;
        GameUtil.LoadHeadIcon(uiSpriteHead.gameObject, heroCfg.battleIcon,ViewID.Invaild);
        uiLabelLevel.text = hero.Level.ToString();
        // Float division gives the exp fraction, for example 150 / 600 = 0.25. A zero
        // heroUpgradeExp yields infinity or NaN rather than an exception.
        uiSliderExp.value = (float)hero.CurExp / (float)levelCfg.heroUpgradeExp;

        // The level-up effect shows only when the hero's level now exceeds the level recorded in
        // heroOld before the battle.
        goUp.SetActive(hero.Level > heroOld.FightForce.level);

        PartStar.UpdateStarShow(starGrid, heroCfg.starLevel, heroCfg.starLevel, EStarSizeType.STAR_MIDDLE);
    }

}
