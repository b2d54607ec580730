/*
 * Displays one hero card in the tower views: portrait, quality frame, level, stars, life and
 * energy bars and a dead overlay. Widgets are bound at most once, guarded by isInit, either in
 * Awake or on the first hero assignment, whichever comes first.
 */
using UnityEngine;
using GameFramework;

public class UITowerHeroItem : MonoBehaviour
{
    private UITexture headBg;
    private UISprite qualityBg;

    private UILabel levelLabel;
    private UISlider lifeSlider;
    private UISlider enegySlider;

    private UIGrid starGrid;

    private GameObject deadBg;

    TowerService.TagHeroTowerData heroData;

    private ArmyHero m_heroData = null;

    private bool m_isDead;

    private int reduceLife;
    private int reduceEnemy;
    private int level;
    private int m_startLevel;

    bool isInit = false;
    private static readonly string PREFAB_PATH = "Assets/UIPrefab/MainCity/Tower/PART_TowerHeroItem.prefab";
    public static string GetPrefabPath()
    {
        return PREFAB_PATH;
    }
    void Awake()
    {
        if (isInit)
        {
            return;
        }
        OnBindViewElements();
    }

    void Start()
    {

    }

    private void OnBindViewElements()
    {
        headBg = transform.Find("headBg").GetComponent<UITexture>();
        qualityBg = transform.Find("qualityBg").GetComponent<UISprite>();
        levelLabel = transform.Find("level").GetComponent<UILabel>();
        deadBg = transform.Find("showDead").gameObject;

        lifeSlider = transform.Find("lifeProgress").GetComponent<UISlider>();
        enegySlider = transform.Find("energyProgress").GetComponent<UISlider>();

        starGrid = GameObjectExtension.FindThenScript<UIGrid>(gameObject,"Stars");

        isInit = true;
    }

    /// <summary>
    /// Null is ignored and the previous hero stays shown. Each non-null assignment redraws the
    /// whole card and recomputes isDead from the life bar.
    /// </summary>
    public ArmyHero hero
    {
        get
        {
            return m_heroData;
        }
        set
        {
            if (value == null){
                return;
            }
            m_heroData = value;
            if(! isInit ){
                OnBindViewElements();
            }

            var role = m_heroData.RoleBaseInfo;

            var rCfg = RoleCfgHelper.instance.GetCfg(role.TemplateId);
            GameUtil.LoadHeadIcon(headBg.gameObject, rCfg.battleIcon);
            qualityBg.spriteName = SpriteUtil.GetHeroQuality(role.QualityId);
            var heroJobId = HeroMgr.GetHeroJobSpriteName(role.TemplateId);
            levelLabel.text = role.Level.ToString();
            PartStar.UpdateStarShow(starGrid, role.StarLevel,role.StarLevel, EStarSizeType.STAR_MIDDLE);
            // Without current attributes the life bar gets the raw maximum Life rather than a
            // ratio and energy is set to 0, so such a hero counts as alive whenever Life is above
            // 0.
            if (m_heroData.CurAttrData != null)
            {
                lifeSlider.value = (float)m_heroData.CurAttrData.CurLife / (float)m_heroData.AttrData.Life;
                enegySlider.value = (float)m_heroData.CurAttrData.CurEnergy / (float)m_heroData.AttrData.Energy;
            }
            else
            {
                lifeSlider.value = m_heroData.AttrData.Life;
                enegySlider.value = 0;
            }
            if (lifeSlider.value <= 0)
            {
                isDead = true;
            }
            else
            {
                isDead = false;
            }
        }
    }


    /// <summary>
    /// Setting the flag also shows or hides the dead overlay, so the two never disagree.
    /// </summary>
    public bool isDead
    {
        get { return m_isDead; }
        set
        {
            m_isDead = value;
            deadBg.gameObject.SetActive(m_isDead);
        }
    }

}
