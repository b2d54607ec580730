/*
 * Main entry window for the secret realm feature, built on UIBaseView. OnBindViewElements looks up
 * the widgets. Callers attach their button handlers through the Set...Event methods, and
 * UpdateView then shows the key count and lays out one GroupSecretEntryPartItem card per realm
 * entry. Cards are pooled from a prefab and reused by name across updates. The plunder effect
 * turns off clicks on the plunder button and the cards while the effect plays. After a short delay
 * it runs the caller's callback and turns them back on; hiding the view turns them back on too.
 */
using UnityEngine;
using GameFramework;
using NSGameData;
using System;
using System.Collections.Generic;

public class GroupSecretEntryView : UIBaseView
{
    //显示界面回调
    Action<GroupSecretEntryView> onShowViewAction = null;
    //隐藏界面回调
    Action<GroupSecretEntryView> onHideViewAction = null;


    //隐藏按钮
    GameObject hideBtn;
    //钥匙显示
    UILabel keyCountLabel;   //当前钥匙的数量
    //防守记录
    GameObject defendRecord;
    //规则
    GameObject ruleBtn;
    //抢夺按钮
    GameObject plunderBtn;

    GameObject gridObject;
    UIGrid gridComponent;

    /// <summary>
    /// Prefab used for each card, fetched from the UI pool when no reused child is found in the
    /// grid.
    /// </summary>
    private string path = "Assets/UIPrefab/MainCity/GroupSecret/Part_GroupSectetMainItem.prefab";
    /// <summary>
    /// Cards matched to data on the last update; the plunder effect and OnHideView use this list to
    /// lock and unlock clicks.
    /// </summary>
    private List<GroupSecretEntryPartItem> secretItems = new List<GroupSecretEntryPartItem>();

    //抢夺时的界面效果
    private Action effcetFinish;
    private GroupSecretFxController fxCont;

    // 宝石能量：
    private GameObject energy;
    // 宝石能量说明
    private GameObject tips;
    // tips深度
    private UIPanel tipsPanel;

    //红点提示
    private GameObject redPointKey;

    //红点提示
    private GameObject redPointPlunder;

    public static void show(Action<GroupSecretEntryView> viewShowEvent)
    {
        // The show callback passes viewShowEvent the view cast to this type, and viewShowEvent is
        // also called directly with the view ShowView returns.
        GroupSecretEntryView view = GameFramework.UIManager.Instance.ShowView<GroupSecretEntryView>(ViewID.UI_GroupSecretEntry, (baseView) =>
        {
            GroupSecretEntryView realView = baseView as GroupSecretEntryView;
            viewShowEvent(realView);
        });
        viewShowEvent(view);
    }


    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetNormalViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        GameObject offset = this.gameObject.FindCom("offset");
        this.hideBtn = offset.FindCom("Base/Btn_Close");
        this.keyCountLabel = offset.FindThenScript<UILabel>("Base/icon_fire/Label");

        this.defendRecord = offset.FindCom("bottom/btn_fangshoujilu");
        this.ruleBtn = offset.FindCom("bottom/btn_guize");
        this.plunderBtn = offset.FindCom("bottom/btn_plunder");
        this.gridObject = offset.FindCom("MainTable");
        this.gridComponent = this.gridObject.GetComponent<UIGrid>();
        this.fxCont = offset.FindCom("FxParent/Fx_Forge_Magnifying").AddComponent<GroupSecretFxController>();

        this.energy = gameObject.FindCom("offset/Base/icon_fire");
        this.tips = gameObject.FindCom("offset/Base/Tips");

        this.redPointKey = gameObject.FindCom("offset/bottom/btn_fangshoujilu/HotPoint");
        this.redPointPlunder = gameObject.FindCom("offset/bottom/btn_plunder/HotPoint");

