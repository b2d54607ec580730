/*
 * Decides whether to show a skill tip above a battle object, delays it, and hides it again. When
 * Lua has registered an override, ShowView and HideTips hand the call to Lua and stop there.
 * Otherwise ShowView checks the config, the view state and the role level. It then writes the
 * target, hero and copy id into the shared viewData and schedules the view after the config delay.
 * Once the view opens, InitView connects it to viewData and fires an update. HideTips acts only
 * for the hero stored in viewData: it drops a pending show or closes the open view.
 */
using System;
using UnityEngine;
using battle;
using NSGameData;

public class ReleaseSkillTipsLogic
{
	/// <summary>
	/// This holds what AsynUITask.Run returned for the pending delayed show. HideTips calls
	/// DoOnceNull on it and then clears it.
	/// </summary>
	private System.Action showViewAction;

	private ReleaseSkillTipsViewData viewData = new ReleaseSkillTipsViewData();

	private bool isShow;

	public static ReleaseSkillTipsLogic Instance
	{
		get
		{
			return SingletonPool.Get<ReleaseSkillTipsLogic>();
		}
	}

	public void ShowView(GameObject targetGO, int heroModelId)
	{
            if (CSharpFunctionToLua.Check("ReleaseSkillTipsLogic", "ShowView"))
            {
                CSharpFunctionToLua.CallLuaFunction("ReleaseSkillTipsLogic", "ShowView", targetGO, heroModelId);
                return;
            }
            // The current battle copy id is used as the config level id.
            if (!this.ShowCheck(BattleInfo.Instance.CopyID, heroModelId))
		{
			return;
		}
		// CopyId and HeroModelId must be set before the next step, because viewData.Cfg looks up
		// the config from them to read Delay.
		this.viewData.TargetGO = targetGO;
		this.viewData.HeroModelId = heroModelId;
		this.viewData.CopyId = BattleInfo.Instance.CopyID;
		System.Action showAction = delegate
		{
			ReleaseSkillTipsView.ShowView(new GameFramework.UIActiveEvent(this.InitView));
		};
		this.showViewAction = MultiTasks.AsynUITask.Run(this.viewData.Cfg.Delay, showAction, null);
		this.isShow = true;
	}

	private bool ShowCheck(int copyId, int heroModelId)
	{
		ReleaseSkillTipsCfg cfg = ReleaseSkillTipsCfgHelper.instance.GetCfg(copyId, heroModelId);
		if (cfg == null)
		{
			return false;
		}
		// A new tip is refused while the tip view is already on screen, so only one tip shows at a
		// time.
		ReleaseSkillTipsView releaseSkillTipsView = GameFramework.UIManager.Instance.GetView(ViewID.UI_RleaseSkillTips) as ReleaseSkillTipsView;
		if (releaseSkillTipsView != null && releaseSkillTipsView.IsOnShowing)
		{
			return false;
		}
		return cfg.MainRoleLvCheck(GameData.MainRole.Level);
	}

	private void InitView(GameFramework.View view)
	{
		ReleaseSkillTipsView releaseSkillTipsView = view as ReleaseSkillTipsView;
		// Register builds a fresh monitor each time, so only this view's UpdateView listens. Fire
		// then calls it so the text and position are filled in straight away.
		this.viewData.Register(new System.Action(releaseSkillTipsView.UpdateView));
		releaseSkillTipsView.SetGetViewDataFunc(() => this.viewData);
		this.viewData.Fire();
	}

	/// <summary>
	/// Only the hero whose tip was requested can close it. While no view exists, a pending
	/// delayed show for that hero is cancelled instead.
	/// </summary>
	public void HideTips(int heroModelId)
	{
            if (CSharpFunctionToLua.Check("ReleaseSkillTipsLogic", "HideTips"))
            {
                CSharpFunctionToLua.CallLuaFunction("ReleaseSkillTipsLogic", "HideTips", heroModelId);
                return;
            }
            ReleaseSkillTipsView releaseSkillTipsView = GameFramework.UIManager.Instance.GetView(ViewID.UI_RleaseSkillTips) as ReleaseSkillTipsView;
		if (releaseSkillTipsView == null)
		{
			if (heroModelId == this.viewData.HeroModelId && this.showViewAction != null)
			{
				this.showViewAction = this.showViewAction.DoOnceNull();
				this.showViewAction = null;
			}
			return;
		}
		if (heroModelId != this.viewData.HeroModelId)
		{
			return;
		}
		// The leftover handle is cleared before closing, so a later HideTips for this hero with no
		// view open has nothing to act on.
		if (this.showViewAction != null)
		{
			this.showViewAction = this.showViewAction.DoOnceNull();
			this.showViewAction = null;
		}
		GameFramework.UIManager.Instance.CloseView(ViewID.UI_RleaseSkillTips, null);
	}
}
