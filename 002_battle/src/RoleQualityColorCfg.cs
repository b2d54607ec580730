/*
 * Holds one quality's display data: its number, colour name, colour tag, background images and a
 * fragment frame colour. These are exposed through getters only, and nothing in this class assigns
 * the fields.
 */
using Common;


public class RoleQualityColorCfg
{
    private int quality;
    private string colorName;
    private string color;
    private string qualityBG;
    private string mainRoleInBattleBG;
    //魔剑碎片底框颜色
    private string magicLittleColor;


    public string MagicLittleColor
    {
        get { return magicLittleColor; }
    }

    public string MainRoleInBattleBG
    {
        get { return mainRoleInBattleBG; }
    }


    public string QualityBG
    {
        get { return qualityBG; }
    }


    public int Quality
    {
        get { return quality; }
    }

    public string ColorName
    {
        get { return colorName; }
    }

    public string Color
    {
        get { return color; }
    }

}
