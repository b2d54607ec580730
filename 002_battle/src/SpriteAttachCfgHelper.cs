
/// <summary>
/// Holds one read-only row of the sprite attachment table: an id, a name, an icon, level, quality
/// and three plan ids that point into the level-cost, level-attribute and unlock tables. The
/// properties only have getters, so rows come from the table loader. The paired helper reloads the
/// table from the path that ConfigMgr supplies.
/// </summary>
public class SpriteAttachCfg
{
    private int key;

    public int Key
    {
        get { return key; }
        
    }

    private int id;

    public int Id
    {
        get { return id; }
        
    }

    private string name;

    public string Name
    {
        get { return name; }
        
    }

    private string iconId;

    public string IconId
    {
        get { return iconId; }
        
    }

    private int levelCostPlanId;

    public int LevelCostPlanId
    {
        get { return levelCostPlanId; }
        
    }

    private int levelPlanId;

    public int LevelPlanId
    {
        get { return levelPlanId; }
        
    }

    private int unlockPlanId;

    public int UnlockPlanId
    {
        get { return unlockPlanId; }
        
    }

    private int level;

    public int Level
    {
        get { return level; }
        
    }

    private int quality;

    public int Quality
    {
        get { return quality; }
        
    }

    private string preSprite;

    public string PreSprite
    {
        get { return preSprite; }
        
    }

}

/// <summary>
/// Rows are fetched by their id as a string, for example GetCfg(item.SpriteAttachId.ToString()) in
/// the full view.
/// </summary>
public class SpriteAttachCfgHelper : ICfgHelper<SpriteAttachCfgHelper, SpriteAttachCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_SpriteAttachCfg);
    }
}
