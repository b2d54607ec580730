/*
 * Holds the fight end figures and notifies one bound view. SetViewData stores values without
 * notifying. Register must precede Fire, which runs the bound update.
 */
using System.Collections.Generic;

public class RBFightEndViewData
{
	ViewDataMonitor m_Monitor;

	public long TotalBlood
	{
		get { return totalBlood; }
	}

	public long RemainBlood
	{
		get { return remainBlood; }
	}

	public List<TagItemInfo> RewardItems
	{
		get { return rewardItems; }
	}

	public long CurrentHurt
	{
		get { return currentHurt; }
	}


	List<TagItemInfo> rewardItems = new List<TagItemInfo>();

	long currentHurt;

	long remainBlood;

	long totalBlood;

	public void Register(System.Action<RBFightEndViewData> updateFunc)
	{
		m_Monitor = new ViewDataMonitor();
		m_Monitor.regAction(() => 
		{
			updateFunc(this); 
		});
	}

	public void Fire()
	{
		m_Monitor.fireUpdate();
	}

	public void SetViewData(long curHurt,long remain,long total,List<TagItemInfo> reward)
	{
		currentHurt = curHurt;
		remainBlood = remain;
		totalBlood = total;
		// The list is stored by reference, so later changes by the caller show through
		// RewardItems.
		rewardItems = reward;
	}



}
