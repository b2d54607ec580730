/// <summary>
/// A hero as the army views show it: id, model, level, star, quality, fighting and its current
/// life and energy.
/// </summary>
public class ArmyHeroSimple
{
    private string id;
    private int modeId;
    private int level;
    private int starLevel;
    private string qualityId;
    private int fighting;
    private CurAttrData curAttrData;

    public ArmyHeroSimple()
    {

    }

    public string Id
    {
        get { return id; }
        set { id = value; }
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
    public int StarLevel
    {
        get { return starLevel; }
        set { starLevel = value; }
    }
    public string QualityId
    {
        get { return qualityId; }
        set { qualityId = value; }
    }
    public int Fighting
    {
        get { return fighting; }
        set { fighting = value; }
    }
    public CurAttrData CurAttrData
    {
        get { return curAttrData; }
        set { curAttrData = value; }
    }

    /// <summary>
    /// The role config key, as RoleBaseInfo forms it: model id and star level.
    /// </summary>
    public string TemplateId
    {
        get { return string.Format("{0}_{1}", modeId, starLevel); }
    }
}
