/*
 * A popup that lists candidates in two sections, those who applied and those who did not. Each
 * section is a UITable of pooled ChoseDistMemberItem rows inside one scroll view. Show stores the
 * init callback statically and asks UIManager for the view. The callback runs at once if GetView
 * already returns the view, and again from recoverEvent when the manager calls back. UpdateView
 * then syncs each row list to the data and lays out the tables again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
public class ChoseDistMemberView : GameFramework.UIBaseView
{

    private UIButton m_CloseBtn;
    private UIScrollView m_ScrollView;
    private UITable m_TableContainer;

    private GameObject o_Apply;
    private GameObject o_Unpply;
    private UITable m_ApplyTable;
    private UITable m_UnpplyTable;
    /// <summary>
    /// Rows are kept across updates: later calls reuse them by index, add new ones when the data
    /// grows and hide the surplus when it shrinks.
    /// </summary>
    List<ChoseDistMemberItem> applyRoleList =new List<ChoseDistMemberItem>();
    List<ChoseDistMemberItem> unpplyRoleList =new List<ChoseDistMemberItem>();

    private static ChoseDistMemberView choseView;
    /// <summary>
    /// Held statically so recoverEvent, which only receives the view, can still run the last
    /// caller's setup.
    /// </summary>
    private static Action<ChoseDistMemberView> initViewFunc;
    public static void Show(Action<ChoseDistMemberView> initFunP)
    {
        initViewFunc = initFunP;
        UIManager.Instance.ShowView<ChoseDistMemberView>(ViewID.GroupCopyPriceApplyView, recoverEvent);
        choseView = uiManager.GetView(ViewID.GroupCopyPriceApplyView) as ChoseDistMemberView;
        if (choseView)
        {
            initViewFunc(choseView);
        }
    }

    static void recoverEvent(View view)
    {
        if (view)
        {
            choseView = view as ChoseDistMemberView;
            if (initViewFunc != null)
            {
                initViewFunc(choseView);
            }

        }
    }

    public void UpdateView(GroupCopyAdmin.MemberDamageInfo memberData,string chaterID,int itemID,Action refreshCallBack)
    {
        long maxDamage = 0;
        // An empty section is hidden as a whole; its existing rows are left as they are.
        if (memberData.applyRoleList.Count > 0)
        {
            o_Apply.SetActive(true);
            // The first entry's damage is the scale for every bar in this section, so each row
            // shows damage relative to the first.
            maxDamage = memberData.applyRoleList[0].damage;
            // When there are more rows than entries, rows past the data are hidden; for example, 5
            // rows for 3 entries hides the last two.
            if (applyRoleList.Count > memberData.applyRoleList.Count)
            {
                for (int i = 0; i < applyRoleList.Count; i++)
                {
                    if (i >= memberData.applyRoleList.Count)
                    {
                        applyRoleList[i].SetActive(false);
                    }
                    else
                    {
                        applyRoleList[i].UpdateItem(memberData.applyRoleList[i], maxDamage, chaterID, itemID, refreshCallBack);
                    }
                }
            }
            else
            {
                // When rows are fewer or equal, missing rows are made from the pooled prefab under
                // this section's table and appended, so index i always has a row before it is
                // updated.
                for (int i = 0; i < memberData.applyRoleList.Count; i++)
                {
                    if (i >= applyRoleList.Count)
                    {
                        GameObject prefab = UIPoolManager.Instance.GetUIPrefab(GetItemPrefab(), ViewID.GroupCopyPriceApplyView);
                        GameObject itemGameObject = UIUtility.AddChildToTarget(m_ApplyTable.gameObject, prefab, false, ViewID.Invaild);
                        ChoseDistMemberItem itemMomo = itemGameObject.AddComponent<ChoseDistMemberItem>();
                        itemMomo.UpdateItem(memberData.applyRoleList[i], maxDamage, chaterID, itemID, refreshCallBack);
                        applyRoleList.Add(itemMomo);
                    }
                    applyRoleList[i].UpdateItem(memberData.applyRoleList[i], maxDamage, chaterID, itemID, refreshCallBack);
                }
            }
        }
        else
        {
            o_Apply.SetActive(false);
        }

        // Reset so the second section takes its scale from its own first entry.
        maxDamage = 0;
        if (memberData.unApplyRoleList.Count > 0)
        {
            o_Unpply.SetActive(true);
            maxDamage = memberData.unApplyRoleList[0].damage;
            if (unpplyRoleList.Count > memberData.unApplyRoleList.Count)
            {
                for (int i = 0; i < unpplyRoleList.Count; i++)
                {
                    if (i >= memberData.unApplyRoleList.Count)
                    {
                        unpplyRoleList[i].SetActive(false);
                    }
                    else
                    {
                        unpplyRoleList[i].UpdateItem(memberData.unApplyRoleList[i], maxDamage, chaterID, itemID, refreshCallBack);
                    }
                }
            }
            else
            {
                for (int i = 0; i < memberData.unApplyRoleList.Count; i++)
                {
                    if (i >= unpplyRoleList.Count)
                    {
                        GameObject prefab = UIPoolManager.Instance.GetUIPrefab(GetItemPrefab(), ViewID.GroupCopyPriceApplyView);
                        GameObject itemGameObject = UIUtility.AddChildToTarget(m_UnpplyTable.gameObject, prefab, false, ViewID.Invaild);
                        ChoseDistMemberItem itemMomo = itemGameObject.AddComponent<ChoseDistMemberItem>();
                        itemMomo.UpdateItem(memberData.unApplyRoleList[i], maxDamage, chaterID, itemID, refreshCallBack);
                        unpplyRoleList.Add(itemMomo);
                    }
                    unpplyRoleList[i].UpdateItem(memberData.unApplyRoleList[i], maxDamage, chaterID, itemID, refreshCallBack);
                }
            }
        }
        else
        {
            o_Unpply.gameObject.SetActive(false);
        }
        Reposition();
    }


    void Reposition()
    {
        // The inner tables are laid out before the outer container that stacks the two sections.
        // The scroll view is reset last, so it returns to its start position over the new content.
        m_ApplyTable.Reposition();
        m_UnpplyTable.Reposition();
        m_TableContainer.Reposition();
        m_ScrollView.ResetPosition();
    }


    string GetItemPrefab()
    {
        return "Assets/UIPrefab/Maincity/GroupCopy/Part_Fenpeishenqing.prefab";
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }


    /// <summary>
    /// Widgets are found by fixed paths; the Apply and UnApply section roots and their tables must
    /// match the prefab names.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        m_CloseBtn = gameObject.FindCom("closeBtn").GetComponent<UIButton>();
        m_ScrollView = gameObject.FindCom("Scroll View").GetComponent<UIScrollView>();
        m_TableContainer = m_ScrollView.gameObject.FindCom("ItemContainTable").GetComponent<UITable>();
        m_ApplyTable = m_ScrollView.gameObject.FindCom("ItemContainTable/Apply/Table").GetComponent<UITable>();
        m_UnpplyTable = m_ScrollView.gameObject.FindCom("ItemContainTable/UnApply/Table").GetComponent<UITable>();
        o_Apply = gameObject.FindCom("Scroll View/ItemContainTable/Apply");
        o_Unpply = gameObject.FindCom("Scroll View/ItemContainTable/UnApply");
    }

    /// <summary>
    /// The caller supplies the close behaviour; IniteView in the logic class closes the view
    /// through UIManager.
    /// </summary>
    public void SetCloseBtnDelegate(Action callBack)
    {
        m_CloseBtn.SetClickEvent(callBack);
    }
}
