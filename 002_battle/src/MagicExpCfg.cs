/// <summary>
/// Plain field container with no behaviour, holding per-level values such as exp, cost and fullExp.
/// </summary>
public class MagicExpCfg
{
    public int level;
    public string goodsId;
    public int factor;
    public int exp;
    public int moneyType;
    public int cost;
    public int fullExp;
}
