/*
 * Ranking popup. The header shows the player's group level, the member count against the maximum
 * for that level, and the group's own rank. A grid lists the rank entries from the server
 * response, using pooled Part_Rank rows filled by GroupRankItem. The level and member count come
 * from local holders and are set before the response is checked. The close button's stream is also
 * exposed, adhered, as OnClose.
 */
using GameFramework;
using groupproto;
using FRP;
using UnityEngine;


/// <summary>
/// 工会排名
/// </summary>
public sealed class GroupRankView 
    : FRP.BaseView<GroupRankView, IGroupRankView, GroupRankViewData>
    , FRP.ICloseableView
    , IGroupRankView
{
    const string gridStr = "offset/Scroll View/Grid";
    /// <summary>
    /// Label3 holds the own rank, Label2 the member count and Label1 the level.
    /// </summary>
    const string rankLabelStr = "offset/Label3/Label";
    const string numLabelStr = "offset/Label2/Label";
    const string levelLabelStr = "offset/Label1/Label";

    private UIGrid grid;

    private UILabel rankLabel;
    private UILabel numLabel;
    private UILabel levelLabel;

    private string cellPrefab = "Assets/UIPrefab/MainCity/GuildSystem/Part_Rank.prefab";

    #region basic operattion

    /// <summary>
    /// Returns the static ViewID that InitViewID sets.
    /// </summary>
    public static ViewID GetViewID { get { return ViewID; } }

    protected override void LateInitReactiveEvents() {
        base.LateInitReactiveEvents();
        
        // The close stream is built from closeBtnEvt, which InitReactiveEvents has already bound.
        dip = _CloseEvt = closeBtnEvt.AdhereStream();
    }

    protected override void LateBindElements() {
        base.LateBindElements();
    }

    protected override void UpdateDataAndUI(GroupRankViewData data) {
        var baseData = GroupBaseDataHolder.Instance.get();
        var memberList = GroupMemberDataHolder.Instance.getList();

        levelLabel.text = baseData.GroupLevel.ToString();
        // For example, 18 members at a level whose maximum is 30 shows "18/30".
        numLabel.text = string.Format("{0}/{1}", memberList.Count, GroupCfgHelper.getMaxMemberNum(baseData.GroupLevel));

        GetGroupRankRspMsg rankRsp = data.GroupRankRspMsg;
        // Without a rank response, only the level and member count update; the rank label and grid
        // keep their earlier content.
        if (rankRsp == null) {
            return;
        }

        // A rank of 0 or below shows the localized NOT_IN_RANK text instead of a number.
        rankLabel.text = rankRsp.rankIndex <= 0 ? ChineseCfgHelper.instance.GetString("NOT_IN_RANK") : rankRsp.rankIndex.ToString();

        // One row per entry, created or reused from the pooled prefab.
        grid.UpdateContainer(
            rankRsp.groupRankEntryInfo, 
            rankRsp.groupRankEntryInfo.Count, 
            UIPoolManager.Instance.GetUIPrefab(cellPrefab, ViewID),
            delegate(GroupRankEntryInfo info, GroupRankItem item) 
                { 
                    // Skips any row that has no GroupRankItem.
                    if (item == null) { return; } 
                    item.UpdateItem(info); 
                });
    }
    #endregion

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    #region ElementsSetSection

    public static void InitViewID() {
        ViewID = ViewID.GroupRankView;
    }

    protected override void BindElements()
    {
        GameObject go = this.gameObject;
        grid = go.FindThenScript<UIGrid>(gridStr);
        
        rankLabel = go.FindThenScript<UILabel>(rankLabelStr);
        numLabel = go.FindThenScript<UILabel>(numLabelStr);
        levelLabel = go.FindThenScript<UILabel>(levelLabelStr);
    }
    
    #endregion

    #region ElementsSetSection

    protected override void ClearReactiveEvents()
    {
        closeBtnEvt = closeBtnEvt.CloseOnceNull();
    }

    protected override void InitReactiveEvents() {
        GameObject go = this.gameObject;

        closeBtnEvt = go.BindClickEvt("offset/BtnClose");
    }

    FRP.EventStreamPower<object> _CloseEvt;
    public FRP.IEventStream<object> OnClose {
        get { return _CloseEvt; }
    }

    FRP.EventStreamPower<UIButton> closeBtnEvt;
    public FRP.IEventStream<UIButton> OncloseBtnClick {
        get { return closeBtnEvt; }
    }
    #endregion
}
