/*
 * Holds the main dungeon screen's chapter configs, today's integral and its currency for a view.
 * Register binds the view callback, and Fire does nothing until Register has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIUnendinVWarViewData  {
	/// <summary>
	/// The m_ monitor.
	/// </summary>
	private ViewDataMonitor m_Monitor;

	public List<MagicChapterCfg> chapterDatas;
	public int todyIntegral;
	public int magicMoney;

	public void Register(Action<UIUnendinVWarViewData> updateFunc)
	{
		m_Monitor = new ViewDataMonitor();
		//设置回调方法
		m_Monitor.regAction(() =>
			{
				updateFunc(this);
			});

	}
	/// <summary>
	/// Fire this instance.
	/// </summary>
	public void Fire()
	{
		if(m_Monitor != null)
		{
			m_Monitor.fireUpdate();
		}
	}

	public void refreshIntegral(int totalinter, int money)
	{
		// The first argument, named totalinter, is stored as todyIntegral.
		todyIntegral = totalinter;
		magicMoney = money;
	}

	public void setChapterInfo(List<MagicChapterCfg> data)
	{
		// The list is stored by reference, not copied.
		chapterDatas = data;
	}
}
