/*
 * Moves the main-city hero model between three stand points, left, middle and right, with
 * rotations from CamRoleTransCfgHelper. UpdatePlayerGo must supply the hero before IsHeroAtPoint,
 * RunToNPC or the one-argument PlayRunTween run, because they read its transform directly. Walks
 * play as a single tracked TweenPosition timed by distance over HeroSpeed. Completion callbacks
 * set the idle animation and may snap the hero onto the stand point for the camera state.
 */
using NSGameData;
using System;
using UnityEngine;
using GuidanceImpl;

public class MainCityHeroMove
{
    GameObject _heroGo;
    Animator m_animator;
    /// <summary>
    /// Distance per unit of tween duration: a 4-unit walk gets duration 4 / 8 = 0.5.
    /// </summary>
    static float HeroSpeed = 8;
    eMainHeroState curHeroState = eMainHeroState.IDLE;
    TweenPosition _tp;
    Action cancel;
    Vector3 toPoint = CamRoleTransCfgHelper.mHeroPos;
	/// <summary>
	/// True from the start of RunToNPC until its tween completes or ResetByCamPos stops it.
	/// </summary>
	private bool IsRunningToBuilder = false;
	private static MainCityHeroMove _instance = null; 
	private MainCityHeroMove()
    {
    }

    /// <summary>
    /// Only a tracked tween is destroyed; PlayRunTween calls this first so two walks never overlap.
    /// </summary>
    public void DedtroyTween()
    {
		if (_tp != null) 
		{
			_heroGo.DestroyComs<TweenPosition>();
		}
        _tp = null;
    }

    void Clear()
    {
        cancel = cancel.DoOnceNull();
    }
	private enum PlayerStandInScreen
	{
		Invalid,
		LeftScreen,
		MidScreen,
		RightScreen,
	}

	/// <summary>
	/// Sets the hero that every other method acts on; it is enlarged by 1.1 and starts idle.
	/// </summary>
	public void UpdatePlayerGo(GameObject mPlayerGo)
	{
		_heroGo = mPlayerGo;
		_heroGo.transform.localScale = Vector3.one * 1.1f;
		m_animator = _heroGo.transform.GetComponent<Animator>();
		GameUtil.SetMainRoleAnimation(_heroGo, eMainHeroState.IDLE);
	}

	/// <summary>
	/// 点击UI的引导需要隐藏主角
	/// </summary>
	/// <param name="isShow">If set to <c>true</c> is show.</param>
	public void ShowHero(bool isShow)
	{
		if (_heroGo == null) 
		{
			return;
		}
		// Only the children are toggled, so the root stays active while the model is hidden.
		for (int i = 0; i < _heroGo.transform.childCount; i++) 
		{
			_heroGo.transform.GetChild (i).gameObject.SetActive (isShow);
		}

	}

	public bool IsHeroAtPoint(Vector3 _toPoint)
    {
		return (Vector3.Distance(_toPoint, _heroGo.transform.position)<= 0.3f);
    }
    public void RunToNPC(Vector3 pos, Action callback)
    {

        IsRunningToBuilder = true;
		Action func = () => {
			IsRunningToBuilder = false;
			UIMainPlayerMgr.SetMainRoleAnimation(eMainHeroState.IDLE);
		};
		GameUtil.SetMainRoleAnimation(_heroGo, eMainHeroState.WALK);
		_heroGo.transform.LookAt (pos);
		// The caller's callback runs before the flag is cleared and the idle animation is set on
		// UIMainPlayerMgr's model.
		PlayRunTween(pos,()=>{
			if(callback!=null)
				callback.Invoke();
			func.Invoke();

		});

    }

    /// <summary>
    /// 停止移动
    /// </summary>
    public void ResetByCamPos()
    {
        IsRunningToBuilder = false;
        DedtroyTween();
        // Snaps only for a Stop camera state; in a transition state the hero stays where the tween
        // was cut.
        ResetPosition(MainCityCamera.CameraState);
		UIMainPlayerMgr.SetMainRoleAnimation(eMainHeroState.IDLE);
    }

	//根据指定的目标确定位置,主要是战斗中调用
    public void ResetByTargetPos(Vector3 pos)
    {
        // A pos of Vector3.zero classifies the hero's current position instead.
        PlayerStandInScreen typ = GetScreenPos(pos);
        ResetByHeroCurPosition(typ);
		UIMainPlayerMgr.SetMainRoleAnimation(eMainHeroState.IDLE);
    }

