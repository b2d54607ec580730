/// <summary>
/// Data of one army info view: the team its top, middle and bottom parts show.
/// </summary>
public class UIArmyInfoViewData
{
    private ArmyInfoSimple armyInfoSimple;

    public UIArmyInfoViewData()
    {

    }

    public ArmyInfoSimple ArmyInfoSimple
    {
        get { return armyInfoSimple; }
        set { armyInfoSimple = value; }
    }
}
