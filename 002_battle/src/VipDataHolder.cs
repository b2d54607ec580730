/*
 * Holds the player's VIP data through a synchronized single-value holder, with a lazily created
 * shared instance. VipData exposes the privilege values, the gift-taken flags, the user id and the
 * last refresh time only as read-only properties. Each sync rebuilds VipMgr's privilege table from
 * the synced data.
 */
using System.Collections.Generic;

public class VipData
{
    private string userId;
	private long lastRefreshTime;
    /// <summary>
    /// Privilege values keyed by privilege kind. This is the map handed to VipMgr on each sync.
    /// </summary>
    private Dictionary<ePrivilegeDef, int> privilege = new Dictionary<ePrivilegeDef, int>();
    private Dictionary<int, bool> vipGiftTaken = new Dictionary<int, bool>();

    public Dictionary<int, bool> VipGiftTaken
    {
        get { return vipGiftTaken; }
    }

	public string UserId
	{
		get	{ return userId;}
	}

	public Dictionary<ePrivilegeDef, int> Privilege
	{
		get {return privilege;}	
	}

	public long LastRefreshTime
	{
		get	{	return lastRefreshTime;	}
	}
}

public class VipDataHolder
{
	private static VipDataHolder _instance;

	// Singletone
	public static VipDataHolder Instance 
	{
		get {
			if(_instance == null)
			{
				_instance = new VipDataHolder();
			}
			return _instance;	
		}
	}

	private SynDataSingleHolder<VipData> dataSingleHolder = new SynDataSingleHolder<VipData>();

	public int GetVersion()
	{
		return dataSingleHolder.getVersion();
	}

	public VipData get()
	{
		return dataSingleHolder.get();
	}

    /// <summary>
    /// The privilege table is rebuilt after every sync, even when Syn reports nothing new. The
    /// return value only tells the caller whether new data arrived.
    /// </summary>
    public bool SynData(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool havenew = dataSingleHolder.Syn(msgDataSyn);

        //初始化VIP特权表
        InitPrivilege();

        return havenew;
    }

    //初始化VIP特权表
    private void InitPrivilege()
    {
        VipMgr.instance.InitPrivilegeTable(dataSingleHolder.get().Privilege);
    }
}
