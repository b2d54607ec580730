/*
 * Fills one fixed-equipment cell: quality background, head icon, name, "Lv.N" level and a star
 * row. GrayAll grays the sprite and texture and recolors the name. Awake binds the children by
 * path, so the setters must run after it.
 */
using UnityEngine;

public class PartFettersFixEquipItem : MonoBehaviour
{
    private UISprite qualityBg;
    private UITexture icon;
    private UILabel labelName;
    private UILabel labelLevel;
    private UIGrid starGrid;

    private void Awake()
    {
        qualityBg = gameObject.FindThenScript<UISprite>("bg");
        icon = gameObject.FindThenScript<UITexture>("Texture");
        labelName = gameObject.FindThenScript<UILabel>("Label");
        labelLevel = gameObject.FindThenScript<UILabel>("Level");
        starGrid = gameObject.FindThenScript<UIGrid>("Stars");
    }

    /// <summary>
    /// Resolves a quality id to a background sprite name through BaseQualityInfo, using the COMMON
    /// type.
    /// </summary>
    public void SetQuality(int qualityId)
    {
        string qualitySp = BaseQualityInfo.Instance(qualityId, QualityInfoType.COMMON).GetColortBG();
        qualityBg.spriteName = qualitySp;
    }

    public void SetName(string name)
    {
        labelName.text = name;
    }
    
    public void SetStar(int star)
    {
        // The star count is passed as both count arguments.
        PartStar.UpdateStarShow(starGrid, star, star, EStarSizeType.STAR_MIDDLE);
    }

    public void SetLevel(int level)
    {
        labelLevel.text = string.Format("Lv.{0}", level);
    }

    /// <summary>
    /// The name is re-wrapped from its current text, so SetName should run before GrayAll. A later
    /// SetName replaces the text and drops the gray or orange color tag.
    /// </summary>
    public void GrayAll(bool isGray)
    {
        GameUtil.GraySprite(qualityBg, isGray);
        GameUtil.GrayTexture(icon, isGray);
        string tmpStr = FettersHelper.RemoveBBCode(labelName.text);
        if (isGray)
        {
            labelName.text = string.Format("{0}{1}[-]", "[898989]", tmpStr);
        }
        else
        {
            labelName.text = string.Format("{0}{1}[-]", "[FF7200]", tmpStr);
        }
    }

    public void SetIcon(string iconName)
    {
        GameUtil.LoadHeadIcon(icon, iconName);
    }
}
