/*
 * Holds the exchange popup's state: a choice count that callers keep between the fixed limits 0
 * and 99, the hero model id, a fixed common soul item id, and the hero's soul stone id.
 */
using GameFramework;

public partial class CommonSoulViewData : ViewData
{
    const int maxLimit = 99;
    const int minLimit = 0;

    public int MaxLimit
    {
        get { return maxLimit; }
    }

    public int MinLimit
    {
        get { return minLimit; }
    }

    private int commonSoulId;

    private int heroSoulId = 0;

    private int choiceNum;

    private int heroModelId = 0;
    private CONFIG_role.RoleCfg roleCfg;
    public int HeroModelId
    {
        get { return heroModelId; }
            set
        {
            heroModelId = value;
        }
    }
    

    public int ChoiceNum
    {
        get { return choiceNum; }
        set { choiceNum = value; }
    }

    public int CommonSoulId
    {
        get { return 806588; }
    }

    public int HeroSoulId
    {
        get
        {
            // Looked up from role config by the model id as a string on every read, so a new
            // HeroModelId takes effect immediately.
            roleCfg = RoleCfgHelper.instance.GetByModelId(heroModelId.ToString());
            return roleCfg.soulStoneId;
        }
    }

    public void ResetNum()
    {
        // Returns the count to MinLimit, which is 0.
        choiceNum = MinLimit;
    }

}
