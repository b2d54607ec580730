/*
 * Config row for a fixed equipment: ID, name, icon, equipment type, four plan IDs for level cost,
 * level, quality and star, how experience is consumed, and the awaken name, icon and texts. Id,
 * Name, IconId, FixEquipType, AwakenIconId, ExpCostType and CostPerExp have setters; all other
 * members are get-only.
 */
using GameFramework;

public class FixEquipCfg
{
    #region member properties

    int id;

    string name;

    string iconId;

    int fixEquipType; //装备类型

    int levelCostPlanId;

    int levelPlanId;

    int qualityPlanId;

    int starPlanId;

    string awakenName;

    string awakenIconId;

    int expCostType; //消耗类型(1道具槽，2装备槽)

    int costPerExp; //一个物品用来升级所给予的经验值

    string awakenTitle;

    string awakenBeforeDec;

    string awakenAfterDec;

    string awakenBeforeTitle;

    string awakenAfterTitle;


    #endregion

    #region accessor
    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public string IconId
    {
        get { return iconId; }
        set { iconId = value; }
    }
    public int FixEquipType
    {
        get { return fixEquipType; }
        set { fixEquipType = value; }
    }

    /// <summary>
    /// The plan IDs and the awaken name and texts have no setter, and the class never assigns their
    /// fields.
    /// </summary>
    public int LevelCostPlanId { get { return levelCostPlanId; } }

    public int LevelPlanId { get { return levelPlanId; } }

    public int QualityPlanId { get { return qualityPlanId; } }

    public int StarPlanId { get { return starPlanId; } }

    public string AwakenName { get { return awakenName; } }

    public string AwakenIconId
    {
        get { return awakenIconId; }
        set { awakenIconId = value; }
    }
    public int ExpCostType
    {
        get { return expCostType; }
        set { expCostType = value; }
    }

    public int CostPerExp
    {
        get { return costPerExp; }
        set { costPerExp = value; }
    }

    public string AwakenTitle { get { return awakenTitle; } }

    public string AwakenBeforeDec { get { return awakenBeforeDec; } }

    public string AwakenAfterDec { get { return awakenAfterDec; } }

    public string AwakenBeforeTitle { get { return awakenBeforeTitle; } }

    public string AwakenAfterTitle { get { return awakenAfterTitle; } }

    #endregion
}
