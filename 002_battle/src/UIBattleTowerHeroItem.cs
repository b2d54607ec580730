/*
 * Shows one hero of a ranked lineup: its quality frame, head icon and stars, plus a level text
 * only for the main role. Awake finds the widgets that UpdateItem fills.
 */
using NSGameData;
using UnityEngine;
using BattleTowerServer;

public class UIBattleTowerHeroItem : MonoBehaviour
{
    UILabel labelLevel;
    UISprite spriteQuality;
    GameObject iconGo;

    UIGrid starGrid;

    void Awake()
    {
        var gameObject = this.gameObject;
        labelLevel = gameObject.FindThenScript<UILabel>("Level");
        spriteQuality = gameObject.FindThenScript<UISprite>("Quality");
        iconGo = gameObject.FindCom("Icon");

        starGrid = gameObject.FindThenScript<UIGrid>("Stars");

    }

    public void UpdateItem(IRankingHeroInfoMsg infoMsg)
    {
        string qualityStr;
        // Only the main role gets a level label, prefixed by text config entry 197. Other heroes
        // have the label cleared, so a reused slot shows no old level.
        if (infoMsg.isMainRole)
        {
            labelLevel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + infoMsg.level.ToString();

            qualityStr = SpriteUtil.GetHeroQuality(infoMsg.qualityId);

        }
        else
        {
            labelLevel.text = string.Empty;

            qualityStr = SpriteUtil.GetHeroQuality(infoMsg.qualityId);
        }
        spriteQuality.spriteName = qualityStr;

        GameUtil.LoadHeadIcon(iconGo, infoMsg.heroId, ViewID.Invaild);

        // The star count is passed as both arguments, and the main role uses the role star size.
        PartStar.UpdateStarShow(starGrid, infoMsg.starNum, infoMsg.starNum, infoMsg.isMainRole ? EStarSizeType.STAR_ROLE : EStarSizeType.STAR_MIDDLE);
    }

    void resetStars()
    {

    }
}
