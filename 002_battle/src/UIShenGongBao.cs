/*
 * Drives a panel with a server tab, type 1, and a local tab, type 2, plus an item grid and a
 * countdown label. OnShow asks ShenGongBaoDataManager to fetch info, restores the manager's tab
 * through ChangeTabType, which also sends a tab request, and adds a one-second BattleTimer
 * callback. That callback redraws and decrements the manager's countdown. ClickClose removes the
 * timer, pops this panel and the message panels, and restores the main view and camera;
 * ChangeTabType calls it itself when the server tab is closed.
 */
using UnityEngine;


#region Messages
public enum ShenGongBaoMessageID
{
    /// <summary>
    /// Implicit numbering makes ResponseFetchInfo 1 and ResponseTabClick 2; ClickClose casts both
    /// to int to pop the matching panels.
    /// </summary>
    Invalid = 0,                // 无效值

    ResponseFetchInfo,          // 请求显示祥细信息
    ResponseTabClick,           // 请求显示某个标签信息
}
#endregion

public class UIShenGongBao : UILogicNode
{
    /// <summary>
    /// Paths are absolute from the UIShenGongBao root; OnInit appends child names such as
    /// /FunctionButton1 to TableTitle.
    /// </summary>
    public static readonly string TableTitle = "/UIShenGongBao/View/TableTitleView/TabTitle";
    public static readonly string ItemTableView = "/UIShenGongBao/View/ItemTableView";
    public static readonly string FunctionGirdPath = "/UIShenGongBao/View/TableTitleView/FunctionGrid";
    public static readonly string g_strCDLabel = "/UIShenGongBao/View/CDLabel";

    private UIButton m_closeBtn;
    private GameObject m_serverTabGameObj;
    private GameObject m_localTabGameObj;

    private GameObject m_LeftSide;
    private GameObject m_RightSide;
    private UILabel m_CD_Label;

    /// <summary>
    /// ChangeTabType treats 1 as the server tab and 2 as the local tab; any other value changes no
    /// tab visuals but is still sent to the server.
    /// </summary>
    private int m_currentTabType;
    private int m_currentListItemId;

    protected override void OnInit()
    {
        m_closeBtn = FindGameObject<UIButton>(TableTitle + "/FunctionButton1");
        // Assigning onClick replaces any handler already on this button rather than adding one.
        UIEventListener.Get(m_closeBtn.gameObject).onClick = ClickClose;

        m_serverTabGameObj = FindChild(TableTitle + "/FunctionTable1");
        m_localTabGameObj = FindChild(TableTitle + "/FunctionTable2");

        m_LeftSide = FindGameObject(FunctionGirdPath);
        m_RightSide = FindGameObject(ItemTableView);
        m_CD_Label = FindComponent<UILabel>(g_strCDLabel);
        ShenGongBaoDataManager.Instance.GroupServerServiceActiveIsOpen(); 
    }

    protected override void OnShow(object arg)
    {
        // The fetch goes out before the tab type and list item id are read back from the data
        // manager.
        NotifyServerFetchShenGongBaoInfo();

        m_currentTabType = ShenGongBaoDataManager.Instance.GetTabType();
        ChangeTabType(m_currentTabType);
        m_currentListItemId = ShenGongBaoDataManager.Instance.GetListItemId();

        // Ticks once per second. Each tick redraws the countdown and lowers it by one. No timer
        // when ChangeTabType has closed the panel (server tab closed): nothing would remove it.
        if (m_currentTabType != 1 || ShenGongBaoDataManager.Instance.GetServerTabIsOpen())
        {
            BattleTimer.AddTimer(1.0f, 0, this.UpdateCD_Label);
        }
    }

    protected override void OnHide()
    {
	}

