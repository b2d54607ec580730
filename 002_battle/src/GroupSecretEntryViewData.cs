/*
 * Holds the data for the secret realm entry view: key counts, realm entries and panel depth.
 * SetViewData only stores values, so a caller must call Fire afterwards to push them to the update
 * function given to Register.
 */
using System;
using System.Collections.Generic;

public class GroupSecretEntryViewData
{
    private ViewDataMonitor m_Monitor;
    //当前钥匙2/3
    private int limitKeyRecoverTimes;
    //当前钥匙数量
    private int curKeyCount;
    //秘境数据
    private List<SecretBaseInfoDetail> secretData = new List<SecretBaseInfoDetail>();
    //秘境祈愿的面板层级
    private int viewPanelDepth;

    public int ViewPanelDepth { get { return viewPanelDepth; } }

	public List<SecretBaseInfoDetail> SecretData
	{
		get
		{
			return secretData;
		}
	}

    public int CurKeyCount
    {
        get
        {
            return curKeyCount;
        }
    }

    public int LimitKeyRecoverTimes
    {
        get
        {
            return limitKeyRecoverTimes;
        }
    }

    //注入视图函数
    public void Register(Action<GroupSecretEntryViewData> updateFunc)
    {
        // Each call makes a new monitor, replacing any earlier registration; Register must precede
        // Fire, which uses the monitor.
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() => { updateFunc(this); }); 
    }

    //触发事件
    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    //设置新的数据
    public void SetViewData(List<SecretBaseInfoDetail> data, int total, int cur, int depth)
    {
        // Keeps the caller's list itself rather than a copy.
        this.secretData = data;
        this.limitKeyRecoverTimes = total;
        this.curKeyCount = cur;
        this.viewPanelDepth = depth;
    }




}
