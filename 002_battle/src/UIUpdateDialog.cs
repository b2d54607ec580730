/*
 * Shows a popup dialog that lists reward items and a description through UIManager. SetRewardItem
 * fills the grid by reusing existing children in order. It adds copies of the hidden "item"
 * template when there are more rewards than children, and hides any children left over. Hiding the
 * dialog deletes every grid child, so the next fill builds them again. RewardItemInfo finds its
 * label and texture in Awake and shows an icon with a "name x count" text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;

public class UIUpdateDialog: UIBaseView
{
    Transform tUpdateDialog;
    UILabel lblRewardDesc;
    UIGrid gridReward;
    List<RewardItemInfo> items = new List<RewardItemInfo>();


    /// <summary>
    /// ShowView is called with null for both of its extra arguments. SetRewardItem and
    /// SetRewardDesc fill the returned view.
    /// </summary>
    public static UIUpdateDialog Show()
    {
        UIUpdateDialog pDialogView = UIManager.Instance.ShowView<UIUpdateDialog>(ViewID.UI_UpdateDialog, null, null);
        return pDialogView;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    #region UI Override
    /// <summary>
    /// 重写绑定UI元素
    /// </summary>
    protected override void OnBindViewElements()
    {
        tUpdateDialog = transform;
        lblRewardDesc = tUpdateDialog.Find("Label").GetComponent<UILabel>();
        gridReward = tUpdateDialog.Find("Scroll View/Grid").GetComponent<UIGrid>();
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        // Deletes every reward entry before the base hide runs, so the grid starts empty the next
        // time it is filled.
        GameUtil.DeleteAllChild(gridReward.transform);
        base.OnHideView(callbackAction);
    }
    protected override void OnShowView()
    {
        base.OnShowView();
    }
    #endregion

    public void SetRewardItem(List<VersionRewardInfo> rewardList)
    {
        #region 控制列表显示
        // This snapshot is taken before any children are added, so the hiding loop below counts
        // only the children that existed before.
        List<Transform> listChild = gridReward.GetChildList();
        int i = 0;
   

        RewardItemInfo item;
        GameObject ItemTemplate = tUpdateDialog.FindChild("Scroll View/item").gameObject;

        items.Clear();

        foreach (var data in rewardList)
        {
            // UIGrid.GetChild returns null past the last child, and that is when a new entry is
            // built from the template.
            Transform cur = gridReward.GetChild(i);
            if (cur == null)
            {
                item = GameObject.Instantiate(ItemTemplate).AddComponent<RewardItemInfo>();
                GameFramework.UIUtility.AddChildToTarget(gridReward.gameObject, item.gameObject, false, ViewID.Invaild);
               
            }
            else
            {
                item = gridReward.GetChild(i).GetComponent<RewardItemInfo>();
                if (item == null)
                {
                    
                    item = GameObject.Instantiate(ItemTemplate).AddComponent<RewardItemInfo>();
                    GameFramework.UIUtility.AddChildToTarget(gridReward.gameObject, item.gameObject, false, ViewID.Invaild);
                }
                
            }

            item.gameObject.SetActive(true);
            item.setItemIcon(data.ItemID,data.ItemCount, data.Icon, data.ItemName);

            items.Add(item);
           
            i++;
        }

        // This condition is the same as i < listChild.Count. For example, with 5 existing children
        // and 3 rewards, i is 3 and children 3 and 4 are hidden.
        if (i + 1 <= listChild.Count)
        {
            for (int j = i; j < listChild.Count; j++)
            {
                GameObject obj = gridReward.GetChild(j).gameObject;
                obj.SetActive(false);
            }
        }
        // Reposition lays out the active entries after they have been shown or hidden.
        gridReward.Reposition();
        #endregion
    }

    public void SetRewardDesc(string desc)
    {
        lblRewardDesc.text = desc;
    }
}

/// <summary>
/// Finds its "Label" and "Texture" children in Awake, which runs before setItemIcon can use them.
/// </summary>
class RewardItemInfo :MonoBehaviour
{
    UILabel lblItemText;
    UITexture item_Icon;

    void Awake()
    {
        lblItemText = gameObject.FindThenScript<UILabel>("Label");
        item_Icon = gameObject.FindThenScript<UITexture>("Texture");
    }

    void setItemText(string value)
    {
        lblItemText.text = value;
    }

    public void setItemIcon(int itemId, int itemCount, string icon, string itemName)
    {
        GameUtil.LoadHeadIcon(item_Icon, icon, ViewID.Invaild);
        // Scales the loaded icon texture to the size 80.
        GameUtil.MakeTexture2PrefectScale(80, item_Icon);

        // For example, itemName "Gem" and itemCount 5 show "Gemx5".
        setItemText(itemName + "x" + itemCount);
    }
}
