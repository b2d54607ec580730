/*
 * Keeps a shared list of fetter id changes. Each entry records the new id, an optional previous
 * id, and whether it has been shown in the role panel and in the activation view. The role panel
 * queries pending entries and removes them once their effect has shown, while the activation view
 * only sets a flag on them.
 */
using System.Collections.Generic;

public class FetterIdChangeInfo
{
	private int fromFetterId;
	private int toFetterId;
	
	private FetterType fetterType;
	
	private bool showedInRolePanel;
	private bool showedInActiveView;
	
	/// <summary>
	/// A fromFetterId of 0, which is the default, marks a first activation rather than an upgrade.
	/// </summary>
	public FetterIdChangeInfo(int toFetterId, FetterType fetterType, int fromFetterId = 0)
	{
		this.fromFetterId = fromFetterId;
		this.toFetterId = toFetterId;
		
		this.fetterType = fetterType;
	}

	public FetterType FetterType
	{
		get { return fetterType; }
	}

	public bool ShowedInActiveView
	{
		get { return showedInActiveView; }
		set { showedInActiveView = value; }
	}

	public bool ShowedInRolePanel
	{
		get { return showedInRolePanel; }
		set { showedInRolePanel = value; }
	}

	public int ToFetterId
	{
		get { return toFetterId; }
	}

	public bool IsFirstActiveFetter()
	{
		return fromFetterId == 0;
	}
	
	public bool CanShowInActiveView()
	{
		return fromFetterId == 0 && !showedInActiveView;
	}
}

public class FetterIdChangeMgr
{
	private List<FetterIdChangeInfo> changeList = new List<FetterIdChangeInfo>();

	public FetterIdChangeMgr()
	{
		
	}
	
	public static FetterIdChangeMgr Instance
	{
		get { return SingletonPool.Get<FetterIdChangeMgr>(); }
	}

	public void AddFetterChange(FetterIdChangeInfo changeInfo)
	{
		changeList.Add(changeInfo);
	}

	private void RemoveFetterChangeInfo(FetterIdChangeInfo changeInfo)
	{
		changeList.Remove(changeInfo);
	}

	/// <summary>
	/// Returns the live list itself, so any change a caller makes alters the manager's state.
	/// </summary>
	public List<FetterIdChangeInfo> GetChangeInfo()
	{
		return changeList;
	}

	public bool IsActiveOrUpgradeByNotShowEffect(int fetterId)
	{
		for (int i = 0; i < changeList.Count; i++)
		{
			FetterIdChangeInfo item = changeList[i];
			if (item.ToFetterId == fetterId && !item.ShowedInRolePanel)
			{
				return true;
			}
		}
		return false;
	}

	public void ShowedEffectInRolePanel(int fetterId)
	{
		// The loop runs backwards so that removing an entry does not shift entries not yet
		// visited; every entry with this target id is removed.
		for (int i = changeList.Count - 1; i >= 0; i--)
		{
			FetterIdChangeInfo item = changeList[i];
			if (item.ToFetterId == fetterId)
			{
				RemoveFetterChangeInfo(item);
			}
		}	
	}

	public void ShowedInActiveView(int fetterId)
	{
		for (int i = changeList.Count - 1; i >= 0; i--)
		{
			FetterIdChangeInfo item = changeList[i];
			if (item.ToFetterId == fetterId)
			{
				item.ShowedInActiveView = true;
			}
		}	
	}
	
	/// <summary>
	/// When target ids are duplicated, only the earliest entry decides; an unknown id gives false.
	/// </summary>
	public bool IsFirstActiveFetter(int fetterId)
	{
		for (int i = 0; i < changeList.Count; i++)
		{
			FetterIdChangeInfo item = changeList[i];
			if (item.ToFetterId == fetterId)
			{
				return item.IsFirstActiveFetter();
			}
		}
		return false;
	}
}
