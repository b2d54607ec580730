/*
 * Builds and refreshes the retrieve-reward panel inside the activity window. InitView loads the
 * title and content prefabs once and binds the two mode buttons, the labels and the grid.
 * UpdateView takes the synced activity item and lists the rows of the current mode, reusing row
 * objects by name. Each row gets InternalUpdate as its after-claim callback, which rereads the
 * holder's single record and redraws the panel. UpdateView must run before a mode click, because
 * the click reads m_BaseData.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFramework;

public class ActivityRetrieveRewardView : IActivityItemView
{
    ActivityRetrieveRewardSynItem m_BaseData = null;

    GameObject m_ContentContainer = null;
    GameObject m_TitleContainer = null;


    GameObject m_PerfectRetrieveBtn = null;
    GameObject m_NormalRetrieveBtn = null;
    UILabel m_ActivityTitle = null;
    UILabel m_ActivityDes = null;

    GameObject m_TableObject = null;
    UIGrid m_TableComponent = null;

    UIToggle m_NormalBtnToggle = null;
    UIToggle m_PerfectBtnToggle = null;

    string m_ItemName = "activityItem_{0}";


    /// <summary>
    /// Perfect is the starting mode, and HideAllSubItem sets it back, so the panel reopens on the
    /// perfect list.
    /// </summary>
    RetrieveRewardType m_CurType = RetrieveRewardType.Perfect;

    public void InitView(GameObject toggleTitleNode, GameObject contentNode)
    {
        AddPrefab(toggleTitleNode, contentNode);
    }

    void AddPrefab(GameObject toggleTitleNode, GameObject contentNode)
    {
        // The prefabs are instantiated and bound only on the first call. Later calls only show the
        // existing title container.
        if (null == m_ContentContainer || m_TitleContainer == null)
        {
            GameObject titlePrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/Part_ActivityCountTypeTitle.prefab", typeof(GameObject)) as GameObject;
            GameObject contentPrefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Activity/UI_RetrieveReward.prefab", typeof(GameObject)) as GameObject;
            m_TitleContainer = ActivityUtil.AddPrefabToTarget(toggleTitleNode, titlePrefab);
            // The content is parented under the title container, so hiding the title container
            // hides the whole panel.
            m_ContentContainer = ActivityUtil.AddPrefabToTarget(m_TitleContainer, contentPrefab);

            BineElement();
        }
        m_TitleContainer.SetActive(true);
    }
    public void ShowAllSubItem()
    {
        m_TitleContainer.SetActive(true);

    }

    void BineElement()
    {
        m_PerfectRetrieveBtn = m_ContentContainer.FindCom("offset/BtnPerfect");
        m_PerfectBtnToggle = m_PerfectRetrieveBtn.GetComponent<UIToggle>();
        m_NormalRetrieveBtn = m_ContentContainer.FindCom("offset/BtnOrdinary");
        m_NormalBtnToggle = m_NormalRetrieveBtn.GetComponent<UIToggle>();
        m_ActivityTitle = m_TitleContainer.FindThenScript<UILabel>("bg_Title/Title");
        m_ActivityDes = m_TitleContainer.FindThenScript<UILabel>("Label_explain2");
        m_TableObject = m_ContentContainer.FindCom("offset/Scroll View/Table");
        m_TableComponent = m_TableObject.GetComponent<UIGrid>();
        // The time background of the shared title prefab is hidden for this activity.
        m_TitleContainer.FindCom("bg_time").SetActive(false);

        UIEventListener.Get(m_PerfectRetrieveBtn).onClick = (GameObject a) => { ClickPerfectBtn(); };
        UIEventListener.Get(m_NormalRetrieveBtn).onClick = (GameObject a) => { ClickNormalBtn(); };
    }

    void ClickNormalBtn()
    {
        // Clicking the mode that is already selected does nothing, so the list is not rebuilt.
        if (m_CurType == RetrieveRewardType.Normal)
        {
            return;
        }
        ShowActivityList(RetrieveRewardType.Normal);
    }
    void ClickPerfectBtn()
    {
        if (m_CurType == RetrieveRewardType.Perfect)
        {
            return;
        }
        ShowActivityList(RetrieveRewardType.Perfect);
    }



    void ShowActivityList(RetrieveRewardType type)
    {
        if (type == RetrieveRewardType.Normal)
        {
            
            ShowItemList(m_BaseData.m_NormalRewards);
            m_CurType = RetrieveRewardType.Normal;
            // The toggles are set in code after the list is rebuilt, which keeps both buttons
            // matched to m_CurType.
            m_PerfectBtnToggle.value = false;
            m_NormalBtnToggle.value = true;
        }
        else if (type == RetrieveRewardType.Perfect)
        {
            ShowItemList(m_BaseData.m_PerfectRewards);
            m_CurType = RetrieveRewardType.Perfect;
            m_PerfectBtnToggle.value = true;
            m_NormalBtnToggle.value = false;
        }

    }

    /// <summary>
    /// Uses the same name-based slot reuse as the row item's reward icons: the pattern gives
    /// activityItem_i, surplus children are hidden, and the grid is repositioned. Every call
    /// rebinds each row's callback to InternalUpdate.
    /// </summary>
    void ShowItemList(List<ActivityRetrieveRewardSubItemData> items)
    {
        int num = items.Count;
        for (int i = 0; i < num; i++)
        {
            string childGameObjName = string.Format(m_ItemName, i);
            GameObject itemInstantiated = m_TableObject.FindCom(childGameObjName);
            if (null == itemInstantiated)
            {
                itemInstantiated = GameUtil.AddChild(m_TableObject, UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/Activity/Part_RetrieveRewardItem.prefab", ViewID.UI_MainViewNew));
                itemInstantiated.name = childGameObjName;
            }
            ActivityRetrieveRewardItem item = itemInstantiated.ReuseOrAdd<ActivityRetrieveRewardItem>();
            item.ShowItem(items[i], () =>
                {
                    InternalUpdate();
                });
        }
        for (int j = m_TableObject.transform.childCount, i = num; i < j; i++)
        {
            string childGameObjName = string.Format(m_ItemName, i);
            GameObject itemInstantiated = m_TableObject.FindCom(childGameObjName);

            if (null != itemInstantiated)
            {
                itemInstantiated.SetActive(false);
            }
        }
        m_TableComponent.repositionNow = true;
    }
    void ShowView()
    {
        m_ActivityTitle.text = m_BaseData.Title;
        m_ActivityDes.text = m_BaseData.m_ActivityDes;
    }

    public void HideAllSubItem()
    {
        m_TitleContainer.SetActive(false);
        m_CurType = RetrieveRewardType.Perfect;

    }

    public void UpdateView(IActivityItem item)
    {
        m_BaseData = item as ActivityRetrieveRewardSynItem;
        // The list is redrawn in the current mode rather than reset to Perfect.
        ShowActivityList(m_CurType);
        ShowView();
    }

    public void UpdateWhenDataChange(IActivityItem item)
    {
        UpdateView(item);
    }

    void InternalUpdate()
    {
        // Takes element 0 of GetItemList, which is the holder's single record. A claim therefore
        // refreshes from the latest synced data, not from the item passed to UpdateView.
        m_BaseData = ActivityRetrieveRewardDataHolder.Instance.GetItemList()[0];
        ShowActivityList(m_CurType);
        ShowView();
    }
}
