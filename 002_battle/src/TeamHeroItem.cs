/*
 * Fills one hero slot in a team display from server hero data. It can show the hero's head icon,
 * quality frame, level and stars, or it can hide the head to stand for an unknown hero.
 */
using NSGameData;
using UnityEngine;

public class TeamHeroItem
{
    private GameObject m_HeroItem;

    public TeamHeroItem(GameObject item)
    {
        this.m_HeroItem = item;
    }

    public void SetData(PeakArenaService.HeroData heroData)
    {
        // A wrapper built around a null object does nothing in either method.
        if (this.m_HeroItem == null)
        {
            return;
        }
        tagRoleData heroByTempId = GameData.Instance.GetHeroByTempId(heroData.templeteId);
        // The role config for the template id gives the battle icon that is loaded into
        // Head/HeadImage.
        CONFIG_role.RoleCfg cfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(heroData.templeteId);
        GameObject component = this.m_HeroItem.FindCom("Head/HeadImage");
        GameUtil.LoadHeadIcon(component, cfg.battleIcon, ViewID.Invaild);
        UISprite comUpwards = this.m_HeroItem.transform.Find("Head/Quality").gameObject.GetComponent<UISprite>();
        comUpwards.spriteName = SpriteUtil.GetHeroQuality(heroData.qualityId);

        string heroJobSpriteName = HeroMgr.GetHeroJobSpriteName(heroData.templeteId);
        UILabel label = this.m_HeroItem.transform.Find("Head/Level").gameObject.GetComponent<UILabel>();
        label.text = heroData.level.ToString();
        // Turns on the first starLevel children of Head/stars, so starLevel 3 turns on children 0
        // to 2; any stars after those are left as they were.
        for (int i = 0; i < heroData.starLevel; i++)
        {
            this.m_HeroItem.transform.Find("Head/stars").GetChild(i).gameObject.SetActive(true);
        }
    }

    public void SetUnknown()
    {
        if (this.m_HeroItem == null)
        {
            return;
        }
        // Only the Head child is hidden; the slot object itself stays active.
        this.m_HeroItem.transform.Find("Head").gameObject.SetActive(false);
    }
}
