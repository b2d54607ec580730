/*
 * Fills one arena hero slot from server hero data: head icon, quality frame, job icon, level and
 * stars. It shows an empty slot when there is no data or no matching role config.
 */
using UnityEngine;
using GameFramework;

public class ArenaHeroItem
{
    private GameObject m_HeroItem;

    public ArenaHeroItem(GameObject item)
    {
        m_HeroItem = item;
    }

    public void SetData(ArenaService.HeroData heroData)
    {
        if (null == m_HeroItem)
        {
            return;
        }

        // Child widgets are looked up by name on every call instead of being cached.
        UITexture heroHead = m_HeroItem.FindThenScript<UITexture>("HeadImage");
        UISprite quality = m_HeroItem.FindThenScript<UISprite>("Quality");
        UISprite job = m_HeroItem.FindThenScript<UISprite>("Job");
        UILabel level = m_HeroItem.FindThenScript<UILabel>("Level");

        // The config is looked up only when data exists, so a null in either one leads to the
        // empty branch.
        var role = heroData != null ? ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(heroData.templeteId) : null;

        if (null == heroData || null == role)
        {
            heroHead.gameObject.SetActive(false);
            // An empty slot still gets the quality sprite chosen for an empty quality id.
            quality.spriteName = SpriteUtil.GetHeroQuality(string.Empty);
            job.gameObject.SetVisible(false);
            level.gameObject.SetVisible(false);

            SetStarGrid(0);
        }
        else
        {
            heroHead.gameObject.SetActive(true);
            GameUtil.LoadHeadIcon(heroHead.gameObject, role.battleIcon);
            quality.spriteName = SpriteUtil.GetHeroQuality(heroData.qualityId);
            string jobSprite = HeroMgr.GetHeroJobSpriteName(heroData.templeteId);
            job.gameObject.SetVisible(true);
            job.spriteName = jobSprite;
            level.gameObject.SetVisible(true);
            level.text = heroData.level.ToString();

            SetStarGrid(heroData.starLevel);
        }
    }

    void SetStarGrid(int num)
    {
        Transform starGrid = m_HeroItem.transform.Find("stars");

        // Shows the first num stars. For example, num 3 with five children turns on children 0 to
        // 2, and num 0 hides them all.
        for (int i = 0; i < starGrid.childCount; i++)
        {
            starGrid.GetChild(i).gameObject.SetActive(i < num);
        }

        UITable table = starGrid.GetComponent<UITable>();
        // The table is asked to lay out again because hiding children changes the row.
        table.repositionNow = true;
    }
}
