/*
 * Fills one hero slot in the enemy-team popup: bineElement caches the Head and Grid widgets and
 * must run before updateInfo, which sets the head icon, quality frame, level text and star row
 * from a HeroInfo.
 */
using UnityEngine;

public class AgentInfo : MonoBehaviour
{
    UITexture icon;
    UILabel roleLevel;
    UITable starsTable;
    Transform me;
    Transform grid;
    UISprite hero_Quality;

    public void bineElement()
    {
        this.me = this.transform;
        hero_Quality = me.Find("Head/bg").GetComponent<UISprite>();
        icon = me.Find("Head/icon").GetComponent<UITexture>();
        roleLevel = me.Find("Head/Label").GetComponent<UILabel>();
        grid = me.Find("Grid");
        starsTable = grid.GetComponent<UITable>();
    }

    public void updateInfo(HeroInfo data)
    {
        GameUtil.LoadHeadIcon(icon, SpriteUtil.GetHeroHead(data.BaseInfo.TmpId), ViewID.Invaild);
        hero_Quality.spriteName = SpriteUtil.GetHeroQuality(data.BaseInfo.Quality);
        roleLevel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + data.BaseInfo.Level;
        updateStars(data.BaseInfo.Star);
    }

    private void updateStars(int starNum)
    {
        // Stars star1 to starNum are shown and the rest up to star5 hidden; for starNum 3, star1
        // to star3 show and star4 and star5 hide, then the table is asked to lay them out again.
        for (int i = 1; i <= starNum; i++)
        {
            grid.Find("star" + i).gameObject.SetActive(true);
        }
        for (int i = starNum + 1; i <= 5; i++)
        {
            grid.Find("star" + i).gameObject.SetActive(false);
        }
        starsTable.repositionNow = true;
    }
}