    public static MainCityHeroMove instance
    {
        get
        {
			if(_instance == null)
			{
				_instance = new MainCityHeroMove();
			}
            return _instance;
        }
    }
	//无目标移动的
	void RunPlayerGo(bool isLeft, CamState state)
	{
		Vector3 currPos = _heroGo.transform.position;
		RunPlayerGo (isLeft, state, currPos);
	}
	//无目标且指定启始点的移动
	void RunPlayerGo(bool isLeft,CamState state,Vector3 startPos)
	{
		Vector3 targetPos = Vector3.zero;
		if (isLeft) 
		{
			targetPos = GetLeftTargetPos (state);
		}
		else 
		{
			targetPos = GetRightTargetPos (state);  
		}
		//如果当前点就是目标点的话拒绝移动
		if (IsHeroAtPoint (targetPos)) 
		{
            // Arrival counts within 0.3 units, so a target closer than that is not walked to.
            return;
		}

		_heroGo.transform.LookAt (targetPos);
		GameUtil.SetMainRoleAnimation(_heroGo, eMainHeroState.WALK);
		// On arrival ResetPosition places the hero exactly on the stop point and rotation for the
		// same camera state.
		PlayRunTween(startPos, targetPos,()=>{
			GameUtil.SetMainRoleAnimation(_heroGo, eMainHeroState.IDLE);
			ResetPosition (state);
		});
	}
    private void PlayRunTween(Vector3 startPos, Vector3 targetPos,Action callback=null)
    {
        DedtroyTween();

		// Without a hero no tween starts and the callback is never invoked.
		if (IsHeroGoExist() == false) 
		{
			return;
		}

		float duationTime = Vector3.Distance (targetPos, startPos) / HeroSpeed;


		_tp = _heroGo.playWithPos(startPos,targetPos, duationTime, callback);

    }
	/// <summary>
	/// 根据之前的位置和状态计算移动的距离
	/// </summary>
	/// <returns>The right target position.</returns>
	/// <param name="state">State.</param>
	Vector3 GetRightTargetPos(CamState state)
	{		
		Vector3 targetPos = Vector3.zero;
		// Walking right, the left stop, LeftToMiddle and middle stop lead to the middle point;
		// MiddleToRight and the right stop lead to the right point; other states, such as
		// RightToMiddle, give Vector3.zero.
		switch(state)
		{
		case CamState.StopAtLeft:
			targetPos = CamRoleTransCfgHelper.mHeroPos;
			break;
		case CamState.LeftToMiddle:
			targetPos = CamRoleTransCfgHelper.mHeroPos;
			break;
		case CamState.StopAtMiddle:
			targetPos = CamRoleTransCfgHelper.mHeroPos;
			break;
		case CamState.MiddleToRight:
            targetPos = CamRoleTransCfgHelper.rHeroPos;
            break;
		case CamState.StopAtRight:
			targetPos = CamRoleTransCfgHelper.rHeroPos;
			break;
		default:
			break;
		}
		return targetPos;
	}

	Vector3 GetLeftTargetPos(CamState state)
	{		
		Vector3 targetPos = Vector3.zero;
		// Mirror of GetRightTargetPos: right stop, RightToMiddle and middle stop go to the middle
		// point, MiddleToLeft and left stop to the left point, and other states give Vector3.zero.
		switch(state)
		{
		case CamState.StopAtRight:
			targetPos = CamRoleTransCfgHelper.mHeroPos;
			break;
		case CamState.RightToMiddle:
			targetPos = CamRoleTransCfgHelper.mHeroPos;
			break;
		case CamState.StopAtMiddle:
			targetPos = CamRoleTransCfgHelper.mHeroPos;
			break;
		case CamState.MiddleToLeft:
			targetPos = CamRoleTransCfgHelper.lHeroPos;
			break;
		case CamState.StopAtLeft:
			targetPos = CamRoleTransCfgHelper.lHeroPos;
			break;
		default:
			break;
		}
		return targetPos;
	}

	void PlayRunTween(Vector3 targetPos, Action callback = null)
	{
		Vector3 currPos = _heroGo.transform.position;
		PlayRunTween (currPos, targetPos, callback);

	}

