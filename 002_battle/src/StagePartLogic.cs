/*
 * Logic layer for one stage node on the copy map, paired with a StagePartView that it creates in
 * InitView and drops in Close. UpdateView stores the target and current stage configs and the
 * target's level record, then derives a StageState. It then pushes icons, stars, effects, tips,
 * position, boss model and click handlers to the view in a fixed order. Most public methods first
 * ask CSharpFunctionToLua whether Lua handles the same-named method; if so, they forward the
 * arguments there and skip the C# body. InitView must run before any other call, and UpdateView
 * must run before the click callbacks or GetCopyId.
 */
using UnityEngine;

// 副本关卡逻辑层
public class StagePartLogic
{
    StagePartView m_StagePartView; // 视图层
    CopyCfg m_TargetCopyCfg; // 关卡Cfg
    CopyCfg m_CurrentCopyCfg; // 当前的关卡Cfg
    TagCopyLevelRecord m_CopyLevelRecord; // 当前客户端关卡数据
    StageState m_StageState; // 当前的关卡状态

    /// <summary>
    /// 获取视图层
    /// </summary>
    public StagePartView View
    {
        get
        {
            return m_StagePartView;
        }
    }

    /// <summary>
    /// 初始化视图
    /// </summary>
    public void InitView()
    {
        // When Lua takes over, no view is created here and the C# fields keep their values.
        if (CSharpFunctionToLua.Check("StagePartLogic", "InitView"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "InitView", new object[0]);
            return;
        }
        m_StagePartView = new StagePartView();
        if (!m_StagePartView.Init())
        {
            return;
        }
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdateView(CopyCfg targetCopyCfg, CopyCfg currentCopyCfg, GameObject effect, GameObject bossEffect, GameObject smallBossEffect, GameObject bigBossEffect, GameObject scene = null)
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "UpdateView", new object[] { targetCopyCfg, currentCopyCfg, effect, bossEffect, smallBossEffect, bigBossEffect, scene });
            return;
        }
        // If either config is null, all stored state and the view stay unchanged.
        if (targetCopyCfg == null || currentCopyCfg == null)
        {
            return;
        }

        m_TargetCopyCfg = targetCopyCfg;
        m_CurrentCopyCfg = currentCopyCfg;
        m_CopyLevelRecord = CopyDataMgr.Instance.GetCopyLevelRecordByLevelID(targetCopyCfg.levelID);
        // After the view is shown, SetStageState runs first, because every step that follows reads
        // m_StageState.
        m_StagePartView.ShowOtherView(true);

        // 设置当前的关卡状态
        SetStageState();
        // 设置图片
        SetUpAndDownIconRes();
        // 设置星级
        SetStarState();
        // 设置关卡特效
        SetStageEffect(effect, bossEffect, smallBossEffect, bigBossEffect);
        // 设置BOSS头像
        SetBossImage();
        // 设置解锁条件Tips
        SetUnlockTips();
        // 设置气泡Tips
        SetBubbleTips();
        // 设置名字Tips
        SetHeroName();
        // 设置大BOSS关卡的状态
        SetBigBossState();
        // 设置开启特效
        SetOpenEffect();
        // 设置关卡动效
        SetCurrentStageAnimation();

        // 设置位置
        m_StagePartView.UpdateView(m_TargetCopyCfg, m_StageState);

        // 删除原本的模型
        m_StagePartView.DeleteBossModel();
		
		// The 3D boss view is built only when a scene is given. It is built after the old model is
		// deleted and uses the record's passStar.
		if(null != scene)
		{
			m_StagePartView.Update3DBossView(scene, m_TargetCopyCfg, m_StageState, m_CopyLevelRecord.passStar);
		}

        // Delegate
        SetEventDelegate();
    }

    public void SetActive(bool active)
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "SetActive"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "SetActive", new object[] { active });
            return;
        }
        m_StagePartView.SetActive(active);
    }

    public bool IsActive()
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "IsActive"))
        {
            object result = CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "IsActive", new object[0]);
            // The Lua return value is converted to bool before unboxing.
            return (bool)CSharpFunctionToLua.ConvertReturnValue(result, "bool");
        }
        return m_StagePartView.GetViewRoot().activeInHierarchy;
    }

    /// <summary>
    /// 设置关卡特效
    /// </summary>
    public void SetStageEffect(GameObject effect, GameObject bossEffect, GameObject smallBossEffect,GameObject bigBossEffect)
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "SetStageEffect"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "SetStageEffect", new object[] { effect, bossEffect, smallBossEffect, bigBossEffect });
            return;
        }
        // Effects are placed only for the CURRENT stage. Subtype 3 adds the big boss effect on top
        // and subtype 2 the small boss one; any subtype above 1 uses bossEffect below, and any
        // other uses effect. In other states the view's effects are left as they were.
        if (m_StageState == StageState.CURRENT)
        {
            if (m_TargetCopyCfg.subtype == 3)
            {
                m_StagePartView.SetUpStageEffect(bigBossEffect);
            }
            else if (m_TargetCopyCfg.subtype == 2)
            {
                m_StagePartView.SetUpStageEffect(smallBossEffect);
            }
            bool isBossLevel = m_TargetCopyCfg.subtype > 1;
            m_StagePartView.SetDownStageEffect(isBossLevel ? bossEffect : effect, isBossLevel);
        }
    }

    public void SetCurrentStageAnimation()
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "SetCurrentStageAnimation"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "SetCurrentStageAnimation", new object[0]);
            return;
        }
        m_StagePartView.SetCurrentStageAnimation(m_StageState == StageState.CURRENT);
    }

    public void SetOpenEffect()
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "SetOpenEffect"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "SetOpenEffect", new object[0]);
            return;
        }
        // The open animation plays when the bubble record says this stage directly follows the
        // last finished one of its level type (0 normal, 1 elite). The record is then cleared, so
        // the animation plays on one UpdateView only. With last normal id 101, a stage whose
        // previous level is 101 animates once, and later refreshes pass false.
        bool isOpenAni = false;
        if (m_TargetCopyCfg.levelType == 0 && StageBubbleDataMgr.Instance.NormalCopyShowBubble(m_TargetCopyCfg.levelID))
        {
            isOpenAni = true;
        }
        else if (m_TargetCopyCfg.levelType == 1 && StageBubbleDataMgr.Instance.EliteCopyShowBubble(m_TargetCopyCfg.levelID))
        {
            isOpenAni = true;
        }
        m_StagePartView.SetOpenEffect(isOpenAni);
        if (isOpenAni)
        {
            if (m_TargetCopyCfg.levelType == 1)
            {
                StageBubbleDataMgr.Instance.ClearEliteCopyReward();
            }
            else if (m_TargetCopyCfg.levelType == 0)
            {
                StageBubbleDataMgr.Instance.ClearNormalCopyRecord();
            }
        }
    }

    /// <summary>
    /// 显示打完副本同时打开关卡的动画
    /// </summary>
    public void ShowFinishEffect()
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "ShowFinishEffect"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "ShowFinishEffect", new object[0]);
            return;
        }
        // Unlike SetOpenEffect, this plays the open animation without reading or clearing the
        // bubble record.
        m_StagePartView.SetOpenEffect(true);
    }

    public void Close()
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "Close"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "Close", new object[0]);
            return;
        }
        m_StagePartView.Close();
        // After Close the view is null, so InitView must run again before any other non-Lua call.
        m_StageState = StageState.NONE;
        m_StagePartView = null;
    }

    public void RefreshBossModel()
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "RefreshBossModel"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "RefreshBossModel", new object[0]);
            return;
        }
        m_StagePartView.DeleteBossModel();
    }

    /// <summary>
    /// 设置图片
    /// </summary>
    void SetUpAndDownIconRes()
    {
        // Subtypes 3 and 2 get their own up image and the big boss down image. Every other subtype
        // gets no up image and the no-pass down image in every state.
        string downImgsName = CommonConst.COPY_STAGE_DOWN_NOPASS_IMAGE;
        string upImgsName = null;
        if (m_TargetCopyCfg.subtype == 3)
        {
            upImgsName = CommonConst.COPY_STAGE_UP_BIGBOSS_IMAGE;
        }
        else if (m_TargetCopyCfg.subtype == 2)
        {
            upImgsName = CommonConst.COPY_STAGE_UP_SMALLBOSS_IMAGE;
        }

        if (m_TargetCopyCfg.subtype == 3 || m_TargetCopyCfg.subtype == 2)
        {
            downImgsName = CommonConst.COPY_STAGE_DOWN_BIGBOSS_IMAGE;
        }
        else
        {
            if (m_StageState == StageState.NO_OPEN || m_StageState == StageState.NO_PASS)
            {
                downImgsName = CommonConst.COPY_STAGE_DOWN_NOPASS_IMAGE;
            }
            if (m_StageState == StageState.PASS)
            {
                downImgsName = CommonConst.COPY_STAGE_DOWN_NOPASS_IMAGE;
            }
        }

        m_StagePartView.SetDownAndUpIconRes(downImgsName, upImgsName, m_StageState);
    }

    /// <summary>
    /// 设置星星
    /// </summary>
    void SetStarState()
    {
        int passStar = m_CopyLevelRecord.passStar;
        // Stars show only when the stage counts stars and at least one was earned; passStar is
        // passed to the view either way.
        bool isShowStar = CopyDataMgr.Instance.IsCountStar(m_TargetCopyCfg) && passStar > 0;
        m_StagePartView.SetStarState(isShowStar, passStar);
    }

    /// <summary>
    /// 设置BOSS头像
    /// </summary>
    void SetBossImage()
    {
        // An empty icon name skips the call and leaves the view's current boss image.
        if (string.IsNullOrEmpty(m_TargetCopyCfg.eliteLevelIcon))
        {
            return;
        }
        m_StagePartView.SetBossImage(m_TargetCopyCfg.eliteLevelIcon);
    }

    /// <summary>
    /// 判断是否是特殊的关卡
    /// </summary>
    public bool IsOneTimeLevel()
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "IsOneTimeLevel"))
        {
            object result = CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "IsOneTimeLevel", new object[0]);
            return (bool)CSharpFunctionToLua.ConvertReturnValue(result, "bool");
        }
        // Subtype 1 is the same case that SetEventDelegate treats as a normal stage with only the
        // down button.
        return m_TargetCopyCfg.subtype == 1;
    }

    /// <summary>
    /// 设置解锁条件
    /// </summary>
    void SetUnlockTips()
    {
        m_StagePartView.SetUnlockTips(m_StageState, m_TargetCopyCfg.tipsUnlock);
    }

    /// <summary>
    /// 设置气泡Tips
    /// </summary>
    void SetBubbleTips()
    {
        m_StagePartView.SetBubbleTips(m_StageState, m_TargetCopyCfg.tipsBubble);
    }

    /// <summary>
    /// 设置名字
    /// </summary>
    void SetHeroName()
    {
        m_StagePartView.SetHeroName(m_TargetCopyCfg.tipsName);
    }

    /// <summary>
    /// 设置BOSS位置
    /// </summary>
    void SetBigBossState()
    {
        m_StagePartView.RefreshPosition(m_TargetCopyCfg.subtype == 3);
    }

    /// <summary>
    /// 设置点击事件
    /// </summary>
    void SetEventDelegate()
    {
        if (m_TargetCopyCfg.subtype == 1)// 如果是普通的关卡,则只有下面的按钮能点击
        {
            m_StagePartView.SetDownIconDelegate(SetDownCallback);
        }
        else
        {
            // Other subtypes send the up icon and the boss UI to SetUpCallback, which ends in the
            // same handler as the down icon.
            m_StagePartView.SetUpIconDelegate(SetUpCallback);
            m_StagePartView.SetDownIconDelegate(SetDownCallback);
            m_StagePartView.SetBossUIDelegate(SetUpCallback);
        }
    }

    /// <summary>
    /// 设置当前的关卡状态
    /// </summary>
    void SetStageState()
    {
        // The checks run in order: not open gives NO_OPEN, any earned star gives PASS, a target
        // matching the current stage id gives CURRENT, and anything else gives NO_PASS. For
        // example, an open stage with passStar 0 and the same levelID as the current stage is
        // CURRENT.
        if (!CopyDataMgr.Instance.IsOpenLevel(m_TargetCopyCfg))
        {
            m_StageState = StageState.NO_OPEN;
        }
        else
        {
            if (m_CopyLevelRecord.passStar > 0)
            {
                m_StageState = StageState.PASS;
            }
            else
            {
                if (m_TargetCopyCfg.levelID == m_CurrentCopyCfg.levelID)
                {
                    m_StageState = StageState.CURRENT;
                }
                else
                {
                    m_StageState = StageState.NO_PASS;
                }
            }
        }
    }

    /// <summary>
    /// 下面按钮
    /// </summary>
    public void SetDownCallback(GameObject go)
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "SetDownCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "SetDownCallback", new object[] { go });
            return;
        }
        // 上下两个按钮的点击逻辑
        if (m_StageState == StageState.NO_PASS || m_StageState == StageState.NO_OPEN)
        {
            return;
        }
        // Locked and unopened stages were ignored above. A passed stage opens details only when it
        // can be replayed, while the CURRENT stage always opens them.
        if (m_StageState == StageState.PASS && !CopyDataMgr.Instance.IsLoop(m_TargetCopyCfg))
        {
            return;
        }

        CopyLevelDetailsLogic.NormalShowView(m_TargetCopyCfg);
    }

    /// <summary>
    /// 上边按钮
    /// </summary>
    public void SetUpCallback()
    {
        if (CSharpFunctionToLua.Check("StagePartLogic", "SetUpCallback"))
        {
            CSharpFunctionToLua.CallLuaFunction("StagePartLogic", "SetUpCallback", new object[0]);
            return;
        }
        // Passes null for the clicked object, so up and boss clicks follow the same state rules as
        // the down icon.
        SetDownCallback(null);
    }

    public int GetCopyId()
    {
        // Reads the target config stored by the last C# UpdateView, so that call must have run.
        return m_TargetCopyCfg.levelID;
    }
}
