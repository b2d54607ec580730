/// <summary>
/// Whether the server has closed the new-player guide for this account; while it is closed no guide
/// starts when a view opens (GuidanceMgr.onActiveView).
/// </summary>
public class NewGuideClosureHolder
{
    public static NewGuideClosureHolder Instance
    {
        get
        {
            return SingletonPool.Get<NewGuideClosureHolder>();
        }
    }

    public bool isClose;
}