	bool IsHeroGoExist()
	{

		if (_heroGo == null)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 指定主角静止在某个屏幕不动
	/// </summary>
	/// <param name="typ">Typ.</param>
    void ResetByHeroCurPosition(PlayerStandInScreen typ)
    {
		if (IsHeroGoExist() == false) 
		{
			return;
		}
        // Invalid changes nothing; each screen sets position and rotation together.
        if (typ == PlayerStandInScreen.LeftScreen)
        {
			_heroGo.transform.position = CamRoleTransCfgHelper.lHeroPos;
			_heroGo.transform.eulerAngles = CamRoleTransCfgHelper.lHeroRot;
        }
        else if (typ == PlayerStandInScreen.MidScreen)
        {
			_heroGo.transform.position = CamRoleTransCfgHelper.mHeroPos;
			_heroGo.transform.eulerAngles = CamRoleTransCfgHelper.mHeroRot;
        }
        else if (typ == PlayerStandInScreen.RightScreen)
        {
			_heroGo.transform.position = CamRoleTransCfgHelper.rHeroPos;
			_heroGo.transform.eulerAngles = CamRoleTransCfgHelper.rHeroRot;
        }
    }

	PlayerStandInScreen GetScreenPos(Vector3 targetPos)
	{
		if (IsHeroGoExist()==false)
		{
			return PlayerStandInScreen.Invalid;
		}

		if (targetPos == Vector3.zero) 
		{
			targetPos = _heroGo.transform.position;
		}

		float lDis = Vector3.Distance(targetPos, CamRoleTransCfgHelper.lHeroPos);
		float mDis = Vector3.Distance(targetPos, CamRoleTransCfgHelper.mHeroPos);
		float rDis = Vector3.Distance(targetPos, CamRoleTransCfgHelper.rHeroPos);

		// Left is chosen whenever it is strictly closer than middle, without checking right;
		// otherwise middle if strictly closer than right, else right. Distances left 2, middle 2,
		// right 3 give MidScreen.
		if (lDis < mDis) 
		{
			return PlayerStandInScreen.LeftScreen;
		}

		else if (mDis < rDis) 
		{
			return PlayerStandInScreen.MidScreen;
		}
		else  
		{
			return PlayerStandInScreen.RightScreen;
		}

	}
	void ResetPosition(CamState typ)
    {
		if (IsHeroGoExist()==false) 
		{
			return;
		}
        // Transition states leave the hero unchanged.
        switch (typ)
        {
            case CamState.StopAtLeft:
			_heroGo.transform.position = CamRoleTransCfgHelper.lHeroPos;
			_heroGo.transform.eulerAngles = CamRoleTransCfgHelper.lHeroRot;
                break;
            case CamState.StopAtMiddle:
			_heroGo.transform.position = CamRoleTransCfgHelper.mHeroPos;
			_heroGo.transform.eulerAngles = CamRoleTransCfgHelper.mHeroRot;
                break;
            case CamState.StopAtRight:
			_heroGo.transform.position = CamRoleTransCfgHelper.rHeroPos;
			_heroGo.transform.eulerAngles = CamRoleTransCfgHelper.rHeroRot;
                break;
            default: break;
        }
    }
	/// <summary>
	/// 计算启始位置，当为中间状态且目的地为右边或者左边时会进 入特殊计算状态
	/// 主要的防止移动冻结
	/// </summary>
	/// <returns>The start position.</returns>
	/// <param name="state">State.</param>
	/// <param name="isLeft">If set to <c>true</c> is left.</param>
	Vector3 GetStartPos (CamState state,bool isLeft)
	{
		if (IsHeroGoExist()==false ) 
		{
			return Vector3.zero;
		}
		// Clamps only x around a stand point: checkLeft keeps it at or above point minus offset,
		// checkRight at or below point plus offset. With lHeroPos.x -10 and offset 3, x -20
		// becomes -13 while -5 stays.
		float offsetX = MainCityCamera.CamaraOffset;
		Vector3 heroPos = _heroGo.transform.position;
		float posX = heroPos.x;
		Action<float> checkRight = (x) => {
			
			x+=offsetX;
			heroPos.x = posX <x ? posX : x;
		};
		Action<float> checkLeft = (x) => {
			
			x-=offsetX;
			heroPos.x = posX >x ? posX : x;
		};
		// Non-Stop states return the current position unchanged.
		switch (state) 
		{
		case CamState.StopAtLeft:
			checkLeft(CamRoleTransCfgHelper.lHeroPos.x);	
			return heroPos;
		case CamState.StopAtMiddle:
			if (isLeft) {
				checkLeft(CamRoleTransCfgHelper.mHeroPos.x);
			}
			else {
				checkRight(CamRoleTransCfgHelper.mHeroPos.x);
			}		
			return heroPos;
		case CamState.StopAtRight:
			checkRight(CamRoleTransCfgHelper.rHeroPos.x);
			return heroPos;
		default:break;

		}
		return heroPos;
	}
}
