/*
 * Fills one magic-equipment cell with quality sprite, icon, name, "Lv.N" level and stars. Unlike
 * the fixed-equipment cell, it receives the quality sprite name directly. Awake binds the children
 * by path.
 */
using UnityEngine;

public class PartFettersMagicItem : MonoBehaviour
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
    /// Takes a ready sprite name rather than a quality id.
    /// </summary>
    public void SetQuality(string qualityIcon)
    {
        qualityBg.spriteName = qualityIcon;
    }

    public void SetName(string name)
    {
        labelName.text = name;
    }
    
    public void SetStar(int star, bool isGray)
    {
        // The star count is passed as both count arguments.
        PartStar.UpdateStarShow(starGrid, star, star, EStarSizeType.STAR_MIDDLE);
    }

    public void SetLevel(int level)
    {
        labelLevel.text = string.Format("Lv.{0}", level);
    }

    /// <summary>
    /// Rebuilds the name from its current text with markup stripped: gray when dimmed, orange
    /// otherwise. SetName should therefore run first.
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
