/*
 * Runs a chain of plot actions through a handler table indexed by eActionType. OnAddToStage fills
 * 64 slots, InPlay walks the linked list from a PlotLine's Action through Next and calls the
 * handler of each type that has one, and OnRemoveFromStage drops the table. Camera, explain, text,
 * effect and assist-enter handlers forward the cast action to PlotManager, several of them storing
 * its Time in mTime. Waiting black screens and battle orders build mBackup, a GuideRequestVo list,
 * which OnTimer sends through PlotManager.TriggleSever and clears once the head action has no
 * waiting successor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Categories are grouped by tens, with the display toggles from 101. UIPlotSkip's handler table
/// has 64 slots, so types 101 to 104 fall outside it and are skipped there.
/// </summary>
public enum eActionType
{
	// 战斗相关
	HideBattle		= 1,		// 剧情隐藏战斗
	HideBattleUI	= 2,		// 剧情隐藏战斗UI（单位血条）
	BlackScreen		= 3,		// 遮黑屏幕
	MoveCamera		= 4,		// 移动场景摄像机
	TweenCamera 	= 5,		// 摄像机Tween
	IsShowSkip		= 6,		// 展示跳过按钮
	Explain			= 7,		// 讲解引导动作
	CameraAnimation = 8,		// 摄像机动画
	DynamicText 	= 9,		// 逐字效果
	CreateRole		= 11,		// 创建角色
	DeleteRole		= 12,		// 删除角色

	// 交互相关
	Speak			= 21,		// 文字(对话框)
	PopupSay		= 22,		// 泡泡文字
	BattleSay		= 23,		// 战斗文字

	// 行为相关
	PlaySound		= 31,		// 播放音效
	PlayAction		= 32,		// 播放动作
	PlayEffect		= 33,		// 播放特效
	EmptyTime		= 34,		// 动作空拍时间
	Animation		= 35,		// 播放动画

	// 角色行为
	Idle			= 41,		// 休闲
	Rotate			= 42,		// 旋转
	Move			= 43,		// 移动

	// 触发特定功能
	TriggleGuide	= 51,		// 触发新手引导
	BattleOrder		= 52,		// 触发战斗剧情行为
	AssistEnter     = 61,       // 出场入场动画

	ShowBattle		= 101,		// 剧情显示战斗
	ShowBattleUI	= 102,		// 剧情显示战斗UI（单位血条）
	EndPlot			= 103,		// 结束剧情（播放战斗剧情要用）
	ShowOnlyBattle	= 104,		// 显示战斗主角色特效
	
}

public enum eTestType
{
	Invalid		= 0,
	Type1		= 1,
	Type2		= 2,
	Type3		= 3,
}

public class UIPlotSkip : UINode , IUITimer
{
	private delegate void AciontDelegate(PlotActionLine line);
	/// <summary>
	/// Handler table indexed by the numeric action type; it is null before OnAddToStage and after
	/// OnRemoveFromStage.
	/// </summary>
	private AciontDelegate[] mDic = null;
	
	/// <summary>
	/// Holds the Time of the last timed action handled; ResetTimerInfo returns it to 0.
	/// </summary>
	private float mTime = 0f;
	/// <summary>
	/// Queued guide triggers, where null means nothing is pending; OnTimer sends the list and sets
	/// it back to null.
	/// </summary>
	private List<king_proto.GuideRequestVo> mBackup = null;

	// 触发动作
	private PlotActionLine mLastAction = null;


	protected override void OnAddToStage()
	{
		// With 64 slots, AssistEnter at 61 still fits; types left unregistered, such as Speak at
		// 21, stay null.
		mDic = new AciontDelegate[64];
		mDic[(int)eActionType.BlackScreen]      = OnBlackScreen;

		mDic[(int)eActionType.MoveCamera]       = OnMoveCamera;
		mDic[(int)eActionType.TweenCamera]      = OnTweenCamera;
		mDic[(int)eActionType.CameraAnimation]  = OnCameraAnimation;

		mDic[(int)eActionType.Explain]          = OnExplain;

		mDic[(int)eActionType.PopupSay]         = OnPopupSay;
		mDic[(int)eActionType.BattleSay]        = OnBattleSay;

		mDic[(int)eActionType.PlayEffect]       = OnPlayEffect;

		mDic[(int)eActionType.TriggleGuide]     = OnTriggleGuide;
		mDic[(int)eActionType.BattleOrder]      = OnBattleOrder;

		// 出场入场
		mDic[(int)eActionType.AssistEnter]      = OnAssistEnter;
	}

	protected override void OnRemoveFromStage()
	{
		// With the table gone, InPlay returns at once until the node is added to the stage again.
		mDic = null;
	}

	protected override void OnDispose()
	{
	}

	
	// ////////////////////////////////////////////////
	// 触发

	private bool mEnable = false;
	public bool Enable
	{
		get { return mEnable; }
		set { mEnable = value; }
	}

	public void ResetTimerInfo()
	{
		mTime = 0f;
		mLastAction = null;

		// Pending triggers are dropped here without being sent.
		mBackup = null;
	}

	public void InPlay(PlotLine line)
	{
		if (line == null || line.Action == null || mDic == null) return;
		// Only the head of the chain is kept; OnTimer later checks this head's Next, not the last
		// action walked.
		mLastAction = line.Action;
		
		PlotActionLine action = line.Action;
		while (action != null)
		{
			int type = (int)action.Type;
			// Types below 0 or at 64 and above, and types with no handler, are passed over while
			// the walk goes on to Next.
			if (type >= 0 && type < mDic.Length && mDic[type] != null)
				mDic[type](action);
			action = action.Next;
		}
	}

	public void OnTimer()
	{
		// The queue is flushed when the head's successor is missing or does not wait. When the
		// head's Next has Wait set, queued triggers stay until a later InPlay replaces the head.
		if(mLastAction != null && 
		   (mLastAction.Next == null || !mLastAction.Next.StateAttr.Wait))
		{
			if(mBackup != null)
			{
				// Setting mBackup to null after sending means each queued list goes out once.
				PlotManager.TriggleSever(mBackup);
				mBackup = null;
			}
		}
	}

	// ////////////////////////////////////////////////
	// action

	// 黑屏
	private void OnBlackScreen(PlotActionLine line)
	{
		if (line.StateAttr.Wait)
		{
			// A waiting black screen only creates an empty queue, so a later OnTimer flush sends
			// the list even if no battle order adds entries.
			if(mBackup == null)
				mBackup = new List<king_proto.GuideRequestVo>();
		}
	}
	
	// 摄像机移动
	private void OnMoveCamera(PlotActionLine line)
	{
		PlotMoveCameraAction action = line as PlotMoveCameraAction;
		if (action != null)
			PlotManager.Action_MoveCamera(action);
	}
	private void OnTweenCamera(PlotActionLine line)
	{
		PlotTweenCameraAction action = line as PlotTweenCameraAction;
		if (action != null)
			PlotManager.Action_TweenCamera(action);
	}
	private void OnCameraAnimation(PlotActionLine line)
	{
		PlotCameraAnimationAction action = line as PlotCameraAnimationAction;
		if (action != null)
		{
			PlotManager.Action_CameraAnimation(action);
			// mTime takes this action's Time, overwriting any value left by an earlier action in
			// the same chain.
			mTime = action.Time;
		}
	}

	// 触发引导
	private void OnExplain(PlotActionLine line)
	{
		PlotExplainAction action = line as PlotExplainAction;
		if (action != null)
		{
			PlotManager.Action_Explain(action);
		}
	}

	// 泡泡文字
	private void OnPopupSay(PlotActionLine line)
	{
		PlotPopupSayAction action = line as PlotPopupSayAction;
		if (action != null)
		{
			PlotManager.Action_PopupSay(action);
			mTime = action.Time;
		}
	}
	// 战斗时泡泡文字
	private void OnBattleSay(PlotActionLine line)
	{
		PlotBattleSayAction action = line as PlotBattleSayAction;
		if (action != null)
		{
			PlotManager.Action_BattleSay(action);
			mTime = action.Time;
		}
	}
	
	// 特效
	private void OnPlayEffect(PlotActionLine line)
	{
		PlotFxAction action = line as PlotFxAction;
		if (action != null)
		{
			PlotManager.Action_PlayFx(action);
			mTime = action.Time;
		}
	}
	
	// 新手引导
	private void OnTriggleGuide(PlotActionLine line)
	{
	}
	
	// 战斗命令
	private void OnBattleOrder(PlotActionLine line)
	{
		PlotBattleOrderAction action = line as PlotBattleOrderAction;
		if (action != null)
		{
			{
				// Battle orders in one chain append to the same list in walk order. Each entry
				// carries the order as triggerType and the plot id as triggerValue.
				if(mBackup == null)
					mBackup = new List<king_proto.GuideRequestVo>();
				king_proto.GuideRequestVo vo = new king_proto.GuideRequestVo();
				vo.triggerType = (int)action.Order;
				vo.triggerValue = action.PlotId;
				mBackup.Add(vo);
			}
		}
	}

	// 出场入场
	private void OnAssistEnter(PlotActionLine line)
	{
		PlotAssistEnterAction action = line as PlotAssistEnterAction;
		if (action != null)
		{
			PlotManager.Action_AssistEnter(action);
			mTime = action.Time;
		}
	}
}