        this.tipsPanel = tips.GetComponent<UIPanel>();

    }

    /// <summary>
    /// Must be called to hook the energy icon's press handler; until then pressing it does nothing.
    /// </summary>
    public void OnEnergyLongPress()
	{
		UIEventListener.Get(energy).onPress = ShowTips;
	}

    // 展示tips
    private void ShowTips(GameObject g, bool state)
    {
        UILabel tipsLabel = tips.FindCom("desc").GetComponent<UILabel>();

        // Each press reuses one GroupSecretTips component on the tip label and gives it a callback
        // that rewrites the label from GroupSecretUtil.GetTips.
        GroupSecretTips com = tipsLabel.gameObject.ReuseOrAdd<GroupSecretTips>();
        com.InfiniteCD(()=>
        {
            tipsLabel.text = GroupSecretUtil.GetTips();
        });
        // The tip follows the press state, so it is visible only while the energy icon is held
        // down.
        tips.SetActive(state);
    }



    protected override void OnShowView()
    {
        base.OnShowView();
        if (onShowViewAction != null)
        {
            onShowViewAction(this);
        }

        // Red point listeners for the defence-record and plunder buttons are added on each show
        // and tied to this view's gameObject.
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_RECORD_KEY, this.gameObject, RedPointEvtRece);
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_SECRET_ROB, this.gameObject, RedPointRobEvtRece);
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        if (onHideViewAction != null)
        {
            onHideViewAction(this);
        }

        // Clears any plunder effect still running when the view hides: the effect object is hidden
        // and the plunder button and card clicks are turned back on.
        fxCont.gameObject.SetActive(false);
        plunderBtn.GetComponent<BoxCollider>().enabled = true;
        foreach (var temp in this.secretItems)
        {
            temp.EnableClickEvent();
        }

    }

    protected override void OnActive()
    {
        base.OnActive();
        // onShowViewAction runs both when the view is first shown and each time it becomes active
        // again.
        if (onShowViewAction != null)
        {
            onShowViewAction(this);
        }
    }

    public void SetOnViewShowEvent(Action<GroupSecretEntryView> action)
    {
        this.onShowViewAction = action;
    }

    public void SetHideBtnEvent(Action<GroupSecretEntryView> action)
    {
        UIEventListener.Get(hideBtn).onClick = delegate(GameObject a)
        {
            action(this);
        };
    }

    public void SetRecordBtnEvent(Action action)
    {
        UIEventListener.Get(defendRecord).onClick = delegate(GameObject a)
        {
            action();
        };
    }

    //根据红点变化更新视图
    private void RedPointEvtRece(InterLayer.RedPointNode node)
    {
        bool show = node.IsShow("default");
        this.redPointKey.SetActive(show);
    }

    //根据红点变化更新视图
    private void RedPointRobEvtRece(InterLayer.RedPointNode node)
    {
        bool show = node.IsShow("default");
        this.redPointPlunder.SetActive(show);
    }

    public void SetRuleBtnEvent(Action action)
    {
        UIEventListener.Get(ruleBtn).onClick = delegate(GameObject a)
        {
            action();
        };
    }

    public void SetPlunderBtnEvent(Action<GroupSecretEntryView> action)
    {
        UIEventListener.Get(plunderBtn).onClick = delegate(GameObject a)
        {
            action(this);
        };
    }

    public void UpdateView(GroupSecretEntryViewData data)
    {
        this.UpdateOtherView(data);
        this.UpdateSecretItem(data.SecretData);
    }

    //更新钥匙数量
    private void UpdateOtherView(GroupSecretEntryViewData data)
    {
        // Shown as current over limit, e.g. 2 keys of 3 gives "2/3".
        keyCountLabel.text = data.CurKeyCount + "/" + data.LimitKeyRecoverTimes;
    }

    //更新秘境数据
    private void UpdateSecretItem(List<SecretBaseInfoDetail> data)
    {
        // Slot i reuses the grid child named Part_InvitationItems plus i, and receives the
        // position i + 1, which must match some entry's curPos.
        this.secretItems.Clear();
        int secretCount = data.Count;
        //先更新秘境数据
        for (int i = 0; i < secretCount; i++)
        {
            string itemName = "Part_InvitationItems" + i;
            GameObject item = gridObject.FindCom(itemName);
            if (null == item)
            {
                // A missing child is taken from the UI pool, parented to the grid and renamed so
                // later updates find and reuse it.
                item = UIPoolManager.Instance.GetUIPrefab(this.path, ViewID.UI_GroupSecretEntry);
                UIUtility.AddChildToTarget(gridObject, item, true, ViewID.UI_GroupSecretEntry);
                item.name = itemName;
            }
            var com = item.GetComponent<GroupSecretEntryPartItem>();
            if (null == com)
            {
                com = item.AddComponent<GroupSecretEntryPartItem>();
            }
            com.SetCurPos(i + 1);

            bool find = false;
            // Scans every entry for the matching position; a position with no entry is logged,
            // keeps its old content and stays out of secretItems.
            foreach (var it in data)
            {
                if (it.curPos == com.GetCurPos())
                {
                    find = true;
                    com.ShowItem(it);
                    this.secretItems.Add(com);
                }
            }

            if (find == false)
            {
                GameDebug.LogError(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("626").Text, i + 1));
            }

            var pa = item.FindThenScript<UIPanel>("Scroll View");
            // The effect's render queue and the tip panel's depth and sorting order are set from
            // each card in turn, so the last card's panel decides the final values; the tip always
            // sits one above it.
            RenderQueueHelper.AdjustQueueWithWidget(this.fxCont.gameObject, item.FindThenScript<UITexture>("Scroll View/frame"));
            this.tipsPanel.depth = pa.depth + 1;
            this.tipsPanel.sortingOrder = pa.sortingOrder + 1;
        }

        //再隐藏没有显示的数据
        int childCount = gridObject.transform.childCount;
        // Children from index secretCount upward are hidden, e.g. 3 entries and 5 children hide
        // items 3 and 4; names are used again because pooled children may not be in index order.
        for (int gridChildIndex = secretCount; gridChildIndex < childCount; gridChildIndex++)
        {
            string childName = "Part_InvitationItems" + gridChildIndex;
            GameObject child = gridObject.FindCom(childName);
            if (null != child)
            {
                child.SetActive(false);
            }
        }

        // Asks the grid to lay out its children again, since cards may have been added or hidden
        // above.
        this.gridComponent.repositionNow = true;
    }

    //禁止点击此界面的Item
    private void DisableItemPanel()
    {
        foreach (var temp in this.secretItems)
        {
            temp.DisableClickEvent();
        }
    }

    //激活此界面的Item的点击功能
    private void EnableItemPanel()
    {
        //动画显示完成之后，执行回调
        effcetFinish();

        foreach (var temp in this.secretItems)
        {
            temp.EnableClickEvent();
        }

        var collider = plunderBtn.GetComponent<BoxCollider>();
        collider.enabled = true;
    }

    protected override void OnDeactive()
    {
        base.OnDeactive();
    }

    //夺宝的视图特效显示
    public void PlunderEffectShow(System.Action action)
    {
        // The plunder button and the cards stay locked from here until EnableItemPanel runs.
        var collider = plunderBtn.GetComponent<BoxCollider>();
        collider.enabled = false;

        this.DisableItemPanel();
        this.effcetFinish = action;
        if (null != this.fxCont)
        {
            this.fxCont.gameObject.SetActive(true);
            this.fxCont.MatchStart(()=>
                {
                    // EnableItemPanel is invoked by name half a second after the effect's start
                    // finishes, so renaming that method would stop the unlock.
                    Invoke("EnableItemPanel", 0.5f);
                });
        }
    }

    //夺宝特效隐藏
    public void PlunderEffectEnd()
    {
        if (null != this.fxCont)
        {
            // Ends the effect without a callback; the unlock happens in EnableItemPanel or
            // OnHideView.
            fxCont.MatchEnd(null);
        }
    }
}
