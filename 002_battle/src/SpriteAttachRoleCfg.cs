
/// <summary>
/// Loads the per-role sprite attachment table from the path that ConfigMgr supplies. Each
/// SpriteAttachRoleCfg row pairs a role id with six integer slot values, SpriteItem1 to
/// SpriteItem6. That is the same count as the six slot displays in the full view. All properties
/// are read-only getters, so rows come only from the table loader.
/// </summary>
public class SpriteAttachRoleCfgHelper : ICfgHelper<SpriteAttachRoleCfgHelper, SpriteAttachRoleCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_SpriteAttachRoleCfg);
    }
}
public class SpriteAttachRoleCfg
{
    private string roleId;

    public string RoleId
    {
        get { return roleId; }
        
    }

    private int spriteItem1;

    public int SpriteItem1
    {
        get { return spriteItem1; }
        
    }

    private int spriteItem2;

    public int SpriteItem2
    {
        get { return spriteItem2; }
        
    }

    private int spriteItem3;

    public int SpriteItem3
    {
        get { return spriteItem3; }
        
    }

    private int spriteItem4;

    public int SpriteItem4
    {
        get { return spriteItem4; }
        
    }

    private int spriteItem5;

    public int SpriteItem5
    {
        get { return spriteItem5; }
        
    }

    private int spriteItem6;

    public int SpriteItem6
    {
        get { return spriteItem6; }
        
    }


}
