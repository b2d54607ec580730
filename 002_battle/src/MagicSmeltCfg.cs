/// <summary>
/// Plain field container holding a quality value together with num and cost.
/// </summary>
public class MagicSmeltCfg
{
    public int quality;
    public int num;
    public int cost;
}
