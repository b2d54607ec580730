/// <summary>
/// Turns a quality color config id into display strings. Instance takes the shared object for the
/// requested QualityInfoType from QualityInfoFactory and loads the RoleQualityColorCfg for that id
/// into it. When no entry exists, it uses DefaultColorCfg.Default() instead. The object is shared
/// per type, so each Instance call replaces the config that earlier holders of that type read; read
/// the strings right away. Subclasses only change which background string GetColortBG returns.
/// </summary>
public class BaseQualityInfo
{
    protected RoleQualityColorCfg colorCfg;


    public static BaseQualityInfo Instance(int colorCfgId, QualityInfoType qualityInfoType = QualityInfoType.COMMON)
    {
        var instance = QualityInfoFactory.Instance.GetQualityInfoInstance(qualityInfoType);
        instance.SetColorCfg(colorCfgId);
        return instance;
    }


    private void SetColorCfg(int colorCfgId)
    {
        var colorCfg = ICfgHelper<RoleQualityColorCfgHelper, RoleQualityColorCfg>.instance.GetCfg(colorCfgId.ToString());
        if (colorCfg == null)
        {
            colorCfg = DefaultColorCfg.Default();
        }
        this.colorCfg = colorCfg;
    }

    public string GetColorName()
    {
        return colorCfg.ColorName;
    }

    public string GetColor()
    {
        return colorCfg.Color;
    }

    public virtual string GetColortBG()
    {
        return colorCfg.QualityBG;
    }
}

public class CircleQualityInfo : BaseQualityInfo
{
    public override string GetColortBG()
    {
        return colorCfg.MainRoleInBattleBG;
    }
}

public class MagicLittleQuality : BaseQualityInfo
{
    public override string GetColortBG()
    {
        return colorCfg.MagicLittleColor;
    }
}

public class DefaultColorCfg
{
    /// <summary>
    /// The color name is read from the text config entry "49" each time a DefaultColorCfg is
    /// constructed, which happens on every fallback.
    /// </summary>
    private string colorName = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("49").Text;
    private string color = "[ffffff]";
    private string qualityBG = "bg_head_BaiSe";
    private string mainRoleInBattleBG = "player_heand_BaiSe";
    public static RoleQualityColorCfg Default()
    {
        var target = new RoleQualityColorCfg();
        var source = new DefaultColorCfg();
        BeanCopyUtil.Copy(target, source);
        return target;
    }
}
