/*
 * Lists group-copy damage rankings as rows in a scrollable table. Show stores an init callback,
 * opens the view and runs the callback; recoverEvent runs it again for a view handed back later.
 * UpdateView loads one row prefab per ranking entry from the UI pool, attaches
 * GroupCopyHurtRankItem and passes each row its rank index and the top damage. Rows are removed on
 * hide and when the close action is set, so a reopened view does not keep old rows.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using GroupCopyCmd;
using NSGameData;
using UnityEngine;

public class GroupCopyHurtListView : UIBaseView
{

    #region static func&&event
    private static GroupCopyHurtListView hurtRankView;
    private static Action<GroupCopyHurtListView> initViewFunc;

    private UIButton m_CloseBtn;
    private UITable m_itemContainer;

    #endregion
    /// <summary>
    /// Prefab path used by every ranking row, read through GetItemPrefab.
    /// </summary>
    private string path = "Assets/UIPrefab/Maincity/groupcopy/Part_GroupCopyRankOfHarm.prefab";


    public string GetItemPrefab()
    {
        return path;
    }


    public static void Show(Action<GroupCopyHurtListView> initViewFunP)
    {
        initViewFunc = initViewFunP;
        hurtRankView = GameFramework.UIManager.Instance.ShowView<GroupCopyHurtListView>(ViewID.GroupCopyHarmRank, recoverEvent);
        initViewFunc(hurtRankView);
    }

    private static void recoverEvent(View view = null)
    {
        if (view)
        {
            hurtRankView = view as GroupCopyHurtListView;
            if (view != null)
            {
                initViewFunc(hurtRankView);
            }
        }
    }

    private GameObject addItemPrefab(GameObject itemPrefab)
    {
        // The table is repositioned after each child is added, so rows are laid out as they are
        // created.
        GameObject child = UIUtility.AddChildToTarget(m_itemContainer.gameObject, itemPrefab, false, ViewID.Invaild);
        m_itemContainer.GetComponent<UITable>().Reposition();
        return child;
    }

    public void UpdateView(List<GroupCopyCmd.ArmyHurtStruct> hurtRank)
    {
        // Returns without building rows when the list has no entries.
        if(hurtRank.IsNullOrEmpty())
        {
            return;
        }

        // Assumes the list is sorted with the highest damage first, so the first entry's damage
        // sets the scale of every row's bar.
        long maxValue = hurtRank[0].damage;

        // Walks from the last entry to the first, but each row still gets its own list index as
        // its rank.
        for(int i = hurtRank.Count-1;i>=0;i--)
        {
            var itemPrefab = GameFramework.UIPoolManager.Instance.GetUIPrefab(GetItemPrefab(), ViewID.GroupCopyHarmRank);

            GameObject newGo = addItemPrefab(itemPrefab);

            GroupCopyHurtRankItem item = newGo.AddComponent<GroupCopyHurtRankItem>();

            item.UpdateView(hurtRank[i], i,maxValue);
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetPopupViewProperty();

    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        m_CloseBtn = base.gameObject.FindCom("offset/Exit").GetComponent<UIButton>();
        m_itemContainer = base.gameObject.FindCom("offset/Scroll View/Table").GetComponent<UITable>();

    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);

        // Clears all rows when the view hides, so the next UpdateView starts from an empty table.
        GameUtil.DeleteAllChild(m_itemContainer.transform);
    }

    public void SetCloseDelegate(Action callBack)
    {
        m_CloseBtn.SetClickEvent(callBack);

        // Callers set the close action before UpdateView, so this clearing runs before the new
        // rows are added.
        GameUtil.DeleteAllChild(m_itemContainer.transform);

    }

}
