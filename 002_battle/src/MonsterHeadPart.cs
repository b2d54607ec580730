/*
 * Shows a monster head for a stage. Init caches the boss background, head root, star grid, head
 * texture, quality frame and HP slider from the part's prefab. UpdateData fills the icon, quality
 * frame, boss look and stars from a MonsterHeadVo, and SetCurrentHP reveals and sets the HP bar.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterHeadVo
{
    public Monster monsterCfg;
    public bool isBoss;
}

public class MonsterHeadPart : BasePart
{
    public MonsterHeadVo vo;

    private UIGrid gridStar;
    private GameObject goStarList;
    private List<GameObject> listStar;
    private UISlider spHp;
    private GameObject goBoss;
    private GameObject goHead;

    private UITexture spHead;
    private UISprite spHeadBox;
    private Monster monsterCfg;

    protected override string PATH
    {
        get
        {
            return "Assets/UIPrefab/MainCity/Copy/Part/PART_MonsterHead.prefab";
        }
    }

    public override void Init(GameObject parent)
    {
        base.Init(parent);
        goBoss = tf.Find("BossBg").gameObject;
        var headTf = tf.Find("Head");
        goHead = headTf.gameObject;
        listStar = new List<GameObject>();
        goStarList = headTf.Find("Grid").gameObject;
        gridStar = goStarList.GetComponent<UIGrid>();

        spHead = headTf.Find("HeadPic").GetComponent<UITexture>();
        spHeadBox = headTf.Find("HeadExtBox").GetComponent<UISprite>();

        spHp = headTf.Find("blood").GetComponent<UISlider>();
    }

    public void UpdateData(MonsterHeadVo vo)
    {
        this.vo = vo;
        monsterCfg = vo.monsterCfg;
        GameUtil.LoadHeadIcon(spHead.gameObject, monsterCfg.imageName,ViewID.Invaild);
        spHeadBox.spriteName = SpriteUtil.GetMonsterQuality(monsterCfg.qualityId);
        UpdateBoss();

        PartStar.UpdateStarShow(gridStar, monsterCfg.starLevel, monsterCfg.starLevel, EStarSizeType.STAR_MIDDLE);
    }

    /// <summary>
    /// A boss head keeps full scale and shows the boss background. Any other head is scaled to 0.8
    /// and the background is hidden.
    /// </summary>
    void UpdateBoss()
    {
        goBoss.SetActive(vo.isBoss);
        goHead.transform.localScale = Vector2.one;
        if (vo.isBoss)
        {
            goHead.transform.localScale = Vector2.one;
        }
        else
        {
            goHead.transform.localScale = new Vector2(0.8f, 0.8f);
        }
    }

    /// <summary>
    /// The bar keeps its prefab state until this call activates it. HpPercent goes straight into
    /// the slider, whose value is a 0 to 1 fraction.
    /// </summary>
    public void SetCurrentHP(float HpPercent)
    {
        spHp.gameObject.SetActive(true);
        spHp.value = HpPercent;
    }
}
