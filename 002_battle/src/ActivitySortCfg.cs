/// <summary>
/// Config row mapping an activity main-type key to its sort number.
/// </summary>
public class ActivitySortCfg
{

    private string mainType;
    private int sortNum;

    public string MainType
    {
        get { return mainType; }
    }

    public int SortNum
    {
        get { return sortNum; }
    }

}
