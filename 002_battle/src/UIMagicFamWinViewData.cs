/*
 * Holds the victory popup's values and pushes them to the view. refreshData stores them and
 * derives the star multiplier, Register binds the view callback to a new monitor, and Fire
 * triggers it once Register has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;

//胜利小界面的前端数据
public class UIMagicFamWinViewData  {
    //注册监听
    private ViewDataMonitor m_Monitor;
	//传递给前端的主要数据信息
	public int level;
	public int starNum;
	public int coin;
	public int exp;
	public int integral;
	public List<tagItemData> winReward;
	public float currentMultiple;

    //直接赋值，注册监听
    public void Register(Action<UIMagicFamWinViewData> updateFunc)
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
    public void refreshData(int lv, int s, int c,int e,int i,List<tagItemData> rewards)
    {
		level = lv;
		//关卡主数据
		starNum = s;
		// Stars map to a multiplier of 1, 1.5 or 2.5; for example, 3 stars with an integral of 20
		// show 50. Any other star count leaves currentMultiple at its previous value, which is 0
		// on a new object.
		switch (starNum)
		{
		case 1:
			currentMultiple = 1f;
			break;
		case 2:
			currentMultiple = 1.5f;
			break;
		case 3:
			currentMultiple = 2.5f;
			break;
		}
		coin = c;
		exp = e;
		integral = i;
		winReward = rewards;
    }
}