    #region UITimer
    public void UpdateCD_Label()
    {
        // Visibility is re-read on every tick. While the manager reports the countdown off, the
        // method returns before decrementing, so the countdown keeps its value.
        m_CD_Label.gameObject.SetActive(ShenGongBaoDataManager.Instance.GetCD_TimeActiveIsOpen());
        if(!m_CD_Label.gameObject.activeSelf)
            return;
        // For a CD time of 3725 seconds, 3725 / 3600 gives 1 hour and 3725 % 3600 leaves 125. Then
        // 125 / 60 gives 2 minutes and 125 % 60 gives 5 seconds. The label shows 1:2:5, without
        // zero padding.
        uint hour_time = (uint)(ShenGongBaoDataManager.Instance.GetCD_Time() / 3600);
        uint minute_time =  (uint)((ShenGongBaoDataManager.Instance.GetCD_Time() % 3600) / 60);
        uint second_time =  (uint)((ShenGongBaoDataManager.Instance.GetCD_Time() % 3600) % 60);
        string strCD_Text = hour_time.ToString() + ":"
            + minute_time.ToString() + ":"
            + second_time.ToString();
        m_CD_Label.text = strCD_Text;

        // The decrement comes after drawing, so the first tick shows the starting value; this
        // method sets no lower limit at zero.
        ShenGongBaoDataManager.Instance.SetCD_Time(ShenGongBaoDataManager.Instance.GetCD_Time() - 1);
    }
    #endregion
    #region function
    private void ClickClose(GameObject btnGameObj)
    {
        // The timer is removed first, so no further tick touches the label after the panel has
        // been popped.
        BattleTimer.RemoveTimeObject(this.UpdateCD_Label);

        UIManager.PopPanel((int)ShenGongBaoMessageID.ResponseTabClick);
        UIManager.PopPanel((int)ShenGongBaoMessageID.ResponseFetchInfo);
        UIManager.ShowUI(eUIID.UIMainView, 1);
        UIManager.PopPanel((int)eUIID.UIShenGongBao);
        GameManager.CameraManager.ShowMain();
        MainViewRaderManager.GetInstance().ShowMain();
    }
    private void ChangeTabType(int ntType)
    {
        m_currentTabType = ntType;
        switch (m_currentTabType)
        {
            case 1:
                //Server Tab           
                {
                    // A closed server tab closes the whole panel and shows the tip, returning
                    // before any tab request is sent.
                    if (!ShenGongBaoDataManager.Instance.GetServerTabIsOpen())
                    {
                         ClickClose(m_closeBtn.gameObject);
                         UIManager.ShowTipPanel("activity.is.closed");
                         return;
                    }

                    //改变tab按钮状态
                    m_serverTabGameObj.transform.Find("NormalBg1").gameObject.SetActive(false);
                    m_serverTabGameObj.transform.Find("HighBg1").gameObject.SetActive(true);
                    m_localTabGameObj.transform.Find("NormalBg1").gameObject.SetActive(true);
                    m_localTabGameObj.transform.Find("HighBg1").gameObject.SetActive(false);
                    // Both tab cases call Show on the same grid component; the tab type itself
                    // reaches the server only through the request after the switch.
                    m_RightSide.GetComponent<UIShenGongBaoItemGrid>().Show();

                    m_CD_Label.gameObject.SetActive(ShenGongBaoDataManager.Instance.GetCD_TimeActiveIsOpen());
                    break;
                }
            case 2:
                //Local Tab
                {
                    //改变tab按钮状态
                    m_localTabGameObj.transform.Find("NormalBg1").gameObject.SetActive(false);
                    m_localTabGameObj.transform.Find("HighBg1").gameObject.SetActive(true);
                    m_serverTabGameObj.transform.Find("NormalBg1").gameObject.SetActive(true);
                    m_serverTabGameObj.transform.Find("HighBg1").gameObject.SetActive(false);
                    m_RightSide.GetComponent<UIShenGongBaoItemGrid>().Show();

                    // The local tab always hides the countdown label, while the server tab follows
                    // the manager's flag.
                    m_CD_Label.gameObject.SetActive(false);
                    break;
                }
            default:
                break;
        }
        // This request is sent for tab 2, for an open tab 1 and for unknown values alike.
        NotifyServerTabClicl(ntType);
    }
    #endregion
    void NotifyServerFetchShenGongBaoInfo()
    {
        ShenGongBaoDataManager.Instance.SendGetShenGongBaoInfo();
    }
    void NotifyServerTabClicl(int ntType)
    {
        ShenGongBaoDataManager.Instance.SendGetTabShenGongBaoInfo(ntType);
    }
}
