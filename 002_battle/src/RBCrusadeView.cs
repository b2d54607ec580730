/*
 * Popup UI for a random boss's crusade details, with two tabs: reward lists grouped by category
 * and a battle log. Logic code wires its callbacks through the Set...Event methods after
 * OnBindViewElements has found the buttons. It then pushes state into UpdateView, which flips the
 * toggles and redraws one scroll view. Both lists reuse grid children named by index, take new
 * ones from the UI pool only when a name is missing, and hide those past the current count.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class RBCrusadeView : UIBaseView
{
    private System.Action<RBCrusadeView> onShowViewEvent;
    private System.Action hideViewAction;

    private GameObject hideViewBtn;

    private GameObject rewardBtn;
    private GameObject crusadeBtn;

    private GameObject rewardScroll;
    private GameObject crusadeScroll;
    private Vector3 rewardScrollPos;
    private Vector3 crusadeScrollPos;

    private GameObject rewardGridObject;
    private GameObject crusadeGridObject;
    private UIGrid rewardGridComponent;
    private UIGrid crusadeGridComponent;

    private UIToggle rewardToggle;
    private UIToggle crusadeToggle;

    private string PartRewardPath = "Assets/UIPrefab/MainCity/RandomBoss/Part_TaoFaxiangqing_jiangli.prefab";
    private string PartCrusadePath = "Assets/UIPrefab/MainCity/RandomBoss/Part_TaoFaxiangqing.prefab";

    /// <summary>
    /// viewEvent gets the view that ShowView returns and is also called from ShowView's callback,
    /// so the receiver must cope with a null view and with more than one call.
    /// </summary>
    public static void show(System.Action<RBCrusadeView> viewEvent)
    {
        RBCrusadeView v = GameFramework.UIManager.Instance.ShowView<RBCrusadeView>(ViewID.RBCrusadeView, (View baseView) => {
            viewEvent((baseView as RBCrusadeView));
        });  
        viewEvent(v);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        // Clicking the background collider runs the same hide action as the close button.
        ColliderMode = UIViewColliderMode.WithBg;
        ColliderEvent = () =>
        {
            if (hideViewAction != null) hideViewAction();
        };
    }

    public void SetShowViewEvent(System.Action<RBCrusadeView> action)
    {
        this.onShowViewEvent = action;
    }

    /// <summary>
    /// Must be called after OnBindViewElements, because it attaches to hideViewBtn, which is found
    /// there.
    /// </summary>
    public void SetViewHideEvent(System.Action action)
    {
        this.hideViewAction = action;
        UIEventListener.Get(hideViewBtn).onClick = (GameObject a) =>
        {
            hideViewAction();
        };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        var offset = gameObject.FindCom("offset");
        hideViewBtn = offset.FindCom("Sent");
        rewardBtn = offset.FindCom("AnNiu/Liebiao");
        crusadeBtn = offset.FindCom("AnNiu/Suipian");
        rewardScroll = offset.FindCom("ScrollView_jiangli");
        crusadeScroll = offset.FindCom("ScrollView_dongtai");
        // The starting positions are kept so that each redraw can spring the scroll view back to
        // where it began.
        rewardScrollPos = rewardScroll.transform.localPosition;
        crusadeScrollPos = crusadeScroll.transform.localPosition;
        rewardGridObject = rewardScroll.FindCom("Grid");
        rewardGridComponent = rewardGridObject.GetComponent<UIGrid>();
        crusadeGridObject = crusadeScroll.FindCom("Grid");
        crusadeGridComponent = crusadeGridObject.GetComponent<UIGrid>();
        // The tab buttons and the toggles are the same objects, found by the same paths.
        rewardToggle = offset.FindThenScript<UIToggle>("AnNiu/Liebiao");
        crusadeToggle = offset.FindThenScript<UIToggle>("AnNiu/Suipian");
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        if (onShowViewEvent != null)
            onShowViewEvent(this);
    }

    public void SetClickRewardEvent(System.Action<RBCrusadeView> action)
    {
        UIEventListener.Get(rewardBtn).onClick = (GameObject a) =>
        {
            action(this);
        };
    }

    public void SetClickCrusadeEvent(System.Action<RBCrusadeView> action)
    {
        UIEventListener.Get(crusadeBtn).onClick = (GameObject a) =>
        {
            action(this);
        };
    }

    /// <summary>
    /// RewardState picks the tab, and only that tab's list is rebuilt.
    /// </summary>
    public void UpdateView(RBCrusadeViewData data)
    {
        if (data.RewardState)
        {
            rewardToggle.value = true;
            crusadeToggle.value = false;
            UpdateRewardView(data.RewardDatas);
        }
        else
        {
            rewardToggle.value = false;
            crusadeToggle.value = true;
            UpdateCrusadeView(data.CrusadeDatas,data.BossName);
        }
    }
    //奖励分类
    private void UpdateRewardView(Dictionary<string, List<TagItemInfo>> data)
    {
        rewardScroll.SetActive(true);
        crusadeScroll.SetActive(false);
        int index = 0;
        foreach(var item in data)
        {
            // Children are matched by the index in their name, so the same object is reused for
            // the same slot across redraws.
            string goName = "Part_TaoFaxiangqing_jiangli_" + index;
            GameObject partRewardObject = rewardGridObject.FindCom(goName);
            if (null == partRewardObject)
            {
                partRewardObject = UIPoolManager.Instance.GetUIPrefab(PartRewardPath, ViewID.RBCrusadeView);
                UIUtility.AddChildToTarget(rewardGridObject, partRewardObject, false, ViewID.Invaild);
                partRewardObject.name = goName;
            }
            RBPartCrusadeRewardItem rewardComponent = partRewardObject.ReuseOrAdd<RBPartCrusadeRewardItem>();
            rewardComponent.ShowItem(item.Key, item.Value);
            index++;
        }
        // Hides slots from childCount down to the number just drawn. For example, 3 categories in
        // a grid of 5 children hides _4 and _3, and the lookup for _5 finds nothing.
        for (int i = rewardGridObject.transform.childCount; i >= index; i--)
        {
            string wrongPartRewardName = "Part_TaoFaxiangqing_jiangli_" + i;
            GameObject wrongPartReward = rewardGridObject.FindCom(wrongPartRewardName);
            if (null != wrongPartReward)
                wrongPartReward.SetActive(false);
        }
        // repositionNow makes the UIGrid lay out its children again, and SpringPanel.Begin moves
        // the scroll view back to its saved position with strength 1000.
        rewardGridComponent.repositionNow = true;
        SpringPanel.Begin(rewardScroll, rewardScrollPos, 1000);
    }
    //战斗经过
    private void UpdateCrusadeView(List<BattleNewsData> data,string bossName)
    {
        rewardScroll.SetActive(false);
        crusadeScroll.SetActive(true);
        for (int i = 0; i < data.Count; i++)
        {
            string goName = "Part_TaoFaxiangqing_" + i;
            GameObject partCrusadeObject = crusadeGridObject.FindCom(goName);
            if (null == partCrusadeObject)
            {
                partCrusadeObject = UIPoolManager.Instance.GetUIPrefab(PartCrusadePath, ViewID.RBCrusadeView);
                UIUtility.AddChildToTarget(crusadeGridObject, partCrusadeObject, false, ViewID.Invaild);
                partCrusadeObject.name = goName;
            }
            RBPartCrusadeDetailItem crusadeDetailComponent = partCrusadeObject.ReuseOrAdd<RBPartCrusadeDetailItem>();
            // Every log row is given the same boss name.
            crusadeDetailComponent.ShowItem(data[i], bossName);
        }
        // Hides slots from data.Count up to childCount. For example, 2 entries and 4 children
        // hides _2 and _3, and _4 is not found.
        for (int i = crusadeGridObject.transform.childCount, j = data.Count; i >= j; j++)
        {
            string wrongPartCrusadeName = "Part_TaoFaxiangqing_"+j;
            GameObject wrongPartCrusade = crusadeGridObject.FindCom(wrongPartCrusadeName);
            if (null != wrongPartCrusade)
                wrongPartCrusade.SetActive(false);
        }
        crusadeGridComponent.repositionNow = true;
        SpringPanel.Begin(crusadeScroll, crusadeScrollPos, 1000);
    }
}
