/*
 * Shared state between ReleaseSkillTipsLogic and its view: the target object, hero and copy ids,
 * and a monitor that pushes updates to the view. Cfg is looked up again on every read and is never
 * cached.
 */
using System;
using UnityEngine;

public class ReleaseSkillTipsViewData
{
	private ViewDataMonitor monitor;

	private int heroModelId;

	private GameObject targetGO;

	private float showViewDelay;

	private int copyId;

	public int CopyId
	{
		get
		{
			return this.copyId;
		}
		set
		{
			this.copyId = value;
		}
	}

	public int HeroModelId
	{
		get
		{
			return this.heroModelId;
		}
		set
		{
			this.heroModelId = value;
		}
	}

	public void Register(System.Action UpdateFunc)
	{
		// Each call replaces the monitor and drops earlier listeners, so Fire before any Register
		// hits a null monitor.
		this.monitor = new ViewDataMonitor();
		this.monitor.regAction(UpdateFunc);
	}

	public void Fire()
	{
		this.monitor.fireUpdate();
	}

	public GameObject TargetGO
	{
		get
		{
			return this.targetGO;
		}
		set
		{
			this.targetGO = value;
		}
	}

	public ReleaseSkillTipsCfg Cfg
	{
		get
		{
			return ReleaseSkillTipsCfgHelper.instance.GetCfg(this.copyId, this.heroModelId);
		}
	}

	public string Tips
	{
		get
		{
			// Cfg is null when no row matches, so this relies on ShowCheck having found one.
			return this.Cfg.Tips;
		}
	}
}
