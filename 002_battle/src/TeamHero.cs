/// <summary>
/// 队伍英雄数据
/// </summary>
public class TeamHero
{
    //英雄模板ID
    private string templateId;
    //模型ID
    private int modeId;
    //等级
    private int level;
    //星级
    private int starLevel;
    //品阶ID
    private string qualityId;
    //经验
    private long exp;

    /// <summary>
    /// Fields start at defaults (null strings, zero numbers) until set through the properties; no
    /// value is checked.
    /// </summary>
    public TeamHero()
    {
    }

    /// <summary>
    /// UITeamHeroItem uses this id as the key for the role config.
    /// </summary>
    public string TemplateId
    {
        get { return templateId; }
        set { templateId = value; }
    }

    public int ModeId
    {
        get { return modeId; }
        set { modeId = value; }
    }

    public int Level
    {
        get { return level; }
        set { level = value; }
    }

    /// <summary>
    /// UITeamHeroItem passes this value as both star arguments to the star display.
    /// </summary>
    public int StarLevel
    {
        get { return starLevel; }
        set { starLevel = value; }
    }

    /// <summary>
    /// Turned into a sprite name by SpriteUtil.GetHeroQuality.
    /// </summary>
    public string QualityId
    {
        get { return qualityId; }
        set { qualityId = value; }
    }

    public long Exp
    {
        get { return exp; }
        set { exp = value; }
    }
}
