/*
 * Holds the latest mine, defender team and key counts for the enemy panel, and replays them to a
 * registered view through a ViewDataMonitor. SetViewData only stores the values, and Fire pushes
 * them to the view.
 */
using groupSecret;
using UnityEngine;

public class GroupSecretEnermyViewData
{
	private ViewDataMonitor m_Monitor;
	
	private SecretBaseInfoSynData secretData;
	public SecretTeamInfoSynData TeamInfo
	{
		get
		{
			return teamInfo;
		}
	}
	
	private SecretTeamInfoSynData teamInfo;
	
	public SecretBaseInfoSynData SecretData
	{
		get
		{
			return secretData;
		}
	}
	
	// 总次数
    private int limitKeyRecoverTimes;
	
	public int CurKeyCount
	{
		get
		{
			return curKeyCount;
		}
	}
	
	// 剩余次数
    private int curKeyCount;
	
	public int LimitKeyRecoverTimes
	{
		get
		{
			return limitKeyRecoverTimes;
		}
	}

	/// <summary>
	/// Each call creates a new monitor, dropping earlier handlers, and it must come before Fire,
	/// which uses m_Monitor.
	/// </summary>
	public void Register(System.Action<GroupSecretEnermyViewData> updateFunc)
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

	public void SetViewData(SecretBaseInfoSynData data,SecretTeamInfoSynData team,int total, int cur)
	{
		teamInfo = team;
		secretData = data;
		limitKeyRecoverTimes = total;
		curKeyCount = cur;
	}
}
