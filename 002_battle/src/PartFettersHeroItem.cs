/*
 * Fills one hero cell in the fetter list. Each setter takes a gray flag, which dims the quality
 * sprite and icon and switches the name color between orange and gray. Awake binds the children by
 * path.
 */
using UnityEngine;

internal class PartFettersHeroItem : MonoBehaviour
{
    private static GameObject partFettersHeroItem;

    private UISprite qualityBg;
    private UITexture icon;
    private UILabel name;
    private UILabel level;
    private UIGrid starGrid;
    /// <summary>
    /// Read from CodeChineseCfg entry "194" once, when the class is first initialized. SetLevel
    /// passes the level into this format string.
    /// </summary>
    private static string LEVEL_STR = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("194").Text;

    /// <summary>
    /// Asset path of the prefab this component sits on.
    /// </summary>
    public static string GetPrefab()
    {
        return "Assets/UIPrefab/MainCity/RoleInfo/Role/Base/Part_FettersHeroItem.prefab";
    }

    private void Awake()
    {
        qualityBg = gameObject.FindThenScript<UISprite>("bg");
        icon = gameObject.FindThenScript<UITexture>("Texture");
        name = gameObject.FindThenScript<UILabel>("Label");
        level = gameObject.FindThenScript<UILabel>("Level");
        starGrid = gameObject.FindThenScript<UIGrid>("Stars");
    }

    public void SetQuality(string qualityIcon, bool isGray)
    {
        qualityBg.spriteName = qualityIcon;
        GameUtil.GraySprite(qualityBg, isGray);
    }

    public void SetIcon(string icon, bool isGray)
    {
        GameUtil.LoadHeadIcon(this.icon, icon);
        GameUtil.GrayTexture(this.icon, isGray);
    }

    public void SetName(string name, bool isGray)
    {
        string prefix = !isGray ? "[FF7200]" : "[898989]";
        this.name.text = string.Format("{0}{1}[-]", prefix, name);
    }

    public void SetStar(int star, bool isGray)
    {
        // The star count is passed as both count arguments.
        PartStar.UpdateStarShow(starGrid, star, star, EStarSizeType.STAR_MIDDLE2);
    }

    public void SetLevel(int level)
    {
        // A level of zero or below hides the level label instead of showing it.
        if (level <= 0)
        {
            this.level.gameObject.SetActive(false);
            return;
        }
        else
        {
            this.level.gameObject.SetActive(true);
        }

        this.level.text = string.Format(LEVEL_STR, level);
    }

    public void GrayAll(bool isGray)
    {
        GameUtil.GraySprite(qualityBg, isGray);
        GameUtil.GrayTexture(icon, isGray);
    }

    public void SetClickAction(System.Action act)
    {
        // Assigning onClick replaces any earlier handler, so only the last action set is kept.
        gameObject.GetEvtListener().onClick = a =>
        {
            act.DoOnceNull();
        };
    }
}
