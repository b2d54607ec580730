/*
 * Carries the sweep popup's item list and score to the view. refreshData stores them, Register
 * binds the view's update callback to a new monitor, and Fire triggers it, which needs Register to
 * have run first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;


//扫荡奖励的前端数据
public class UIMagicFamSweepViewData
{
    //注册监听
    private ViewDataMonitor m_Monitor;
	//存储道具信息的List
	public List<TagItemInfo> RewardDatas;
	//获得的积分和星级
	public int gotScores;
    //直接赋值，注册监听
    public void Register(Action<UIMagicFamSweepViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
            {
                updateFunc(this);
            });
    }
    //发布
    public void Fire()
    {
        m_Monitor.fireUpdate();
    }
    //刷新数据，加入道具列表和积分
    public void refreshData(List<TagItemInfo> data,int score)
    {
        // The list is stored by reference, not copied.
        RewardDatas = data;
        gotScores = score;
    }
}
