/*
 * Shows a popup after a combat-power upgrade, with a title texture, a reward table, a privilege
 * list and a delayed scale-tween entrance. UpdateDataAndUI reads LastUpKey, and an empty key only
 * hides the reward rows. Otherwise it binds the rewards and uses the key to look up a title
 * config. That config supplies the texture and a semicolon-separated privilege text, which becomes
 * green rows. It then starts PlayAction, which hides the content for 1.5 seconds, shows it, plays
 * the enter tween and finally invokes animationFinishAction. BindElements must fill the widget
 * fields first, and BeforeHideView rewinds the tween so the next display starts from the
 * beginning.
 */
using FRP;
using FightGrowth;
using GameFramework;

using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public sealed class UIFightUpAdwardView : FRP.BaseView<UIFightUpAdwardView, IUIFightUpAdwardView, IFightUpData>, 
    GameFramework.IViewAnimation, FRP.ICloseableView, IUIFightUpAdwardView
{
    private const string _offset_titleNameStr = "offset/Title";

    private const string privilegeStr = "offset/PrivilegeScroll View/Grid";

    private const string AdwardGridStr = "offset/PromotionAward/Table";

    private const string offsetStr = "offset";

    private const string tweenStr = "offset/BG";

    UITexture titleTexture;

    UIGrid desc;

    UITable AdwardTable;

    GameObject _offset;

    TweenScale m_TweenScale;

    Action animationFinishAction;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        this.SetTipsProperty();                
    }

    #region GameFramework.IViewAnimation implementation

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (m_TweenScale)
        {
            m_TweenScale.PlayForward();
            if (onComplete != null)
            {
                // NGUI's EventDelegate.Set replaces any earlier onFinished listeners, so only the
                // latest callback fires.
                EventDelegate.Set(m_TweenScale.onFinished, onComplete);
            }
        }
        else
        {
            // With no tween found, the callback runs at once so callers still get completion.
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (m_TweenScale)
        {
            m_TweenScale.PlayReverse();
        }
        else
        {
            // With no tween found, completion is reported immediately.
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
    #endregion

    protected override void BeforeHideView()
    {
        // Rewinding here makes the next PlayForward start from the initial scale.
        this.ResetAnimation();
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="data"></param>
    protected override void UpdateDataAndUI(IFightUpData data)
    {
        var key = data.LastUpKey;
        // An empty key returns early, so the title, privileges and animation keep their previous
        // state.
        if (string.IsNullOrEmpty(key))
        {
            this.ClearAdwardGrid();
            return;
        }

        var curAdwards = data.LastUpRewards;
        // A null or empty reward list hides any existing reward rows instead of binding new ones.
        if (curAdwards != null && curAdwards.Count > 0)
        {
            this.BindAdwardGrid(curAdwards, curAdwards.Count);
        }
        else
        {
            this.ClearAdwardGrid();
        }
        
        var cfg = CONFIG_FightingGrowth.FightingGrowthTitle.GetByKey(key);
        if (cfg != null)
        {
            this.titleTexture.gameObject.FastVisible(true);
            this.titleTexture.GetComponent<UITexture>().LoadTexture(cfg.fightingIcon);
        }
        else
        {
            // A missing title config also leads to an empty privilege list below, so no
            // description rows are bound.
            this.titleTexture.gameObject.FastVisible(false);
        }

        // "A;B" becomes two rows, "[00CD00]A[-]" and "[00CD00]B[-]", using NGUI color markup. A
        // trailing ';' adds one empty row.
        var privileges = cfg != null ? cfg.privilegeDec.Split(';') : new string[0];
        var datas = new List<IFightUpPrivilegeData>();
        foreach (var item in privileges)
        {
            IFightUpPrivilegeData iData = new FightUpPrivilegeData()
            {
                Desc = "[00CD00]" + item + "[-]"
            };
            datas.Add(iData);
        }
        this.BindDescGrid(datas, datas.Count);
        // Tells the grid to lay out its rows again after the set of rows has changed.
        this.desc.repositionNow = true;
        // Each call starts a new coroutine, separate from any that were started earlier.
        StartCoroutine(PlayAction());
    }

    private IEnumerator PlayAction()
    {
        // The whole offset container stays hidden during the 1.5-second wait, then appears just
        // before the tween plays.
        _offset.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        _offset.SetActive(true);
        this.EnterAnimation(delegate()
           {
               this.animationFinishAction.DoOnceNull();
           });
    }
    private void ClearAdwardGrid()
    {
        // Rows are hidden rather than destroyed, so the table keeps its children for later
        // rebinding.
        var childList = this.AdwardTable.GetChildList();
        for (int i = 0; i < childList.Count; ++i)
        {
            childList[i].gameObject.FastVisible(false);
        }
    }

    /// <summary>
    /// 重置动画
    /// </summary>
    public void ResetAnimation()
    {
        if (m_TweenScale)
        {
            m_TweenScale.ResetToBeginning();
        }
    }

    public static void InitViewID()
    {
        // The static ViewID set here is the key that both grid binders pass to UIPoolManager for
        // prefab lookups.
        ViewID = ViewID.FightUpAdward;
    }

    protected override void BindElements()
    {
        var go = gameObject;
        titleTexture = go.FindThenScript<UITexture>(_offset_titleNameStr);
        desc = go.FindThenScript<UIGrid>(privilegeStr);
        AdwardTable = go.FindThenScript<UITable>(AdwardGridStr);

        // The offset container is the object that PlayAction toggles.
        _offset = go.FindCom(offsetStr).gameObject;
        this.m_TweenScale = this.gameObject.FindThenScript<TweenScale>(tweenStr);
    }

    protected override void InitReactiveEvents()
    {
        // ClearReactiveEvents sets this back to null.
        dip = this._HideEvt;
    }

    protected override void ClearReactiveEvents()
    {
        dip = null;
    }

    public IEventStream<object> OnHide
    {
        get
        {
            // This is the same stream that InitReactiveEvents assigns to dip.
            return this._HideEvt;
        }
    }

    /// <summary>
    /// 绑定该页面升级奖励的界面
    /// </summary>
    /// <param name="dataset"></param>
    /// <param name="dataCnt"></param>
    private void BindAdwardGrid(IEnumerable<IFightUpAdvanceData> dataset, int dataCnt)
    {
        // The row prefab is fetched from the pool by the part's prefab path and this view's
        // ViewID. Each row part then receives its data item and index.
        AdwardTable.UpdateContainerWithPrefab<IFightUpAdvanceData, FightUpAdvancePart>(dataset, dataCnt, UIPoolManager.Instance.GetUIPrefab(FightUpAdvancePart.GetPrefab(), BaseView<UIFightUpAdwardView, IUIFightUpAdwardView, IFightUpData>.ViewID),
            (partData, part, index) => { part.UpdateDataAndUI(partData, index); });
    }

    /// <summary>
    /// 战斗力特权
    /// </summary>
    /// <param name="dataset"></param>
    /// <param name="dataCnt"></param>
    private void BindDescGrid(IEnumerable<IFightUpPrivilegeData> dataset, int dataCnt)
    {
        // Same binding pattern as the reward table, but it goes through UpdateContainer with
        // privilege parts.
        desc.UpdateContainer<IFightUpPrivilegeData, FightUpPrivilgePart>(dataset, dataCnt, UIPoolManager.Instance.GetUIPrefab(FightUpPrivilgePart.GetPrefab(), BaseView<UIFightUpAdwardView, IUIFightUpAdwardView, IFightUpData>.ViewID),
            (partData, part, index) => { part.UpdateDataAndUI(partData, index); });
    }
    #region FRP.ICloseableView implementation

    FRP.IEventStream<object> FRP.ICloseableView.OnClose
    {
        get
        {
            // The explicit interface member returns the class's own OnClose member.
            return this.OnClose;
        }
    }

    #endregion







}
