
/// <summary>
/// Level cost table row in which ExpNeed is the experience for one plan and level;
/// FixExpEquipCostData looks rows up by the key "planId_level".
/// </summary>
public class FixExpEquipLevelCost
{
    #region member properties

    string id;

    int planId;

    int level;

    int expNeed;

    #endregion

    #region accessor

    public string Id
    {
        get
        {
            return id;
        }
    }

    public int PlanId
    {
        get
        {
            return planId;
        }
    }

    public int Level
    {
        get
        {
            return level;
        }
    }

    public int ExpNeed
    {
        get
        {
            return expNeed;
        }
    }

    #endregion
}
