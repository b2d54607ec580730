/*
 * Lazily created single instance that holds the synced base data of the player's group, plus its
 * own version number. Syn forwards each message to a SynDataSingleHolder and copies the message
 * version only when that holder reports success. Logout sets the version to 0, and ResetVersion
 * sets it to -1.
 */
using System;
using UIEventSystem;

public class GroupBaseDataHolder
{
    private static GroupBaseDataHolder _instance;
    private int version;    //判断是否同步过
    private SynDataSingleHolder<GroupBaseData> dataSingleHolder = new SynDataSingleHolder<GroupBaseData>();

    public static GroupBaseDataHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GroupBaseDataHolder();
            }
            return _instance;
        }
    }

    public GroupBaseDataHolder()
    {
        // Registers the logout listener in the constructor, so the listener exists as soon as
        // Instance first creates the holder.
        UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (typ, arg) =>
        {
            // Re-checks the event name before clearing the version.
            if (typ.Equals(Main.GameMainEvent.OnLogout.ToString()))
            {
                version = 0;
            }
        });
    }

    public int GetVersion()
    {
        return version;
    }

    public GroupBaseData get()
    {
        return dataSingleHolder.get();
    }

    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool result = dataSingleHolder.Syn(msgDataSyn);
        if (result)
        {
            // The version is left unchanged when the sync fails.
            version = msgDataSyn.version;
        }
        return result;
    }

    public void ResetVersion()
    {
        // Sets -1, which is distinct from the 0 set on logout.
        version = -1;
    }
}
