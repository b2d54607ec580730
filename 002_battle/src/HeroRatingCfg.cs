/// <summary>
/// Read-only holder of a hero rating's icon id, asset directory, and big and small icon file names,
/// which HeroRatingData joins into load paths.
/// </summary>
public class HeroRatingCfg
{
    private int iconId;
    private string dirPath;
    private string bigIcon;
    private string icon;

    public int IconId
    {
        get
        {
            return iconId;
        }
    }

    public string DirPath
    {
        get
        {
            return dirPath;
        }
    }

    public string BigIcon
    {
        get
        {
            return bigIcon;
        }
    }

    public string Icon
    {
        get
        {
            return icon;
        }

    }
}
