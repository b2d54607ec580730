/// <summary>
/// Holds one vitality task row from config, with getters only and no assignments to its fields. The
/// view uses Count as the target, Title as a format string for that target, GiftId as the default
/// reward, Id in the reward request, GoToType for the go-to button and Sort for row order.
/// </summary>
public class ActivityVitalityTypeSubCfg
{
    private int parentId;
    private int sort;
    private int id;
    private GoToType goToType;
    private int count;
    private string giftId;
    private string title;
    private string endTimeStr;
    private string startTimeStr;

    public int ParentId
    {
        get { return parentId; }
    }

    public int Sort
    {
        get { return sort; }
    }

    public int Id
    {
        get { return id; }
    }

    public GoToType GoToType
    {
        get { return goToType; }
    }

    public int Count
    {
        get { return count; }
    }

    public string GiftId
    {
        get { return giftId; }
    }

    public string Title
    {
        get { return title; }
    }

    public string StartTimeStr
    {
        get { return startTimeStr; }
    }

    public string EndTimeStr
    {
        get { return endTimeStr; }
    }
}
