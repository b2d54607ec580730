/*
 * Displays a popup list of group members that can be checked or unchecked, and wires its four
 * buttons to callbacks supplied from outside. Show opens the view through the UI manager and hands
 * it to an initializer. UpdateView then rebuilds the member rows and the selection count from a
 * GroupSecretInviteViewData. Row GameObjects are kept by position in memberCache, reused on later
 * updates, deactivated on hide and forgotten on destroy, so UpdateView needs OnBindViewElements to
 * have set grid and countLabel.
 */
using System.Collections.Generic;
using GameFramework;

public class GroupSecretInviteDetailView : UIBaseView
{
    private UIButton btnSure;
    private UIGrid grid;
    private UILabel countLabel;
    private UIButton btnClear;
    private UIButton btnAll;
    private UIButton btnClose;

    /// <summary>
    /// Prefab instantiated for each member row, loaded through the UI pool under this view's ID.
    /// </summary>
    private string prefabPath = "Assets/UIPrefab/MainCity/GroupSecret/Part_InvitationItem.prefab";
    /// <summary>
    /// Index i holds the row object used for member i.
    /// </summary>
    private List<UnityEngine.GameObject> memberCache = new List<UnityEngine.GameObject>();

    public static GroupSecretInviteDetailView Show(System.Action<GroupSecretInviteDetailView> initViewFuncP)
    {
        // The initializer runs right after ShowView returns and again whenever the active event
        // delivers a live view, so it can run more than once for the same instance.
        UIActiveEvent uiMainViewActiveEvent = new UIActiveEvent(activeView =>
        {
            if (activeView)
            {
                initViewFuncP(activeView as GroupSecretInviteDetailView);
            }
        });
        GroupSecretInviteDetailView detailView = UIManager.Instance.ShowView<GroupSecretInviteDetailView>(ViewID.UI_GroupSecretInviteDetails, uiMainViewActiveEvent);
        initViewFuncP(detailView);
        return detailView;
    }

    public void UpdateView(GroupSecretInviteViewData viewData)
    {
        UpdateMembers(viewData);
        UpdateCount(viewData);
    }

    void UpdateMembers(GroupSecretInviteViewData viewData)
    {
        List<GroupMemberData> groupMemberDatas = GroupSecretInviteLogic.Instance.GetGroupMembers();
        for (int i = 0; i < groupMemberDatas.Count; i++)
        {
            var uiGo = GetMemberObjectFromCache(i);
            var gameObject = uiGo;
            GroupSecretInviteItem groupSecretInviteItem = gameObject.ReuseOrAdd<GroupSecretInviteItem>();
            // The checked flag comes from List.Contains on the selected members; with 3 members
            // and an empty selection, all 3 rows show unchecked.
            groupSecretInviteItem.UpdateView(groupMemberDatas[i], viewData.selectedMembers.Contains(groupMemberDatas[i]));
        }

        grid.Reposition();
    }

    void UpdateCount(GroupSecretInviteViewData viewData)
    {
        // Fills the format text of config entry "627" with the number of selected members.
        countLabel.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("627").Text, viewData.selectedMembers.Count);
    }

    private UnityEngine.GameObject GetMemberObjectFromCache(int index)
    {
        UnityEngine.GameObject uiGo = null;
        // A new row is created only when the cache has no object at this index; with 4 cached
        // rows, index 4 adds a fifth child under the grid.
        if (index >= memberCache.Count)
        {
            uiGo = UIUtility.AddChildToTarget(grid.gameObject, UIPoolManager.Instance.GetUIPrefab(prefabPath, ViewID.UI_GroupSecretInviteDetails));
            memberCache.Add(uiGo);
            return uiGo;
        }

        uiGo = memberCache[index];
        // Reused rows are reactivated because OnHideView deactivates every cached row.
        memberCache[index].SetActive(true);
        return uiGo;
    }

    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        foreach (var obj in memberCache)
        {
            obj.SetActive(false);
        }
    }

    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
        // After this, a later UpdateMembers on this instance creates fresh rows instead of reusing
        // the old ones.
        memberCache.Clear();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        btnSure = gameObject.FindCom("offset/btn_queren").GetComponent<UIButton>();
        grid = gameObject.FindCom("offset/ScrollView/Grid").GetComponent<UIGrid>();
        countLabel = gameObject.FindCom("offset/CurrentHasChoice").GetComponent<UILabel>();
        btnClear = gameObject.FindCom("offset/btn_clear").GetComponent<UIButton>();
        btnAll = gameObject.FindCom("offset/btn_AllChoice").GetComponent<UIButton>();
        btnClose = gameObject.FindCom("offset/Btn_Close").GetComponent<UIButton>();
    }

    /// <summary>
    /// These setters need OnBindViewElements to have found the buttons first.
    /// </summary>
    public void SetSureBtnDelegate(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnSure, callback);
    }

    public void SetBtnClearDelegate(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnClear, callback);
    }

    public void SetBtnAllDelegate(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnAll, callback);
    }

    public void SetBtnCloseDelegate(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnClose, callback);
    }
}
