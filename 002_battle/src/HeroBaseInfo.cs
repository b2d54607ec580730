/// <summary>
/// Exposes getters only; nothing in this class assigns the fields, so each reads as its default (0
/// or null) unless set elsewhere.
/// </summary>
public class HeroBaseInfo 
{
    private int level;

    private string quality;

    private int star;

    private string tmpId;

    /// <summary>
    /// 佣兵等级
    /// </summary>
    public int Level { get { return level; } }

    /// <summary>
    /// 品质
    /// </summary>
    public string Quality { get { return quality; } }

    /// <summary>
    /// 星级
    /// </summary>
    public int Star { get { return star; } }

    /// <summary>
    /// 佣兵Id
    /// </summary>
    public string TmpId { get { return tmpId; } }
}
