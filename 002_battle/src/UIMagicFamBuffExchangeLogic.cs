/*
 * Runs the buff exchange popup for the current magic dungeon chapter, in a normal mode and a sweep
 * mode. Show checks that the chapter from UnendingWarLogic.entryChpterId has buff data, stores the
 * mode on the pooled singleton and opens the view with InitClickEvent as its setup callback. That
 * callback plays an opening scale tween, binds Hide, registers the view on m_viewData, fills the
 * data and fires it. The buff ids shown come from the chapter's unselected or sweep lists, topped
 * up with buffs already selected, and each slot's flag marks ids still open to exchange. Static
 * refresh methods rebuild m_viewData from chapter data and fire it again. Hide either closes the
 * popup or asks before giving up affordable buffs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using System;

public class UIMagicFamBuffExchangeLogic
{
    /// <summary>
    /// Mode set by Show. It decides which data set InitClickEvent loads and what Hide sends.
    /// </summary>
    bool isSweep = false;

    UIMagicFamBuffExchangeViewData m_viewData = new UIMagicFamBuffExchangeViewData();

    BuffComparator buffComparator = new BuffComparator();

    /// <summary>
    /// Three false flags that GetSweepBuffState returns whenever no sweep buff list is found. The
    /// same list object is returned each time.
    /// </summary>
    private readonly List<bool> unExchangeList = new List<bool> { false, false, false };

    public static UIMagicFamBuffExchangeLogic Instance()
    {
        // Every static entry point works on this one pooled instance, so isSweep and m_viewData
        // persist between openings.
        return SingletonPool.Get<UIMagicFamBuffExchangeLogic>();
    }

    public static void Show(bool isSweep = false)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamBuffExchangeLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamBuffExchangeLogic", "Show", new object[0]);
            return;
        }
        MagicChapterInfo chapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
        // Sweep mode needs at least one sweep buff entry, while normal mode only needs
        // UnselectedBuff to exist, even if it is empty.
        if (isSweep)
        {
            if (chapterInfo == null || chapterInfo.SweepBuffData == null || chapterInfo.SweepBuffData.Count <= 0)
            {
                GameDebug.LogError("打开buff兑换界面时，扫荡获取的Buff列表是空的");
                return;
            }
        }
        else
        {
            if (chapterInfo == null || chapterInfo.UnselectedBuff == null)
            {
                GameDebug.LogError("打开buff兑换界面时，buff可兑换长度小于3或数据为null");
                return;
            }
        }

        // The mode is stored before the view opens so that InitClickEvent can read it.
        Instance().isSweep = isSweep;

        UIMagicFamBuffExchangeView.show(Instance().InitClickEvent, isSweep);
    }

    private void InitClickEvent(UIMagicFamBuffExchangeView view)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamBuffExchangeLogic", "InitClickEvent"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamBuffExchangeLogic", "InitClickEvent", new object[] { view });
            return;
        }
        if (view != null)
        {
            TweenScale tweenScale = view.GetComponent<TweenScale>();
            if (null == tweenScale)
            {
                tweenScale = view.gameObject.AddComponent<TweenScale>();
            }
            // Scales the view in from 10% to full size over 0.2 seconds, reusing any TweenScale
            // already on the view.
            tweenScale.from = Vector3.one * 0.1f;
            tweenScale.to = Vector3.one;
            tweenScale.duration = 0.2f;
            tweenScale.Play(true);

            view.SetHideEvent(Instance().Hide);

            // Registering comes before the data fill and Fire, so the view receives the filled
            // data.
            m_viewData.Register(view.UpdataView);

            if (!isSweep)
            {
                setViewData();
            }
            else
            {
                SetSweepViewData();
            }

            m_viewData.Fire();
        }
    }

    /// <summary>
    /// Ids and the star count are refreshed before the states, because GetBuffState reads
    /// m_viewData.buffIds.
    /// </summary>
    private void setViewData()
    {
        //赋值
        m_viewData.refreshBuffInfos(GetCurrentChapterStarNum(), GetSelectableBuffs());

        //赋值选中框
        m_viewData.refreshBuffState(GetBuffState());
    }

    /// <summary>
    /// Follows the same order as setViewData, using the sweep lists.
    /// </summary>
    private void SetSweepViewData()
    {
        //赋值
        m_viewData.refreshBuffInfos(GetCurrentChapterStarNum(), GetSweepSelectableBuffs());

        //赋值选中框
        m_viewData.refreshBuffState(GetSweepBuffState());
    }

    /// <summary>
    /// 兑换buff
    /// </summary>
    private void setBuffState()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamBuffExchangeLogic", "setBuffState"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamBuffExchangeLogic", "setBuffState", new object[0]);
            return;
        }
        // Only the states and the star count change here. The id list is kept, so the states are
        // computed against the ids already shown.
        m_viewData.refreshBuffState(GetBuffState());
        m_viewData.refreshBuffInfos(GetCurrentChapterStarNum());
    }

    private void Hide(UIMagicFamBuffExchangeView view)
    {
        if (view != null)
        {
            //在这里检查一下，有没有可兑换的buff，
            //如果有可兑换的buff 则弹出提示框
            bool needSelect = false;
            // A buff still counts as wanted when its slot is selectable, it has an id, and its
            // config Cost is no more than the star count. Example: 5 stars and a selectable slot
            // costing 4 set needSelect.
            for (int i = 0; i < this.m_viewData.selectable.Count; i++)
            {
                if (this.m_viewData.selectable[i])
                {
                    if (i < this.m_viewData.buffIds.Count)
                    {
                        BuffBonusCfg cfg = BuffBounsCfgHelper.instance.GetCfg(m_viewData.buffIds[i].ToString());
                        if (m_viewData.starNum >= cfg.Cost)
                        {
                            needSelect = true;
                        }
                    }
                }
            }

            if (needSelect)
            {
                // Sweep mode only sends GiveSweepUpBuff and leaves the view open here.
                if (isSweep)
                {
                    NetMsg_UnendingWar.GiveSweepUpBuff();
                }
                else
                {
                    // In normal mode with an affordable buff, the player is asked first. Only the
                    // right button closes both dialogs and sends the give-up, so declining keeps
                    // the exchange open.
                    UIMsgBox box_view = UIMsgBox.Show(CodeChineseHelper.instance.GetCfg("1001").Text,
                        null, eMsgBoxType.MB_YESNO,
                            null, null);

                    box_view.SetRightBtnClickedDelegate((GameObject go) =>
                    {
                        UIManager.Instance.CloseView(box_view);
                        UIManager.Instance.CloseView(view);
                        UIMagicFamDekaronLogic.showCameraAnimator();
                        //选择放弃兑换
                        NetMsg_UnendingWar.GiveUpBuff();
                    }
                      );
                }

            }
            else
            {
                if (isSweep)
                {
                    NetMsg_UnendingWar.GiveSweepUpBuff();
                }
                else
                {
                    UIManager.Instance.CloseView(view);
                    UIMagicFamDekaronLogic.showCameraAnimator();
                    //选择放弃兑换
                    NetMsg_UnendingWar.GiveUpBuff();
                }
            }

        }
    }

    /// <summary>
    /// 获取buff的可选状态
    /// </summary>
    /// <returns></returns>
    private List<bool> GetBuffState()
    {

        List<bool> result = new List<bool>();
        MagicChapterInfo chapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
        // Example: buffIds [11,12,13] with UnselectedBuff [12] give [false,true,false]. Missing
        // chapter data gives three false flags.
        if (chapterInfo != null && chapterInfo.UnselectedBuff != null)
        {
            for (int i = 0; i < this.m_viewData.buffIds.Count; i++)
            {
                if (chapterInfo.UnselectedBuff.Contains(m_viewData.buffIds[i]))
                {
                    result.Add(true);
                }
                else
                {
                    result.Add(false);
                }
            }
        }
        else
        {
            List<bool> UnSelectedBUff = new List<bool>();
            UnSelectedBUff.Add(false);
            UnSelectedBUff.Add(false);
            UnSelectedBUff.Add(false);
            result = UnSelectedBUff;
        }
        return result;
    }

    private List<bool> GetSweepBuffState()
    {
        MagicChapterInfo chapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
        if (chapterInfo == null)
        {
            return unExchangeList;
        }
        List<SweepBuffData> sweepDatas = chapterInfo.SweepBuffData;
        if (sweepDatas == null || sweepDatas.Count <= 0)
        {
            return unExchangeList;
        }

        List<int> selectBuff = null;

        int i, imax;
        // Takes the first non-null entry whose list holds more than one id, and works on a new
        // list built from it.
        for (i = 0, imax = sweepDatas.Count; i < imax; i++)
        {
            SweepBuffData SweepBuff = sweepDatas[i];
            if (SweepBuff == null)
            {
                continue;
            }
            List<int> SelectBuff = SweepBuff.GetSweepBuffList();
            if (SelectBuff != null && SelectBuff.Count > 1)
            {
                selectBuff = new List<int>(SelectBuff);
                break;
            }
        }

        if (selectBuff == null || selectBuff.Count <= 0)
        {
            return unExchangeList;
        }

        List<bool> result = new List<bool>();
        List<int> buffIds = m_viewData.buffIds;
        for (int i1 = 0; i1 < buffIds.Count; i1++)
        {
            if (selectBuff.Contains(buffIds[i1]))
            {
                result.Add(true);
            }
            else
            {
                result.Add(false);
            }
        }

        return result;
    }

    /// <summary>
    /// 获取可选中的id列表
    /// </summary>
    /// <returns></returns>
    private List<int> GetSelectableBuffs()
    {
        MagicChapterInfo chapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);

        // Starts from the unselected ids and, while there are fewer than three, fills from the end
        // of SelectedBuff. Example: unselected [5] with selected [1,2,3] gives [5,3,2]. More than
        // three unselected ids are kept as they are.
        List<int> result = new List<int>(chapterInfo.UnselectedBuff);

        //如果数量小于三个--将已兑换的buff加进来
        if (result.Count < 3)
        {
            List<int> currentBuff = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId).SelectedBuff;

            for (int i = currentBuff.Count - 1; i >= 0; i--)
            {
                if (result.Count == 3)
                {
                    break;
                }
                result.Add(currentBuff[i]);
            }
        }
        return result;
    }

    /// <summary>
    /// 获取扫荡时可选中的id列表
    /// </summary>
    /// <returns></returns>
    private List<int> GetSweepSelectableBuffs()
    {
        MagicChapterInfo chapterInfo = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
        List<SweepBuffData> sweepDatas = chapterInfo.SweepBuffData;
        List<int> result = new List<int>();
        if (sweepDatas == null || sweepDatas.Count <= 0)
        {
            return result;
        }

        List<int> selectBuff = null;

        int i, imax;
        // The loop stops at the first list with more than one id. If no list qualifies, selectBuff
        // ends as the last non-null entry's list.
        for (i = 0, imax = sweepDatas.Count; i < imax; i++)
        {
            SweepBuffData SweepBuff = sweepDatas[i];
            if (SweepBuff == null)
            {
                continue;
            }
            selectBuff = SweepBuff.GetSweepBuffList();
            if (selectBuff != null && selectBuff.Count > 1)
            {
                break;
            }
        }

        if (selectBuff == null)
        {
            return result;
        }

        List<int> currentBuff = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId).SelectedBuff;
        int maxCount = currentBuff.Count;

        int j, jmax;
        int currentCount = 0;
        int buffId;
        // Positive ids are kept. Each non-positive id is replaced by a selected buff taken from
        // the end, and once those run out it is skipped. Example: sweep [8,0,0] with selected
        // [1,2] gives [8,2,1] before sorting.
        for (j = 0, jmax = selectBuff.Count; j < jmax; j++)
        {
            buffId = selectBuff[j];
            if (buffId > 0)
            {
                result.Add(buffId);
            }
            else if ((++currentCount) <= maxCount)
            {
                result.Add(currentBuff[maxCount - currentCount]);
            }
        }

        // Sorts by ascending Cost through BuffComparator.
        result.Sort(buffComparator);

        return result;
    }

    /// <summary>
    /// 获取当前章节的星数
    /// </summary>
    /// <returns></returns>
    private int GetCurrentChapterStarNum()
    {
        // Star count of the current chapter, which Hide compares with each buff's Cost.
        int currentStarCount = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId).StarCount;
        return currentStarCount;
    }

    /// <summary>
    /// 刷新前一个buff的id
    /// </summary>
    /// <param name="id"></param>
    public static void SetLateBuffId(int id)
    {
        if (CSharpFunctionToLua.Check("UIMagicFamBuffExchangeLogic", "SetLateBuffId"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamBuffExchangeLogic", "SetLateBuffId", new object[] { id });
            return;
        }
        Instance().m_viewData.refreshBuffId(id);
    }

    /// <summary>
    /// 刷新视图
    /// </summary>
    public static void UpdataView()
    {
        if (CSharpFunctionToLua.Check("UIMagicFamBuffExchangeLogic", "UpdataView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamBuffExchangeLogic", "UpdataView", new object[0]);
            return;
        }
        // The states are rebuilt before Fire so the view sees the new flags, and the chapter view
        // is refreshed afterwards.
        Instance().setBuffState();
        Instance().m_viewData.Fire();
        UIMagicFamDekaronLogic.UpdateView();
    }

    /// <summary>
    /// 放弃兑换buff，刷新界面
    /// </summary>
    public static void UpdataBuffViewWhenGiveUp()
    {
        // A non-positive chapter id from CheckNeedOpenSweepBuff means no sweep exchange is
        // pending, so the popup closes. This check runs before the Lua hook.
        int sweepChapterId = UnendingWarLogic.CheckNeedOpenSweepBuff();
        if (sweepChapterId <= 0)
        {
            UIManager.Instance.CloseView(ViewID.UI_BuffExchange);
            return;
        }

        if (CSharpFunctionToLua.Check("UIMagicFamBuffExchangeLogic", "UpdataView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIMagicFamBuffExchangeLogic", "UpdataView", new object[0]);
            return;
        }

        Instance().SetSweepViewData();
        Instance().m_viewData.Fire();
        UIMagicFamDekaronLogic.UpdateView();
    }

    public void CheckSweepBuffState()
    {
        int curSweepBuffNum = GetCurrentChapterStarNum();
        // Closes the popup and plays the camera animation when no sweep chapter is pending or the
        // chapter star count is zero or below. Otherwise it reloads the sweep data.
        if (UnendingWarLogic.CheckNeedOpenSweepBuff() <= 0 || curSweepBuffNum <= 0)
        {
            UIManager.Instance.CloseView(ViewID.UI_BuffExchange);
            UIMagicFamDekaronLogic.showCameraAnimator();
            return;
        }
        SetSweepViewData();
        m_viewData.Fire();
        
    }

    private class BuffComparator : IComparer<int>
    {
        /// <summary>
        /// Orders cheaper buffs first by Cost difference. A missing config sorts after a present
        /// one, and when both are missing the result is 1 whichever way round they are passed.
        /// </summary>
        public int Compare(int x, int y)
        {
            BuffBonusCfg xCfg = BuffBounsCfgHelper.instance.GetCfg(x.ToString());
            BuffBonusCfg yCfg = BuffBounsCfgHelper.instance.GetCfg(y.ToString());
            if (xCfg == null)
            {
                return 1;
            }
            if (yCfg == null)
            {
                return -1;
            }
            return xCfg.Cost - yCfg.Cost;
        }
    }
}
