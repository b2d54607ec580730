/*
 * A framework view for the boss list. It binds its child widgets, hands close and rule-button
 * clicks back to the logic through setters, and draws an RBMainViewData. UpdateView reuses rows
 * named Part_MoShenTaoFa_ plus an index under the table, takes missing rows from the UI pool, and
 * hides rows past the current boss count.
 */
using System;
using UnityEngine;
using GameFramework;

public class RBMainView : UIBaseView
{
    const string path = "Assets/UIPrefab/MainCity/RandomBoss/Part_MoShenTaoFa.prefab";
    Action<RBMainView> onShowViewEvent;
    GameObject hideViewBtn;
    GameObject ruleBtn;
    UILabel freeTime;
    GameObject tableObject;
    UITable tableComponent;

    public static void show(System.Action<RBMainView> viewEvent)
    {
        var view = UIManager.Instance.ShowView<RBMainView>(ViewID.RBMainView, (baseView) =>
        {
            // viewEvent runs both from the ShowView callback and directly with the returned view,
            // so receivers must cope with a repeat call or a null view.
            viewEvent(baseView as RBMainView);
        });
         viewEvent(view);
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
        // Clicking the background collider closes this view by its ID.
        ShowMode = UIViewShowMode.NeedBackgroundView;
        ColliderMode = UIViewColliderMode.WithBg;
        ColliderEvent = () => { uiManager.CloseView(ID); };
    }
    public void SetShowViewEvent(Action<RBMainView> action)
    {
        onShowViewEvent = action;
    }
    public void SetViewHideEvent(Action<RBMainView> action)
    {
        
        // hideViewBtn is found in OnBindViewElements, so this setter works only once the elements
        // are bound; assigning onClick replaces any earlier handler.
        UIEventListener.Get(hideViewBtn).onClick = (GameObject a) =>
        {

            action(this);
        };
    }

    public void SetClickRuleEvent(Action action)
    {
        UIEventListener.Get(ruleBtn).onClick = (GameObject a) =>
        {
            action();
        };
    }
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        var offsetObj = gameObject.FindCom("offset");
        hideViewBtn = offsetObj.FindCom("Btn_Close");
        ruleBtn = offsetObj.FindCom("Btn_Rule");
        freeTime = offsetObj.FindThenScript<UILabel>("Times");
        tableObject = offsetObj.FindCom("Scroll View/Table");
        tableComponent = tableObject.GetComponent<UITable>();
    }
    protected override void OnShowView()
    {
        base.OnShowView();
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }
    public void UpdateView(RBMainViewData data)
    {
        var content = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("742").Text;
        // The config format's first two placeholders take RemainTimes and TotalTimes, in that
        // order.
        content = string.Format(content, data.RemainTimes, data.TotalTimes);
        freeTime.text = content;
        if (data.BossList != null && data.BossList.Count > 0)
        {
            for (int i = 0; i < data.BossList.Count; i++)
            {
                //Part_MoShenTaoFa_0
                string name = "Part_MoShenTaoFa_" + i;
                GameObject partItem = tableObject.FindCom(name);
                if (null == partItem)
                {
                    // New rows come from the pool and pass through UIUtility.GetMaxTargetDepth.
                    // Each gets its index name so later updates find it, and is reset to the
                    // table's local origin for UITable to place.
                    partItem = UIPoolManager.Instance.GetUIPrefab(path, ViewID.RBMainView);
                    UIUtility.GetMaxTargetDepth(tableObject, partItem);
                    partItem.name = name;
                    partItem.transform.SetParent(tableObject.transform);
                    Transform trans = partItem.transform;
                    trans.localPosition = Vector3.zero;
                    trans.localRotation = Quaternion.identity;
                    trans.localScale = Vector3.one;
                }
                partItem.SetActive(true);

                // BindElement runs on every update, finding the widgets again and reassigning the
                // click handlers of reused rows.
                RBPartBossItem script = partItem.ReuseOrAdd<RBPartBossItem>();

                script.BindElement();
                script.ShowItem(data.BossList[i], data.RemainTimes, data.TotalTimes);

            }
        }

        // Hides rows from index BossList.Count up to childCount inclusive. With 5 children and 3
        // bosses it hides _3 and _4; _5 is not found and is skipped.
        for (int j = tableObject.transform.childCount, count = data.BossList.Count; count <= j; count++)
        {

            string name = "Part_MoShenTaoFa_" + count;
            GameObject partItem = tableObject.FindCom(name);
            if (null != partItem)
            {
                partItem.SetActive(false);
            }

        }
        // Makes UITable lay the rows out again after rows were shown or hidden.
        tableComponent.repositionNow = true;

    }
}
