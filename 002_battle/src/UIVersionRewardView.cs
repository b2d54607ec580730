/*
 * NGUI popup that lists version rewards. Show opens the view through the UI manager.
 * OnBindViewElements finds the labels, the grid, the buttons and the grid child named item, which
 * serves as the template. SetRewardItem fills the grid by reusing existing children or
 * instantiating copies of the template with a RewardItem added. OnHideView strips every generated
 * child, so each showing starts again from the template. RewardItem binds its own label and
 * texture and renders one item's icon and its name with count.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIVersionRewardView : UIBaseView
{
    public static UIVersionRewardView Show()
    {
        uiManager.ShowView<UIVersionRewardView>(ViewID.VersionRewardView);
        // Returns the instance the manager holds for VersionRewardView; the cast yields null if
        // that view is of another type.
        return uiManager.GetView(ViewID.VersionRewardView) as UIVersionRewardView;
    }

    #region  界面基础虚函数
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetFixedViewProperty();
    }
    protected override void OnBindViewElements()
    {
        tVersionReward = transform;
        lblTitle = tVersionReward.Find("offset/Title/lblTitle").GetComponent<UILabel>();
        lblRewardDesc = tVersionReward.Find("offset/BG/lblRewardDesc").GetComponent<UILabel>();
        gridReward = tVersionReward.Find("offset/Scroll View/Grid").GetComponent<UIGrid>();
        btnCancel = tVersionReward.Find("offset/Cancel").GetComponent<UIButton>();
        btnConfirm = tVersionReward.Find("offset/Sure").GetComponent<UIButton>();
        // The template stays a child of the grid, so the child loop in SetRewardItem also visits
        // it.
        itemTemplate = gridReward.transform.Find("item");
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        // Destroys every generated reward child on hide, keeping the template, so SetRewardItem
        // can find the "item" node again before the next show.
        itemTemplate.parent = tVersionReward;
        GameUtil.DeleteAllChild(gridReward.transform);
        itemTemplate.parent = gridReward.transform;
        base.OnHideView(callbackAction);
    }

    protected override void OnShowView()
    {
        base.OnShowView();
    }
    #endregion

    #region 界面内部调用函数
    public void SetCancelBtnAction(Action action)
    {
        btnCancel.SetClickEvent(action);
    }

    public void SetConfirmBtnAction(Action action)
    {
        btnConfirm.SetClickEvent(action);
    }

    public void SetRewardItem(List<VersionRewardInfo> rewardList)
    {
        // Child count taken before any inserts; used after the loop to hide leftover children.
        List<Transform> list = gridReward.GetChildList();
        int index = 0;
        //初始化物品
        RewardItem item;
        GameObject rewardItem = tVersionReward.FindChild("offset/Scroll View/Grid/item").gameObject;

        items.Clear();

        foreach (var reward in rewardList)
        {
            //获取game的第index个child 
            Transform t = gridReward.GetChild(index);
            // No child at this index means the grid has fewer children than rewards, so a copy is
            // appended.
            if (t == null)//节点信息为空，说明需要实例化
            {
                item = GameObject.Instantiate<GameObject>(rewardItem).AddComponent<RewardItem>();
                UIUtility.AddChildToTarget(gridReward.gameObject, item.gameObject, false);
            }
            else
            {
                item = gridReward.GetChild(index).GetComponent<RewardItem>();
                // A child without RewardItem is replaced in place: the copy moves to the same
                // sibling index, and the old child is hidden but kept.
                if (item == null)//item组件为空，说明需要实例化
                {
                    item = GameObject.Instantiate<GameObject>(rewardItem).AddComponent<RewardItem>();
                    UIUtility.AddChildToTarget(gridReward.gameObject, item.gameObject, false);
                    item.transform.SetSiblingIndex(index);
                    t.gameObject.SetActive(false);
                }
            }
            // Activating here also runs RewardItem.Awake if the copy was created inactive, so its
            // label and texture are bound before setItemIcon.
            item.gameObject.SetActive(true);
            item.setItemIcon(reward.ItemID, reward.ItemCount, reward.Icon, reward.ItemName);
            items.Add(item);
            index++;
        }
        //物品数量发生变化（变少）
        if (index + 1 <= list.Count)
        {
            for (int i = index; i < list.Count;i++ )
            {
                GameObject child = gridReward.GetChild(i).gameObject;
                child.SetActive(false);
            }
        }

    }

    public void SetRewardDesc(string desc)
    {
        lblRewardDesc.text = desc;
    }

    #endregion

    #region 界面控件对象
    Transform tVersionReward;
    UILabel lblTitle;
    UILabel lblRewardDesc;
    UIGrid gridReward;
    UIButton btnCancel;
    UIButton btnConfirm;
    Transform itemTemplate;

    #endregion

    #region 自定义
    List<RewardItem> items = new List<RewardItem>();
    
    #endregion
}

class RewardItem : MonoBehaviour
{
    UILabel lblItemText;
    UITexture item_Icon;
    
    void Awake()
    {
        // Looks up the children named Label and Texture under this item; setItemIcon relies on
        // both being found.
        lblItemText = gameObject.FindThenScript<UILabel>("Label");
        item_Icon = gameObject.FindThenScript<UITexture>("Texture");
    }


    private void setItemText(string value)
    {
        lblItemText.text = value;
    }

    /// <summary>
    /// The label shows name, "x" and count, so Gem with count 3 shows Gemx3.
    /// </summary>
    public void setItemIcon(int itemId, int itemCount, string icon, string itemName)
    {
        GameUtil.LoadHeadIcon(item_Icon, icon);
        GameUtil.MakeTexture2PrefectScale(80, item_Icon);
        setItemText(itemName + "x" + itemCount);
    }
}
