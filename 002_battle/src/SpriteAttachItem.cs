/// <summary>
/// 没有解锁的表现，只包含配置表里的属性
/// </summary>
public class SpriteAttachItem
{
    /// <summary>
    /// Attachment id, used as the config key and to match slots against synced records.
    /// </summary>
    private int spriteAttachId;

    public int SpriteAttachId
    {
        get { return spriteAttachId; }
        set { spriteAttachId = value; }
    }

    /// <summary>
    /// Combined with plan ids to find cost and attribute rows.
    /// </summary>
    private int level;

    public int Level
    {
        get { return level; }
        set { level = value; }
    }

    private long exp;

    public long Exp
    {
        get { return exp; }
        set { exp = value; }
    }

}
