/*
 * Runs a group-management popup with four tabs: Setting, Manage, Apply and Email. It looks up its
 * widgets by hierarchy path and turns toggle and button clicks into event streams that outside
 * code subscribes to. It then fills whichever tab the incoming data names. BindElements and
 * LateBindElements cache the widgets, and InitReactiveEvents and LateInitReactiveEvents build
 * streams from those cached fields, so binding has to happen first; the two Clear methods close
 * the streams again. UpdateDataAndUI shows only the requested tab, then fills its panel from the
 * shared group data holders and the view data. The Manage tab keeps the selected member in
 * curSelectedID, lastItem and curMember across refreshes, and that selection decides which
 * function buttons show and what the member-action streams carry.
 */
using System;
using System.Collections.Generic;
using FP;
using GameFramework;
using UnityEngine;
using FRP;
using groupproto;
using InterLayer;
using CONFIG_RedPoint;

/// <summary>
/// Both the view base class and IGroupSettingView are generic over this type and its data type, so
/// the base can hand UpdateDataAndUI a typed GroupSettingViewData.
/// </summary>
public sealed class GroupSettingView :
    BaseView<GroupSettingView, IGroupSettingView, GroupSettingViewData>, ICloseableView, IGroupSettingView
{
    /// <summary>
    /// Root objects of the four tab panels, found under "offset" in LateBindElements; UpdateToggle
    /// shows at most one of them.
    /// </summary>
    private GameObject settingGO;
    private GameObject manageGO;
    private GameObject applyGO;
    private GameObject emailGO;
    /// <summary>
    /// Tables that are rebuilt on each refresh: applyTable holds the applicants, memberTable holds
    /// the members on the Manage tab.
    /// </summary>
    private UITable applyTable;
    private UITable memberTable;
    /// <summary>
    /// Asset paths of the cell prefabs, fetched through UIPoolManager with this view's ViewID when
    /// a table is filled.
    /// </summary>
    private string cellPrefab = "Assets/UIPrefab/MainCity/GuildSystem/Part_ApplyInfo.prefab";
    private string manageCellPrefab = "Assets/UIPrefab/MainCity/GuildSystem/Part_ManageMenber.prefab";
    private Dictionary<string, string> guildInfoDic;
    /// <summary>
    /// Cell highlighted last, so the next click on a different member can unhighlight it.
    /// </summary>
    private PartMemberMsg lastItem;
    /// <summary>
    /// UserId of the selected member. It starts empty and ClearViewStateData sets it to null; both
    /// values mean no selection.
    /// </summary>
    private string curSelectedID = string.Empty;
    /// <summary>
    /// Member data handed to the five member-action streams through GetCurMember. Only a member
    /// click whose UserId is found in the list sets it.
    /// </summary>
    private GroupMemberData curMember;
    private UIButton transLeaderBtn;
    private UIButton assistantBtn;
    private UIButton cancelNominateBtn;
    private UIButton officerBtn;
    private UIButton kickoffBtn;
    /// <summary>
    /// Found in LateInitReactiveEvents, not in a bind method; SetDissolveBtnEvent and
    /// SetDissolveBtnState both rely on it being set.
    /// </summary>
    private GameObject m_DissolveBtn;

    private int maxCharsOfGroupDesc = 20;
    private int maxCharsOfEmailTitle = 18;
    private int maxCharsOfEmailContent = 200;

    /// <summary>
    /// These getters return stream fields that LateInitReactiveEvents assigns, so they are null
    /// until that method runs.
    /// </summary>
    public IEventStream<UIToggle> OnemailToggleClick
    {
        get { return this.emailToggleEvt; }
    }

    public IEventStream<UIToggle> OnapplyToggleClick
    {
        get { return this.applyToggleEvt; }
    }

    public IEventStream<UIToggle> OnmanageToggleClick
    {
        get { return this.manageToggleEvt; }
    }

    public IEventStream<UIToggle> OnsettingToggleClick
    {
        get { return this.settingToggleEvt; }
    }

    /// <summary>
    /// Each click fires a (title, content) pair, read from the email inputs at the moment of the
    /// click by sendEmail.
    /// </summary>
    public IEventStream<FP.Tuple<string, string>> OnsendEmailBtnClick
    {
        get { return this.sendEmailBtnEvt; }
    }

    /// <summary>
    /// Fires the description input's text, read at click time by saveCfg.
    /// </summary>
    public IEventStream<string> OnSaveCfgBtnClick
    {
        get { return this.saveCfgBtnEvt; }
    }

    /// <summary>
    /// No widget feeds these two streams; the apply cells' AcceptEvt and RejectEvt callbacks fire
    /// them with the applicant's player ID.
    /// </summary>
    public IEventStream<string> OnAcceptPlayerClick
    {
        get { return this.acceptPlayerEvt; }
    }

    public IEventStream<string> OnRejectPlayerClick
    {
        get { return this.rejectPlayerEvt; }
    }

    /// <summary>
    /// Each of these member-action streams fires the member in curMember at click time, not
    /// anything from the button pressed.
    /// </summary>
    public IEventStream<GroupMemberData> OnkickOffBtbClick
    {
        get { return this.kickOffBtbEvt; }
    }

    public IEventStream<GroupMemberData> OnNominateOfficerBtnClick
    {
        get { return this.NominateOfficerBtnEvt; }
    }

    public IEventStream<GroupMemberData> OnAssistantLeaderBtnClick
    {
        get { return this.AssistantLeaderBtnEvt; }
    }

    public IEventStream<GroupMemberData> OncancelNominateBtnClick
    {
        get { return this.cancelNominateBtnEvt; }
    }

    public IEventStream<GroupMemberData> OnTransferLeaderBtnClick
    {
        get { return this.TransferLeaderBtnEvt; }
    }
    /// <summary>
    /// Matches the value InitViewID stores in the base class's static ViewID.
    /// </summary>
    public static ViewID GetViewID
    {
        get
        {
            return ViewID.GuildSettingView;
        }
    }

    /// <summary>
    /// Builds the tab, email, save and member-action streams from widgets cached by BindElements,
    /// and sets up the close stream from closeBtnEvt, so BindElements and InitReactiveEvents have
    /// to run before this.
    /// </summary>
    protected override void LateInitReactiveEvents()
    {
        GameObject go = this.gameObject;

        var cancelBtn = go.FindThenScript<UIButton>(cancelEamilStr);
        // This handler only empties the two email inputs locally and fires no stream of its own.
        cancelBtn.SetClickEvent(() =>
        {
            titleInput.value = string.Empty;
            contentInput.value = string.Empty;
        });
        this.emailToggleEvt = this.emailToggle.BindClickEvt();
        this.applyToggleEvt = this.applyToggle.BindClickEvt();
        this.manageToggleEvt = this.manageToggle.BindClickEvt();
        this.settingToggleEvt = this.settingToggle.BindClickEvt();

        // BindUIButtonClickEvt maps each click through the given function, so subscribers get the
        // mapped value rather than the button.
        this.sendEmailBtnEvt = this.confirmEmailBtn.BindUIButtonClickEvt(this.sendEmail);
        this.saveCfgBtnEvt = go.BindUIButtonClickEvt("offset/settingGO/QueDing", this.saveCfg);

        // All five buttons go through GetCurMember, so they differ only in which stream fires; the
        // member comes from the Manage selection.
        this.kickOffBtbEvt = go.BindUIButtonClickEvt("offset/manageGO/funcTable/kickoffBtn", (btn) => GetCurMember(btn));
        this.NominateOfficerBtnEvt = go.BindUIButtonClickEvt("offset/manageGO/funcTable/Guanyuan", (btn) => GetCurMember(btn));
        this.AssistantLeaderBtnEvt = go.BindUIButtonClickEvt("offset/manageGO/funcTable/Renming", (btn) => GetCurMember(btn));
        this.cancelNominateBtnEvt = go.BindUIButtonClickEvt("offset/manageGO/funcTable/Quxiao", (btn) => GetCurMember(btn));
        this.TransferLeaderBtnEvt = go.BindUIButtonClickEvt("offset/manageGO/funcTable/ZhuangRang", (btn) => GetCurMember(btn));

        //审批事件
        this.acceptPlayerEvt = EventStream<string>.Create(1, null, null);
        this.rejectPlayerEvt = EventStream<string>.Create(1, null, null);
        
        // The close stream is built from closeBtnEvt, which InitReactiveEvents creates, so that
        // method has to run first.
        this.dip = this._CloseEvt = this.closeBtnEvt.AdhereStream();
        m_DissolveBtn = go.FindCom("offset/settingGO/Dissolution");
    }

    /// <summary>
    /// Assigning onClick replaces any handler set before, so only the last action passed in runs
    /// when the button is clicked.
    /// </summary>
    public void SetDissolveBtnEvent(Action action)
    {
        UIEventListener.Get(m_DissolveBtn).onClick = (GameObject a) =>
        {
            action();
        };
    }
    

    /// <summary>
    /// The button argument is ignored; the value depends only on the current Manage selection.
    /// </summary>
    private GroupMemberData GetCurMember(UIButton btn)
    {
        return this.curMember;
    }

    /// <summary>
    /// Closes the streams made in LateInitReactiveEvents. The member-action fields also take the
    /// result of CloseOnceNull back into the field.
    /// </summary>
    protected override void LateClearReactiveEvents()
    {
        this.settingToggleEvt.CloseOnceNull();
        this.manageToggleEvt.CloseOnceNull();
        this.applyToggleEvt.CloseOnceNull();
        this.emailToggleEvt.CloseOnceNull();
        this.sendEmailBtnEvt.CloseOnceNull();
        this.acceptPlayerEvt.CloseOnceNull();
        this.rejectPlayerEvt.CloseOnceNull();

        this.kickOffBtbEvt = this.kickOffBtbEvt.CloseOnceNull();
        this.NominateOfficerBtnEvt = this.NominateOfficerBtnEvt.CloseOnceNull();
        this.AssistantLeaderBtnEvt = this.AssistantLeaderBtnEvt.CloseOnceNull(); 
        this.cancelNominateBtnEvt = this.cancelNominateBtnEvt.CloseOnceNull();
        this.TransferLeaderBtnEvt = this.TransferLeaderBtnEvt.CloseOnceNull();
        
    }

    /// <summary>
    /// Given to each apply cell as AcceptEvt; FireNonNull pushes the player ID into
    /// acceptPlayerEvt.
    /// </summary>
    private void acceptPlayer(string playerID)
    {
        this.acceptPlayerEvt.FireNonNull(playerID);
    }

    private void rejectPlayer(string playerID)
    {
        this.rejectPlayerEvt.FireNonNull(playerID);
    }

    /// <summary>
    /// Selector for the save stream: each click carries the description text as it is at that
    /// moment.
    /// </summary>
    private string saveCfg(UIButton btn)
    {
        return this.descInput.value;
    }

    private FP.Tuple<string, string> sendEmail(UIButton btn)
    {
        return new FP.Tuple<string, string>(this.titleInput.value, this.contentInput.value);
    }

    protected override void UpdateDataAndUI(GroupSettingViewData data)
    {
        // The tab is switched before the panel is filled; on the Manage tab the default selection
        // runs in UpdateManagePanel, once the member table is filled.
        this.UpdateToggle(data.SettingViewTab);
        this.UpdatePanel(data);
    }

    /// <summary>
    /// First clears all four toggles and hides all four panels, then turns on only the pair that
    /// matches the tab. A value that matches none of the four leaves every panel hidden.
    /// </summary>
    private void UpdateToggle(SettingTab tab)
    {
        this.settingToggle.value = false;
        this.manageToggle.value = false;
        this.applyToggle.value = false;
        this.emailToggle.value = false;
        this.settingGO.SetVisible(false);
        this.manageGO.SetVisible(false);
        this.applyGO.SetVisible(false);
        this.emailGO.SetVisible(false);
        if (tab == SettingTab.Setting)
        {
            this.settingToggle.value = true;
            this.settingGO.SetVisible(true);
        }
        else if (tab == SettingTab.Manage)
        {
            this.manageToggle.value = true;
            this.manageGO.SetVisible(true);
        }
        else if (tab == SettingTab.Apply)
        {
            this.applyToggle.value = true;
            this.applyGO.SetVisible(true);
        }
        else if (tab == SettingTab.Email)
        {
            this.emailToggle.value = true;
            this.emailGO.SetVisible(true);
        }
    }

    //玩家只要切换到管理页，第一个职位默认选中。
    private void FirstOneSelected()
    { 
        // Children are scanned in hierarchy order, and the first one that has a PartMemberMsg gets
        // onItemClick. Children without that component are skipped, and an empty table selects
        // nothing.
        var childrenList = memberTable.gameObject.GetAllChild();
        foreach (var child in childrenList)
        {
            var item = child.GetComponent<PartMemberMsg>();
            if (item != null)
            {
                item.onItemClick(child);
                break;
            }
        }
    }
    
    
    /// <summary>
    /// Fills only the panel of the current tab; the other panels keep whatever they showed before,
    /// and an unknown tab fills nothing.
    /// </summary>
    private void UpdatePanel(GroupSettingViewData data)
    {
        var type = data.SettingViewTab;
        switch (type)
        {
            case SettingTab.Setting:
                this.UpdateSettingPannel(data);
                break;
            case SettingTab.Manage:
                this.UpdateManagePanel();
                break;
            case SettingTab.Apply:
                this.UpdateApplyPanel(data);
                break;
            case SettingTab.Email:
                this.UpdateEmailPanel(data);
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// The name and description come from GroupBaseDataHolder, while the apply level, validation
    /// text and icon come from the view data passed in.
    /// </summary>
    private void UpdateSettingPannel(GroupSettingViewData data)
    {
        var baseData = GroupBaseDataHolder.Instance.get();
        this.nameLabel.text = baseData.GroupName;
        this.descInput.value = baseData.Declaration;
        
        this.applyLevelLabel.text = data.ApplyLevel.ToString();
        this.applyLabel.text = GroupCfgHelper.Intance.GetValidateStr(data.ValidateType);
        this.guildIcon.mainTexture = GroupUtil.LoadGroupIcon(data.GroupIcon);
        var memberList = GroupMemberDataHolder.Instance.getList();
        // Looks for the local player's own entry to decide whether the dissolve button shows. If
        // there is no such entry, the button keeps its previous state.
        foreach (var memberMsg in memberList)
        {
            if (memberMsg.UserId == NSGameData.GameData.MainRole.UserId)
            {
                SetDissolveBtnState(memberMsg.Post);
            }
        }
    }

    /// <summary>
    /// Only a member whose post is LEADER sees the dissolve button; every other post hides it.
    /// </summary>
    private void SetDissolveBtnState(int post)
    {
        if (post == (int)GroupPost.LEADER)
        {
            m_DissolveBtn.SetActive(true);
        }
        else
        {
            m_DissolveBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the member table from GroupMemberDataHolder and wires a click handler into each
    /// cell. The handler keeps the selection and lays out the function buttons for the member
    /// clicked. The local player's post and the group level are read once here and captured by
    /// every handler.
    /// </summary>
    private void UpdateManagePanel()
    {
        var baseData = GroupBaseDataHolder.Instance.get();
        var applyList = GroupMemberDataHolder.Instance.getList();
        var selfMsg = GroupMemberDataHolder.Instance.getSelf();
        var groupLevel = baseData.GroupLevel;
        var userPost = (GroupPost)selfMsg.Post;
        // UpdateContainer gets the list, its count, the pooled cell prefab and a callback that
        // runs for each cell; a null cell is skipped.
        this.memberTable.UpdateContainer<GroupMemberData, PartMemberMsg>(applyList, applyList.Count,
                            GameFramework.UIPoolManager.Instance.GetUIPrefab(this.manageCellPrefab, ViewID),
                            (memberMsg, item) =>
                            {
                                if (item == null)
                                {
                                    return;
                                }
                                item.UpdateItem(memberMsg);

                                // Clicking the member that is already selected returns at once, so
                                // repeated clicks change nothing. Any other click moves the
                                // highlight from lastItem to this cell and records the new ID.
                                item.ClickEvt = memberID =>
                                {
                                    if (string.Equals(this.curSelectedID, memberID))
                                    {
                                        return;
                                    }
                                    if (this.lastItem != null)
                                    {
                                        this.lastItem.SetSelected(false);
                                    }
                                    item.SetSelected(true);
                                    this.curSelectedID = memberID;
                                    this.lastItem = item;
                                    GroupMemberData clickedMember = null;
                                    // The member is looked up by UserId in the list captured when
                                    // the table was filled. If no entry matches, clickedMember stays null
                                    // and the buttons are laid out as for no selection.
                                    foreach (var tempData in applyList)
                                    {
                                        if (string.Equals(tempData.UserId, this.curSelectedID))
                                        {
                                            clickedMember = tempData;
                                            this.curMember = tempData;
                                            break;
                                        }
                                    }
                                    this.UpdateFuncBtns(userPost, groupLevel, clickedMember);
                                };
                            });
        // curSelectedID may be empty or null (ClearViewStateData sets null). IsNullOrEmpty covers
        // both cases. With no member selected yet, the first cell of the table just filled is
        // selected by default; a member already selected stays selected.
        if (string.IsNullOrEmpty(this.curSelectedID))
        {
            // Sets the buttons as for no selection before the default click, so the layout is
            // right even when the table is empty.
            this.UpdateFuncBtns(userPost, groupLevel);
            this.FirstOneSelected();
        }
        // Looks up the current selection again in the freshly read list. If that member is no
        // longer listed, the buttons are laid out as for no selection, but curSelectedID keeps its
        // value.
        GroupMemberData curMemberMsg = null;
        foreach (var tempData in applyList)
        {
            if (string.Equals(tempData.UserId, this.curSelectedID))
            {
                curMemberMsg = tempData;
                break;
            }
        }
        this.UpdateFuncBtns(userPost, groupLevel, curMemberMsg);
    }

    /// <summary>
    /// A function is allowed only when the group level is at least the config's NeedGroupLevel and
    /// the post's number, as text, is in PostList. For example, with NeedGroupLevel 3 and group
    /// level 2 it returns false at once; at level 3 with post 2 it returns true only if "2" is in
    /// PostList.
    /// </summary>
    private bool checkBtnState(GroupPost post, int level, GroupFunction func)
    {
        var cfg = GroupFunctionCfgHelper.instance.getByKey((int)func);
        if (cfg.NeedGroupLevel > level)
        {
            return false;
        }
        if (!cfg.PostList.Contains(((int) post).ToString()))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Transfer, assistant and officer buttons depend only on the player's post and the group
    /// level. Kick and cancel never show together: a selected member with Post equal to 4 may get
    /// kick and loses cancel. Any other member, and no member at all, may get cancel and loses
    /// kick.
    /// </summary>
    private void UpdateFuncBtns(GroupPost post, int level, GroupMemberData memberMsg = null)
    {
        //leaderBtn
        var state = this.checkBtnState(post, level, GroupFunction.TransferLeader);
        transLeaderBtn.gameObject.SetActive(state);
        //assistantBtn
        state = this.checkBtnState(post, level, GroupFunction.NominateAssigment);
        assistantBtn.gameObject.SetActive(state);
        //officerBtn
        state = this.checkBtnState(post, level, GroupFunction.NominateOfficer);
        officerBtn.gameObject.SetActive(state);
        if (memberMsg != null && memberMsg.Post == 4)
        {
            state = this.checkBtnState(post, level, GroupFunction.KickOff);
            kickoffBtn.gameObject.SetActive(state);
            cancelNominateBtn.gameObject.SetActive(false);
        }
        else
        {
            state = this.checkBtnState(post, level, GroupFunction.CancelAssigment);
            cancelNominateBtn.gameObject.SetActive(state);
            kickoffBtn.gameObject.SetActive(false);
        }
        // Rearranges funcGrid after the buttons' visibility changes.
        this.funcGrid.Reposition();
    }

    /// <summary>
    /// Shows the member count against the level's maximum, so 12 members with a maximum of 30 reads
    /// "12/30". It then fills the apply table from GroupApplyDataHolder, with one PartApplyMember
    /// cell per applicant.
    /// </summary>
    private void UpdateApplyPanel(GroupSettingViewData data)
    {
        var baseData = GroupBaseDataHolder.Instance.get();
        
        
        var groupMemberDatas = GroupMemberDataHolder.Instance.getList();
        var selfMsg = GroupMemberDataHolder.Instance.getSelf();
        var groupLevel = baseData.GroupLevel;
        var userPost = selfMsg.Post;
        this.memberNumLabel.text = string.Format("{0}/{1}", groupMemberDatas.Count, GroupCfgHelper.getMaxMemberNum(groupLevel));
        var applyDatas = GroupApplyDataHolder.Instance.getList();
        this.applyTable.UpdateContainer<GroupMemberData, PartApplyMember>(applyDatas, applyDatas.Count,
                            GameFramework.UIPoolManager.Instance.GetUIPrefab(this.cellPrefab, ViewID),
                            (applyMsg, item) =>
                            {
                                if (item == null)
                                {
                                    return;
                                }
                                item.UpdateItem(applyMsg);
                                // The cells call back into rejectPlayer and acceptPlayer, which
                                // fire the streams that OnRejectPlayerClick and
                                // OnAcceptPlayerClick expose.
                                item.RejectEvt = this.rejectPlayer;
                                item.AcceptEvt = this.acceptPlayer;
                            });
    }

    private void UpdateEmailPanel(GroupSettingViewData data)
    {
        // A cooldown of zero or more shows the label with the formatted time, so zero still shows;
        // any negative value hides the label.
        if (data.GroupMailCDTime >= 0)
        {
            if (!emailCDLabel.gameObject.activeInHierarchy)
            {
                emailCDLabel.gameObject.SetActive(true);
            }
            this.emailCDLabel.text = TimeUtil.GetCDTime(data.GroupMailCDTime, eCDTime.Format);
        }
        else
        {
            emailCDLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs the base binding first, then finds the tab roots and the Manage function buttons by
    /// paths relative to "offset". LateInitReactiveEvents reaches the same buttons by their full
    /// paths.
    /// </summary>
    protected override void LateBindElements()
    {
        base.LateBindElements();

        var go = this.gameObject.FindCom("offset");
        this.settingGO = go.FindCom("settingGO");
        this.manageGO = go.FindCom("manageGO");
        this.applyGO = go.FindCom("applyGO");
        this.emailGO = go.FindCom("emailGO");
        this.kickoffBtn = go.FindThenScript<UIButton>("manageGO/funcTable/kickoffBtn");
        this.officerBtn = go.FindThenScript<UIButton>("manageGO/funcTable/Guanyuan");
        this.assistantBtn = go.FindThenScript<UIButton>("manageGO/funcTable/Renming");
        this.cancelNominateBtn = go.FindThenScript<UIButton>("manageGO/funcTable/Quxiao");
        this.transLeaderBtn = go.FindThenScript<UIButton>("manageGO/funcTable/ZhuangRang");
        this.applyTable = this.applyGO.FindThenScript<UITable>("applyScrollView/Table");
        this.memberTable = this.manageGO.FindThenScript<UITable>("Scroll View/memberTable");
    }

    /// <summary>
    /// Forgets the selected member. The next Manage refresh then selects the first member again.
    /// </summary>
    private void ClearViewStateData()
    {
        lastItem = null;
        curSelectedID = null;
        curMember = null;
    }

    /// <summary>
    /// Adds the popup settings on top of the base view properties.
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    /// <summary>
    /// Sets the static ViewID that the prefab lookups in UpdateManagePanel and UpdateApplyPanel
    /// pass to UIPoolManager.
    /// </summary>
    public static void InitViewID()
    {
        BaseView<GroupSettingView, IGroupSettingView, GroupSettingViewData>.ViewID = ViewID.GuildSettingView;
    }

    /// <summary>
    /// Caches the inputs, labels, grids, toggles and email buttons by full path from the view root;
    /// the reactive-event methods read these fields afterwards.
    /// </summary>
    protected override void BindElements()
    {
        GameObject go = this.gameObject;

        this.contentInput = go.FindThenScript<UIInput>(contentInputStr);
        this.contentLabel = go.FindThenScript<UILabel>(contentLabelStr);
        // In NGUI a maxLineCount of 0 means no limit on lines, so long email content wraps instead
        // of being cut off.
        this.contentLabel.maxLineCount = 0;
        this.titleInput = go.FindThenScript<UIInput>(titleInputStr);
        this.emailCDLabel = go.FindThenScript<UILabel>(emailCDLabelStr);

        this.memberNumLabel = go.FindThenScript<UILabel>(memberNumLabelStr);
        this.funcGrid = go.FindThenScript<UIGrid>(funcGridStr);
        this.memberGrid = go.FindThenScript<UIGrid>(memberGridStr);

        this.applyLevelLabel = go.FindThenScript<UILabel>(applyLevelLabelStr);
        this.applyLabel = go.FindThenScript<UILabel>(applyLabelStr);
        this.descInput = go.FindThenScript<UIInput>("offset/settingGO/Label1/NeiRong");
        this.guildIcon = go.FindThenScript<UITexture>(guildIconStr);
        this.nameLabel = go.FindThenScript<UILabel>(nameLabelStr);

        this.emailToggle = go.FindThenScript<UIToggle>(emailToggleStr);
        this.applyToggle = go.FindThenScript<UIToggle>(applyToggleStr);
        this.manageToggle = go.FindThenScript<UIToggle>(manageToggleStr);
        this.settingToggle = go.FindThenScript<UIToggle>(settingToggleStr);
        this.descInput = go.FindThenScript<UIInput>("offset/settingGO/Label1/NeiRong");
        this.cancenEmailBtn = go.FindThenScript<UIButton>(cancelEamilStr);
        this.confirmEmailBtn = go.FindThenScript<UIButton>(confirmEamilStr);
       
    }

    /// <summary>
    /// Closes the streams built in InitReactiveEvents and writes the result back to each field.
    /// closeBtnEvt is among them, and _CloseEvt is built from it.
    /// </summary>
    protected override void ClearReactiveEvents()
    {
        this.cancelEmailBtnEvt = this.cancelEmailBtnEvt.CloseOnceNull();
        this.acceptBtnEvt = this.acceptBtnEvt.CloseOnceNull();
        this.rejectBtnEvt = this.rejectBtnEvt.CloseOnceNull();
        this.saveBtnEvt = this.saveBtnEvt.CloseOnceNull();

        this.levelRightBtnEvt = this.levelRightBtnEvt.CloseOnceNull();
        this.leftLevelBtnEvt = this.leftLevelBtnEvt.CloseOnceNull();
        this.conditionRightBtnEvt = this.conditionRightBtnEvt.CloseOnceNull();
        this.conditionLeftBtnEvt = this.conditionLeftBtnEvt.CloseOnceNull();
        this.descModifyBtnEvt = this.descModifyBtnEvt.CloseOnceNull();
        this.iconModifyBtnEvt = this.iconModifyBtnEvt.CloseOnceNull();
        this.nameModifyBtnEvt = this.nameModifyBtnEvt.CloseOnceNull();
        this.closeBtnEvt = this.closeBtnEvt.CloseOnceNull();
    }

    /// <summary>
    /// These streams carry the clicked UIButton itself, with no mapping, so subscribers read any
    /// values they need on their own. The Setting confirm button also feeds saveCfgBtnEvt with the
    /// description text.
    /// </summary>
    protected override void InitReactiveEvents()
    {
        GameObject go = this.gameObject;

        this.cancelEmailBtnEvt = this.cancenEmailBtn.BindClickEvt();
        this.acceptBtnEvt = go.BindClickEvt("offset/applyGO/AnNiu/accept");
        this.rejectBtnEvt = go.BindClickEvt("offset/applyGO/AnNiu/reject");
        this.saveBtnEvt = go.BindClickEvt("offset/settingGO/QueDing");

        this.levelRightBtnEvt = go.BindClickEvt("offset/settingGO/UnLevelLabel/You");
        this.leftLevelBtnEvt = go.BindClickEvt("offset/settingGO/UnLevelLabel/Zuo");
        this.conditionRightBtnEvt = go.BindClickEvt("offset/settingGO/TypeLabel/You");
        this.conditionLeftBtnEvt = go.BindClickEvt("offset/settingGO/TypeLabel/Zuo");
        this.descModifyBtnEvt = go.BindClickEvt("offset/settingGO/Icon/descModifyBtn");
        this.iconModifyBtnEvt = go.BindClickEvt("offset/settingGO/Icon/iconModifyBtn");
        this.nameModifyBtnEvt = go.BindClickEvt("offset/settingGO/Icon/nameModifyBtn");
        this.closeBtnEvt = go.BindClickEvt("offset/BtnClose");

        
    }

    public void SetRedPointState(RedPointNode node)
    {
        // The hot point is a child of the apply toggle's path and is looked up again on every
        // call.
        var Root = gameObject.FindCom("offset/AnNiu/shenqing/HotPoint");
        RedPointMap.RedPointType type = node.GetNodeType();
        switch(type)
        {
            case RedPointMap.RedPointType.GROUP_WINDOW_MANAGER_ENTER_GROUP:
                Root.SetActive(node.IsShow("default"));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Exposes the close stream built in LateInitReactiveEvents from the close button's clicks.
    /// </summary>
    public IEventStream<object> OnClose
    {
        get
        {
            return this._CloseEvt;
        }
    }

    /// <summary>
    /// These getters return the plain UIButton click streams that InitReactiveEvents creates.
    /// </summary>
    public IEventStream<UIButton> OncancelEmailBtnClick
    {
        get { return this.cancelEmailBtnEvt; }
    }

    public IEventStream<UIButton> OnacceptBtnClick
    {
        get { return this.acceptBtnEvt; }
    }

    public IEventStream<UIButton> OnrejectBtnClick
    {
        get { return this.rejectBtnEvt; }
    }

    public IEventStream<UIButton> OnsaveBtnClick
    {
        get { return this.saveBtnEvt; }
    }

    public IEventStream<UIButton> OnlevelRightBtnClick
    {
        get { return this.levelRightBtnEvt; }
    }

    public IEventStream<UIButton> OnleftLevelBtnClick
    {
        get { return this.leftLevelBtnEvt; }
    }

    public IEventStream<UIButton> OnconditionRightBtnClick
    {
        get { return this.conditionRightBtnEvt; }
    }

    public IEventStream<UIButton> OnconditionLeftBtnClick
    {
        get { return this.conditionLeftBtnEvt; }
    }

    public IEventStream<UIButton> OndescModifyBtnClick
    {
        get { return this.descModifyBtnEvt; }
    }

    public IEventStream<UIButton> OniconModifyBtnClick
    {
        get { return this.iconModifyBtnEvt; }
    }

    public IEventStream<UIButton> OnnameModifyBtnClick
    {
        get { return this.nameModifyBtnEvt; }
    }

    public IEventStream<UIButton> OncloseBtnClick
    {
        get { return this.closeBtnEvt; }
    }

    private UIInput contentInput;
    private UILabel contentLabel;
    private UIInput titleInput;
    private UILabel emailCDLabel;
    /// <summary>
    /// Paths are relative to the view root and are used by BindElements and LateInitReactiveEvents.
    /// </summary>
    private const string contentInputStr = "offset/emailGO/ContentInput";
    private const string contentLabelStr = "offset/emailGO/ContentInput/contentLabel";
    private const string titleInputStr = "offset/emailGO/TitleInput";
    private const string emailCDLabelStr = "offset/emailGO/EmailCD";

    private UILabel memberNumLabel;
    private UIGrid funcGrid;
    private UIGrid memberGrid;

    /// <summary>
    /// memberNumLabel shows the "members/max" text on the Apply tab; funcGrid holds the Manage
    /// function buttons.
    /// </summary>
    private const string memberNumLabelStr = "offset/applyGO/Label4/Label";
    private const string funcGridStr = "offset/manageGO/funcTable";
    private const string memberGridStr = "offset/manageGO/Scroll View/Grid";


    private UILabel applyLevelLabel;
    private UILabel applyLabel;
    private UIInput descInput;
    private UITexture guildIcon;
    private UILabel nameLabel;

    /// <summary>
    /// Setting-tab widget paths; descInput is bound with the same path written inline in
    /// BindElements.
    /// </summary>
    private const string applyLevelLabelStr = "offset/settingGO/UnLevelLabel/Label";
    private const string applyLabelStr = "offset/settingGO/TypeLabel/Label";
    private const string descInputStr = "offset/settingGO/Label1/NeiRong";
    private const string guildIconStr = "offset/settingGO/Icon/Icon";
    private const string nameLabelStr = "offset/settingGO/NameLabel/GulidLabel";

    private UIToggle emailToggle;
    private UIToggle applyToggle;
    private UIToggle manageToggle;
    private UIToggle settingToggle;
    private UIInput descInputLabel;
    private UIButton cancenEmailBtn;
    private UIButton confirmEmailBtn;

    /// <summary>
    /// Streams built in LateInitReactiveEvents and closed in LateClearReactiveEvents.
    /// </summary>
    private FRP.EventStreamPower<UIToggle> emailToggleEvt;
    private FRP.EventStreamPower<UIToggle> applyToggleEvt;
    private FRP.EventStreamPower<UIToggle> manageToggleEvt;
    private FRP.EventStreamPower<UIToggle> settingToggleEvt;
    private FRP.EventStreamPower<FP.Tuple<string, string>> sendEmailBtnEvt;
    private FRP.EventStreamPower<string> saveCfgBtnEvt;
    private FRP.EventStreamPower<string> acceptPlayerEvt;
    private FRP.EventStreamPower<string> rejectPlayerEvt;
    private FRP.EventStreamPower<GroupMemberData> kickOffBtbEvt;
    private FRP.EventStreamPower<GroupMemberData> NominateOfficerBtnEvt;
    private FRP.EventStreamPower<GroupMemberData> AssistantLeaderBtnEvt;
    private FRP.EventStreamPower<GroupMemberData> cancelNominateBtnEvt;
    private FRP.EventStreamPower<GroupMemberData> TransferLeaderBtnEvt;

    /// <summary>
    /// Paths of the four tab toggles and of the email confirm and cancel buttons.
    /// </summary>
    private const string emailToggleStr = "offset/AnNiu/youjian";
    private const string applyToggleStr = "offset/AnNiu/shenqing";
    private const string manageToggleStr = "offset/AnNiu/guanli";
    private const string settingToggleStr = "offset/AnNiu/shezhi";
    private const string descInputLabelStr = "offset/settingGO/Label1/NeiRong";
    private const string cancelEamilStr = "offset/emailGO/cancelBtn";
    private const string confirmEamilStr = "offset/emailGO/QueDing";

    /// <summary>
    /// Streams built in InitReactiveEvents and closed in ClearReactiveEvents; _CloseEvt is built
    /// from closeBtnEvt.
    /// </summary>
    private FRP.EventStreamPower<object> _CloseEvt;
    private FRP.EventStreamPower<UIButton> cancelEmailBtnEvt;
    private FRP.EventStreamPower<UIButton> acceptBtnEvt;
    private FRP.EventStreamPower<UIButton> rejectBtnEvt;
    private FRP.EventStreamPower<UIButton> saveBtnEvt;

    private FRP.EventStreamPower<UIButton> levelRightBtnEvt;
    private FRP.EventStreamPower<UIButton> leftLevelBtnEvt;
    private FRP.EventStreamPower<UIButton> conditionRightBtnEvt;
    private FRP.EventStreamPower<UIButton> conditionLeftBtnEvt;
    private FRP.EventStreamPower<UIButton> descModifyBtnEvt;
    private FRP.EventStreamPower<UIButton> iconModifyBtnEvt;
    private FRP.EventStreamPower<UIButton> nameModifyBtnEvt;
    private FRP.EventStreamPower<UIButton> closeBtnEvt;
}
