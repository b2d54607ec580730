
/// <summary>
/// Exposes the private title key read-only through UserTitleID.
/// </summary>
public class FSUserFightingGrowthData
{
    string _currentTitleKey;

    public string UserTitleID
    {
        get { return _currentTitleKey; }
    }
}
