/// <summary>
/// Plain mutable record of one HeadBoxCfg entry's fields, with no behavior.
/// </summary>
public class HeadBoxCfg
{
    public int order;
    public string littleThing;
	public string atlas;
	public string spriteName;
    public string spriteId;
    public string tips;
}
