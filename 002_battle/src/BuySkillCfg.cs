/// <summary>
/// One skill point purchase entry: the cost and points for a given purchase count.
/// </summary>
public class BuySkillCfg
{
    //数量
    public int times;
    //花费
    public int needPurse;
    //技能点
    public int skillpoint;
}
