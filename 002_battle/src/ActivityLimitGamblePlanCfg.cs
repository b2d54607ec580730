/// <summary>
/// One draw plan row. Only MoneyNum and RecoverTime are read in the code shown.
/// </summary>
public class ActivityLimitGamblePlanCfg
{
    string dropType;
    string levelSegment;
    int moneyNum;
    string openCondition;
    int recoverTime;
    int dropItemCount;
    string ordinaryFreePlan;
    string ordinaryPlan;
    string guaranteeCheckNum;
    string guaranteePlan;

    public string DropType { get { return dropType; } }
    public string LevelSegment { get { return levelSegment; } }
    public int MoneyNum { get { return moneyNum; } }
    public string OpenCondition { get { return openCondition; } }
    public int RecoverTime { get { return recoverTime; } }
    public int DropItemCount { get { return dropItemCount; } }
    public string OrdinaryFreePlan { get { return ordinaryFreePlan; } }
    public string OrdinaryPlan { get { return ordinaryPlan; } }
    public string GuaranteeCheckNum { get { return guaranteeCheckNum; } }
    public string GuaranteePlan { get { return guaranteePlan; } }
}
