/*
 * Holds the player's temporary game data and applies sync messages to it. Syn logs how the
 * combined fight value changed. Only when the value rises does it raise a FightUpdate UI event
 * with the new total and the gain.
 */
using System.Collections.Generic;

public class UserTmpGameDataHolder
{
	private SynDataSingleHolder<UserTmpGameData> dataSingleHolder = new SynDataSingleHolder<UserTmpGameData>();
	public static UserTmpGameDataHolder Instance
	{
		get
		{
			return SingletonPool.Get<UserTmpGameDataHolder>();
		}
	}
	public UserTmpGameDataHolder()
	{
	}
	public int getVersion()
	{
		return this.dataSingleHolder.getVersion();
	}
	public UserTmpGameData get()
	{
		return this.dataSingleHolder.get();
	}
	public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
	{
		// Stays 0 when no data existed before the sync, so the first sync reports the whole total
		// as its gain.
		int oldFightingAll = 0;
		if (this.get() != null)
		{
			oldFightingAll = this.get().FightingAll;
		}
		bool result = this.dataSingleHolder.Syn(msgDataSyn);
		if (this.get().FightingAll == oldFightingAll)
		{
			GameDebug.Log(new object[]
			{
				"UserTmpGameDataHolder Syn Data Error,,the fightvalue is same....."
			});
		}
		else if (this.get().FightingAll < oldFightingAll)
		{
			GameDebug.Log(new object[]
			{
				"UserTmpGameDataHolder Syn Data ,the fightvalue is decrease or reduce ....."
			});
		}
		else
		{
			GameDebug.Log(new object[]
			{
				string.Concat(new object[]
				{
					"UserTmpGameDataHolder Syn Data true ,end fightvalue is :",
					this.get().FightingAll,
					"  ,,addfightvalue is :",
					this.get().FightingAll - oldFightingAll
				})
			});
			// The event payload is [new total, gain]. For example, going from 1000 to 1200 sends
			// [1200, 200].
			List<int> list = new List<int>();
			list.Add(this.get().FightingAll);
			list.Add(this.get().FightingAll - oldFightingAll);
			UIEventSystem.UIEventMgr.Raise(RoleData.RoleUpdateEvent.FightUpdate.ToString(), list);
		}
		return result;
	}
}
