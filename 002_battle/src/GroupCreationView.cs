/*
 * Drives the guild creation screen, which has three tabbed panels: joining from a recommended
 * list, creating a guild with a name and icon, and searching by ID. Each button or toggle is
 * exposed as an event stream for outside logic to subscribe to. BindElements finds the widgets
 * once and prebuilds the search result row, InitReactiveEvents wraps those widgets in streams, and
 * ClearReactiveEvents closes them. Each data push goes through UpdateDataAndUI, which shows only
 * the panel for CreateViewTab and refreshes just that panel. GroupCreationViewData is both the
 * state and its own update channel, and it clears the saved name on logout.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using FRP;
using groupproto;
using FP;
using Privilege;

/// <summary>
/// Implements IGuildCreationView so logic code can subscribe to the streams below without touching
/// the widgets; InitViewID sets ViewID and GetViewID reads it back.
/// </summary>
public class GroupCreationView : FRP.BaseView<GroupCreationView, IGuildCreationView, GroupCreationViewData>, FRP.ICloseableView, IGuildCreationView
{
    public static void InitViewID()
    {
        ViewID = ViewID.GuildCreation;
    }

    public static ViewID GetViewID()
    {
        return ViewID;
    }

    /// <summary>
    /// _CloseEvt backs OnClose and has no widget of its own; InitReactiveEvents derives it from
    /// closeEvt.
    /// </summary>
    FRP.EventStreamPower<object> _CloseEvt;
    public FRP.IEventStream<object> OnClose { get { return _CloseEvt; } }
    FRP.EventStreamPower<UIButton> closeEvt;
    public FRP.IEventStream<UIButton> OnCloseBtnClick { get { return closeEvt; } }

    FRP.EventStreamPower<UIToggle> randomEvt;
    public FRP.IEventStream<UIToggle> OnRandomClick { get { return randomEvt; } }

    FRP.EventStreamPower<UIToggle> rankEvt;
    public FRP.IEventStream<UIToggle> OnRankClick { get { return rankEvt; } }

    FRP.EventStreamPower<UIButton> refreshEvt;
    public FRP.IEventStream<UIButton> OnRefreshClick { get { return refreshEvt; } }

    FRP.EventStreamPower<UIButton> modifyEvt;
    public FRP.IEventStream<UIButton> OnModifyClick { get { return modifyEvt; } }

    /// <summary>
    /// createEvt and inquiryEvt carry the input text at click time instead of the button, so
    /// subscribers get the guild name or search ID directly.
    /// </summary>
    FRP.EventStreamPower<string> createEvt;
    public FRP.IEventStream<string> OnCreateClick { get { return createEvt; } }

    FRP.EventStreamPower<string> inquiryEvt;
    public FRP.IEventStream<string> OnInquiryClick { get { return inquiryEvt; } }

    FRP.EventStreamPower<UIToggle> joinTabEvt;
    public FRP.IEventStream<UIToggle> OnJoinTabClick { get { return joinTabEvt; } }

    FRP.EventStreamPower<UIToggle> createTabEvt;
    public FRP.IEventStream<UIToggle> OnCreateTabClick { get { return createTabEvt; } }

    FRP.EventStreamPower<UIToggle> inquiryTabEvt;
    public FRP.IEventStream<UIToggle> OnInquiryTabClick { get { return inquiryTabEvt; } }

    /// <summary>
    /// applyEvt is not bound to any widget; OnItemClick fires it when the apply button on a
    /// join-list row or on the search result row is pressed.
    /// </summary>
    FRP.EventStreamPower<string> applyEvt;
    public FRP.IEventStream<string> OnApplyClick { get { return applyEvt; } }


    //*********************************end of reactive event def***************************

    protected override void InitReactiveEvents()
    {
        // Each binding reads a widget field assigned in BindElements, so those fields must already
        // be set when this runs.
        closeEvt = UIUtility.BindClickEvt(closeBtn);
        randomEvt = UIUtility.BindClickEvt(randomBtn);
        rankEvt = UIUtility.BindClickEvt(rankBtn);
        refreshEvt = UIUtility.BindClickEvt(refreshBtn);
        modifyEvt = UIUtility.BindClickEvt(modifyBtn);
        // BindUIButtonClickEvt maps the click through the given selector, so the stream value is
        // the string returned by GetName or GetInquiryID.
        createEvt = UIUtility.BindUIButtonClickEvt(createBtn, GetName);
        inquiryEvt = UIUtility.BindUIButtonClickEvt(inquiryBtn, GetInquiryID);
        joinTabEvt = UIUtility.BindClickEvt(joinTab);
        createTabEvt = UIUtility.BindClickEvt(createTab);
        inquiryTabEvt = UIUtility.BindClickEvt(inquiryTab);
        applyEvt = FRP.EventStream<string>.Create();

        // OnClose is built from the back button's stream, so pressing that button is what signals
        // the view closing.
        dip = _CloseEvt = closeEvt.AdhereStream<UIButton>();
    }

    string GetName(UIButton btn)
    {
        // The name is read from nameInput.value, so the create event carries the typed text and
        // not the label's placeholder.
        return nameInput.value;
    }

    string GetInquiryID(UIButton btn)
    {
        return inquiryInput.value;
    }

    /// <summary>
    /// Each field is reassigned from CloseOnceNull's return value, which leaves it ready to be
    /// rebound by a later InitReactiveEvents.
    /// </summary>
    protected override void ClearReactiveEvents()
    {
        closeEvt = closeEvt.CloseOnceNull();
        randomEvt = randomEvt.CloseOnceNull();
        rankEvt = rankEvt.CloseOnceNull();
        refreshEvt = refreshEvt.CloseOnceNull();
        modifyEvt = modifyEvt.CloseOnceNull();
        createEvt = createEvt.CloseOnceNull();
        inquiryEvt = inquiryEvt.CloseOnceNull();
        joinTabEvt = joinTabEvt.CloseOnceNull();
        createTabEvt = createTabEvt.CloseOnceNull();
        inquiryTabEvt = inquiryTabEvt.CloseOnceNull();
        applyEvt = applyEvt.CloseOnceNull();
    }

    GameObject joinPanelObj;
    UIToggle randomBtn;
    UIToggle rankBtn;
    UIButton refreshBtn;
    UIScrollView scrollview;
    UIGrid grid;

    GameObject createPanelObj;
    UIInput nameInput;
    GameObject iconGo;
    UIButton modifyBtn;
    UIButton createBtn;
    UILabel consumeLabel;
    GameObject consumeIconGO;

    /// <summary>
    /// One prefab path serves both the join-list rows and the single search result row.
    /// </summary>
    string cellPrefab = "Assets/UIPrefab/MainCity/GuildSystem/PART_JoinGuild.prefab";
    GameObject inquiryPanelObj;
    UIInput inquiryInput;
    UIButton inquiryBtn;
    GameObject resultGO;

    UIToggle joinTab;
    UIToggle createTab;
    UIToggle inquiryTab;
    UIButton closeBtn;

    /// <summary>
    /// maxCharsOfGroupName is the count handed to the per-character validator, separate from the
    /// characterLimit taken from GroupBaseCfg.
    /// </summary>
    int maxCharsOfGroupName = 6;
	/// <summary>
	/// Maximum length of a search ID typed into inquiryInput.
	/// </summary>
	int searchGroupIdInputLimit = 12;

    protected override void BindElements()
    {
        GameObject root = gameObject.FindCom("offset");
        GameObject tabGo = root.FindCom("AnNiu");
        joinTab = tabGo.FindThenScript<UIToggle>("jiaru");
        createTab = tabGo.FindThenScript<UIToggle>("chuanzjian");
        inquiryTab = tabGo.FindThenScript<UIToggle>("chazhao");
        closeBtn = root.FindThenScript<UIButton>("ButtonBack");

		// Panels and widgets are found by path under offset; a renamed child in the prefab would
		// leave its field null and break the calls that use it.
		joinPanelObj = root.FindCom("BangPai_1");
		randomBtn = joinPanelObj.FindThenScript<UIToggle>("TuiJian");
        rankBtn = joinPanelObj.FindThenScript<UIToggle>("PaiHangBang");
		refreshBtn = joinPanelObj.FindThenScript<UIButton>("ShuaXing");
		grid = joinPanelObj.FindThenScript<UIGrid>("Grid");

        createPanelObj = root.FindCom("BangPai_2");
        nameInput = createPanelObj.FindThenScript<UIInput>("Label1/input");

        // The validator runs for each typed character and can reject it, and characterLimit is an
        // additional cap from config, so both limits apply to names.
        nameInput.onValidate = OnNameInputValidate;
        nameInput.characterLimit = ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.getBaseCfg().GroupNameCharLimit;

        iconGo = createPanelObj.FindCom("Label2/Icon");
        modifyBtn = createPanelObj.FindThenScript<UIButton>("Label2/XiuGai");

        createBtn = createPanelObj.FindThenScript<UIButton>("Label3/ChuangJian");
        consumeLabel = createPanelObj.FindThenScript<UILabel>("Label3/Label");
        consumeIconGO = createPanelObj.FindCom("Label3/Background");
        //------------find inquiry ---------
        inquiryPanelObj = root.FindCom("BangPai_3");
        inquiryInput = inquiryPanelObj.FindThenScript<UIInput>("GulidIdLabel");
        inquiryInput.characterLimit = searchGroupIdInputLimit;
        inquiryBtn = inquiryPanelObj.FindThenScript<UIButton>("ChuangJian");
        // Tabs and recommend toggles start inactive so that AfterShowView and UpdateToggle decide
        // which one is on.
        joinTab.startsActive = false;
        createTab.startsActive = false;
        inquiryTab.startsActive = false;

        randomBtn.startsActive = false;
        rankBtn.startsActive = false;
        cellPrefab = "Assets/UIPrefab/MainCity/GuildSystem/PART_JoinGuild.prefab";
        // The search result row is created once here, hidden in AfterShowView, and reused by
        // UpdateInquiryPanel for every search result.
        var go = GameFramework.UIUtility.AddChildToTarget(
            inquiryPanelObj.FindCom("ShenQingJiaRu"),
            GameFramework.UIPoolManager.Instance.GetUIPrefab(cellPrefab, ViewID),
            false,
            ViewID.Invaild
        );
        resultGO = go;
        var script = go.AddComponent<GroupJoinGuildItem>();
        // The result row's apply button feeds the same OnItemClick path as the join-list rows.
        script.setApplyBtnHandler(OnItemClick);
    }


    /// <summary>
    /// Returning '\0' makes UIInput drop the character, while returning ch keeps it; the decision
    /// comes from GameUtil.AddCharSingleChinese given the current text, the new character and
    /// maxCharsOfGroupName.
    /// </summary>
    char OnNameInputValidate(string text, int charIndex, char ch)
    {
        bool isValid = GameUtil.AddCharSingleChinese(text, ch, maxCharsOfGroupName);

        if (!isValid)
        {
            ch = '\0';
        }

        return ch;
    }


    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();
    }


    /// <summary>
    /// Every time the view is shown, it returns to the join tab with randomBtn selected, hides any
    /// earlier search result and clears the typed name.
    /// </summary>
    protected override void AfterShowView()
    {
		base.AfterShowView();
        joinTab.value = true;
        randomBtn.value = true;
        resultGO.SetActive(false);
        nameInput.value = string.Empty;
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        ShowMode = GameFramework.UIViewShowMode.NoNeedBackgroundView;
    }

    /// <summary>
    /// Only the panel matching CreateViewTab is refreshed; a tab value outside the three cases
    /// hides every panel in UpdateToggle and updates none of them.
    /// </summary>
    protected override void UpdateDataAndUI(GroupCreationViewData data)
    {
        TabType tab = data.CreateViewTab;
        UpdateToggle(tab);
       
        if (tab == TabType.Join)
        {
            UpdateJoinPanel(data);
        }
        else if (tab == TabType.Create)
        {
            UpdateCreatePanel(data);
        }
        else if (tab == TabType.Inquiry)
        {
            UpdateInquiryPanel(data);
        }
    }

    /// <summary>
    /// All three panels are hidden first and then only the one for tab is shown, so this method
    /// never leaves two panels visible.
    /// </summary>
    void UpdateToggle(TabType tab)
    {
        joinTab.startsActive = false;
        createTab.startsActive = false;
        inquiryTab.startsActive= false;

        joinPanelObj.SetActive(false);
        createPanelObj.SetActive(false);
        inquiryPanelObj.SetActive(false);

        if (tab == TabType.Join)
        {
            joinTab.startsActive = true;
            joinPanelObj.SetActive(true);
        }
        else if (tab == TabType.Create)
        {
            createTab.startsActive = true;
            createPanelObj.SetActive(true);
        }
        else if (tab == TabType.Inquiry)
        {
            inquiryTab.startsActive = true;
            inquiryPanelObj.SetActive(true);
        }
    }

    /// <summary>
    /// Forwards a row's apply click to OnApplyClick, carrying the guild ID.
    /// </summary>
    void OnItemClick(string guildID)
    {
        GameDebug.Log(new object[] { "OnItemClick---" + guildID });
        applyEvt.FireNonNull(guildID);
    }

    /// <summary>
    /// Existing grid children are reused by index, and new rows are instantiated only when the list
    /// is longer than the child count. Example: with 5 children and 3 entries, children 0 to 2 are
    /// updated and 3 and 4 are hidden; with 2 children and 4 entries, both are updated and 2 rows
    /// are added.
    /// </summary>
    void UpdateJoinPanel(GroupCreationViewData data)
    {

        var list = data.RecomandList;
        // IDs of guilds the player has already applied to; their rows get a disabled button
        // instead of an apply handler.
        List<string> applyList = UserGroupDataHolder.Instance.get().ApplyGroupIdList;
        GameObject gridGO = grid.gameObject;

        // A null list hides the whole grid, while an empty list keeps the grid visible and the
        // release step below then hides every existing row.
        if (list == null)
        {
            gridGO.SetVisible(false);
            return;
        }
        gridGO.SetVisible(true);
        int count = list.Count;
        int childrenCount = gridGO.transform.childCount;
        //set item
        int i = 0;
        foreach(var info in list)
        {
            GameObject itemGO;
            GroupJoinGuildItem script;
            if (i >= childrenCount)
            {
                itemGO = GameFramework.UIUtility.AddChildToTarget(
                    gridGO,
                    GameFramework.UIPoolManager.Instance.GetUIPrefab(cellPrefab, ViewID),
                    false,
                    ViewID.Invaild
                );
                // Only new rows get GroupJoinGuildItem added; reused rows rely on having received
                // it when they were first created here.
                script = itemGO.AddComponent<GroupJoinGuildItem>();
            }
            else
            {
                var childTr = gridGO.transform.GetChild(i);
                itemGO = childTr.gameObject;
                script = itemGO.GetComponent<GroupJoinGuildItem>();
            }
            
            itemGO.SetVisible(true);
            script.UpdateItem(info);
            if (applyList.Contains(info.groupId))
            {
                script.DisableBtn();
            }
            else
            {
                script.LightenBtn();
                script.setApplyBtnHandler(OnItemClick);
            }
            i += 1;
        }

        //release useless item
        if (count < childrenCount)
        {
            // Surplus rows are hidden but not destroyed, so a later, longer list can reuse them.
            for (int index = count; index < childrenCount; index++)
            {
                var childTr = gridGO.transform.GetChild(index);
                var childGO = childTr.gameObject;
                childGO.SetVisible(false);
            }
        }
        // Requests a fresh layout after rows were shown, hidden or added.
        grid.repositionNow = true;
    }

    /// <summary>
    /// An empty CreateName keeps whatever the player typed; a non-empty one overwrites it.
    /// </summary>
    void UpdateCreatePanel(GroupCreationViewData info)
    {
        if (!string.IsNullOrEmpty(info.CreateName))
        {
            nameInput.value = info.CreateName;
        }

        iconGo.GetComponent<UITexture>().mainTexture = GroupUtil.LoadGroupIcon(info.CreateIcon);

        //设置icon及label
        var tuple = GroupCfgHelper.Intance.consumeInfo;
		// consumeInfo's p1 picks the cost icon and p2 is the cost amount shown in the label.
		GameUtil.SetConsumeIcon(tuple.p1, consumeIconGO, ViewID.GuildCreation);
        consumeLabel.text = tuple.p2.ToString();

		var role = NSGameData.GameData.MainRole;
		// When Gold is below the cost, the amount is wrapped in NGUI color markup. Example: a cost
		// of 500 with 300 gold shows 500 in that color, and with 600 gold it stays plain.
		if (role.Gold < tuple.p2)
		{
            consumeLabel.text = string.Format(
                "[e80100]{0}[-]",
                tuple.p2.ToString()
            );
		}
    }


    /// <summary>
    /// A null FindResult hides the result row, so a search with no match shows nothing instead of
    /// the previous match.
    /// </summary>
    void UpdateInquiryPanel(GroupCreationViewData data)
    {
		if (data == null)
		{
			return;
		}
		GroupSimpleInfo info = data.FindResult;
		if (info == null)
        {
            resultGO.SetActive(false);
            return;
        }
        resultGO.SetActive(true);

        var panelScript = resultGO.GetComponent<GroupJoinGuildItem>();

        panelScript.UpdateItem(info);
    }
}


/// <summary>
/// Holds the screen state and, through dataStream, also acts as its update channel: setters change
/// fields without notifying, and fireDataUpdate pushes the whole object to subscribers.
/// </summary>
public class GroupCreationViewData
{
    List<GroupSimpleInfo> recomandList;
    GroupSimpleInfo findResult;
    GroupRecommentType groupRecommentType;

    /// <summary>
    /// DataStream
    /// </summary>
    FRP.EventStreamPower<GroupCreationViewData> dataStream = FRP.EventStream<GroupCreationViewData>.Create();

    /// <summary>
    /// Starts with the configured default icon, so the create panel has an icon before any setter
    /// runs.
    /// </summary>
    string createIcon = ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.DefaultIcon;
    string createName;
    TabType createViewTab;

    /// <summary>
    /// The instance passes itself to dataStream.Hold, and the logout listener clears only the typed
    /// name, leaving the lists, search result and tab as they are.
    /// </summary>
    public GroupCreationViewData()
    {
        dataStream.Hold(this);
        UIEventSystem.UIEventMgr.Register(
            Main.GameMainEvent.OnLogout.ToString(),
            (string typ, object arg) =>
            {
                ClearData();
            });
    }

    /// <summary>
    /// 推荐类型 随机.等级.排行
    /// </summary>
    public GroupRecommentType GroupRecommentType
    {
        get { return groupRecommentType; }
        set { groupRecommentType = value; }
    }

    public string CreateIcon
    {
        get
        {
            return createIcon;
        }

        set
        {
            createIcon = value;
        }
    }

    public string CreateName
    {
        get
        {
            return createName;
        }

        set
        {
            createName = value;
        }
    }

    public List<GroupSimpleInfo> RecomandList
    {
        get
        {
            return recomandList;
        }

        set
        {
            recomandList = value;
        }
    }

    public GroupSimpleInfo FindResult
    {
        get
        {
            return findResult;
        }

        set
        {
            findResult = value;
        }
    }

    public TabType CreateViewTab
    {
        get
        {
            return createViewTab;
        }

        set
        {
            createViewTab = value;
        }
    }

    /// <summary>
    /// Call after changing properties, since none of the setters fire the stream themselves.
    /// </summary>
    public void fireDataUpdate()
    {
        dataStream.FireNonNull(this);
    }

    public FRP.EventStreamPower<GroupCreationViewData> DataStream
    {
        get
        {
            return dataStream;
        }
    }

    void ClearData()
    {
        createName = string.Empty;
    }
}
