/*
 * Drives the group competition preparation screen on top of a SceneGroupPrepare controller found
 * in the scene. Each time the view is shown it refreshes group names, scores, stage, buttons and
 * countdown from the shared base info, ticks the countdown once a second, and subscribes to events
 * that add or remove player name plates, speech bubbles, invites and rank data; hiding stops the
 * timer and drops those subscriptions. Name plates and speech bubbles are prefab instances kept in
 * two lists and matched to scene models by player id. The left rank panel slides in and out, and
 * its open state is mirrored to the scene controller.
 */
using UnityEngine;
using GameFramework;
using UIEventSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using ChatService;

public class UIGroupPrepare : UIBaseModeFramework
{
    UIButton BtnClose;
    UIButton BtnCreateTeam;
    UIButton BtnRandom;

    UIButton btnFight;
    UILabel labelTime;
    UILabel labelGroupNameA;
    UILabel labelGroupNameB;
    UILabel labelScoreA;
    UILabel labelScoreB;
    UITexture texGroupA;
    UITexture texGroupB;

    Transform NameContainer;
    GameObject groupAGO;
    GameObject groupBGO;

    GameObject leftPanel;

    UIButton btnLeftPanel;

    UILabel labelStage;
    UISprite spriteStage;
    TimeSpan timeSpan;
    /// <summary>
    /// Remaining seconds for CDTimer: set by SetCd, lowered by one per tick, and left at -1 once it
    /// passes zero.
    /// </summary>
    int cdTime;
    /// <summary>
    /// Phase captured together with cdTime; it picks the countdown caption and which countdown view
    /// opens at ten seconds.
    /// </summary>
    GCompEventsStatus curEventsStatus;

    GameObject fxWin;
    GameObject fxLose;

    /// <summary>
    /// Tracks whether the left panel tween is open; ShowLeftPanel also copies it to the scene
    /// controller.
    /// </summary>
    bool showingLeftPanel = false;
    GroupPrepareLeftPanel gpLeftPanel;

    string path_Part_PopSayUIItem = "Assets/UIPrefab/MainCity/GroupCompetition/Part_PopSayUIItem.prefab";
    string path_GroupPrepareRoleModel = "Assets/UIPrefab/MainCity/GroupCompetition/GroupPrepareRoleModel.prefab";

    /// <summary>
    /// Bubbles are pooled: hidden entries are reused before a new prefab is loaded.
    /// </summary>
    List<GroupPreparePopSayItem> listPopSayItem = new List<GroupPreparePopSayItem>();
    /// <summary>
    /// Holds one name plate per player id; AddModelItem keeps ids unique here.
    /// </summary>
    List<GroupPrepareModelItem> listModelItem = new List<GroupPrepareModelItem>();

    UIButton btnRule;
    UIButton btnRank;

    Transform PopSayContainer;

    SceneGroupPrepare sceneGroupPrepare;

    /// <summary>
    /// Gathers what each Register call returns during OnShowView; because the subscriptions are
    /// added again on every show, OnHideView hands the combined delegate to DoOnceNull.
    /// </summary>
    private Action actionCancelWhenHide;
    private Action actionCancelWhenDestroy;
    protected override UnityEngine.GameObject Init3DBackGround()
    {
		return base.Init3DBackGround();
    }

    /// <summary>
    /// Runs after the first show. In the Rest or Finish phase it clears the back sequence and
    /// stacked views and stops waiting for a match result, then returns without restoring views; in
    /// any other phase, or when no base info exists yet, it restores the views that were showing
    /// for the GroupPrepare scene.
    /// </summary>
    protected override void OnViewFirstStartFinish()
    {
        base.OnViewFirstStartFinish();

        GCompBaseInfoSyn baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();

        if (baseInfo != null)
        {
            var eventStatus = baseInfo.EventStatus;

            if (eventStatus == GCompEventsStatus.Rest || eventStatus == GCompEventsStatus.Finish)
            {
                UIManager.Instance.ClearBackSequence();
                UIManager.Instance.CleanStackViewList();
                GCompMatchingMgr.Instance.WaitingResult = false;
                return;
            }
        }
        UIManager.Instance.RecoverShowingViews(GameSceneType.GroupPrepare);
    }

    protected override void OnDeactive()
    {
        base.OnDeactive();

        // The scene's plane collider follows the view's active state; sceneGroupPrepare is bound
        // in OnBindViewElements, which must have run first.
        sceneGroupPrepare.PlaneCollider.gameObject.SetActive(false);
    }

    protected override void OnActive()
    {
        base.OnActive();

        sceneGroupPrepare.PlaneCollider.gameObject.SetActive(true);
    }

    #region 子类必须重载接口
    protected override void InitUIView()
    {
        base.InitUIView();
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        IsStartView = true;
    }
    protected override void InitData(ViewData viewData)
    {
        base.InitData(viewData);
    }
    protected override void OnShowView()
    {
        base.OnShowView();

        ShowOrHideRoot(true);

        UpdateView();
        // The root is shown and the view refreshed before the timer starts; a zero delay makes
        // CDTimer run at once and then every second. The timer is found by method name, so
        // renaming CDTimer needs this string and the one in OnHideView changed too.
        InvokeRepeating("CDTimer", 0f, 1f);

        // Creates plates for models already in the scene before the add and delete listeners are
        // registered.
        InitModelItem();

        // The payload of this event must be a boxed bool or the cast throws.
        actionCancelWhenHide += UIEventMgr.Register(SceneGroupPreparEnum.ShowOrHideSceneRoot.ToString(), 
            (string enumType, object arg1) =>
        {
            ShowOrHideRoot((bool)arg1);
        });

        actionCancelWhenHide += UIEventMgr.Register(GCompEvent.BaseInfoChange.ToString(), (string a, object b) =>
        {
            UpdateView();
        });

        actionCancelWhenHide += UIEventMgr.Register(SceneGroupPreparEnum.AddPopSayContent.ToString(), AddPopSayContent);
      
        actionCancelWhenHide += UIEventMgr.Register(GCompEvent.NewTeamInvite.ToString(), (a, b) =>
        {
            TeamInviteAction();
        });

        actionCancelWhenHide += UIEventMgr.Register(GCompEvent.PreprareSceneMixRankDataCome.ToString(), (a, b) =>
        {
            UpdateLeftPanel();
        });

        actionCancelWhenHide += UIEventSystem.UIEventMgr.Register(SceneGroupPreparEnum.AddModelItem.ToString(), AddModelItemListener);
        actionCancelWhenHide += UIEventSystem.UIEventMgr.Register(SceneGroupPreparEnum.DeleteModelItem.ToString(), DeleteModelItemListener);

        // Reconciles the plate list with the current player data, adding and removing plates for
        // ids that differ.
        CompareModelItems();

        MinChatLogic.SetBigChatViewScale();

        SoundManager.Instance.PlayBgSound("Assets/Sounds/Scene/bg_Login.mp3", true);
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);

        ShowOrHideRoot(false);

        // Must use the same method name as the InvokeRepeating call in OnShowView.
        CancelInvoke("CDTimer");

        actionCancelWhenHide.DoOnceNull();

        // Both result effects are switched off on hide; they come back only when SetWinLoseEffect
        // finds a new WinGroupId.
        ShowWinEffect(false);
        ShowLoseEffect(false);

        MinChatLogic.ResetBigChatViewScale();
    }
    protected override void ViewWillDestroy()
    {
        base.ViewWillDestroy();

        actionCancelWhenDestroy.DoOnceNull();
    }
    #endregion

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        BtnClose = FindTransform("BtnClose").GetComponent<UIButton>();
        BtnCreateTeam = FindTransform("BtnCreateTeam").GetComponent<UIButton>();
        BtnRandom = FindTransform("BtnRandom").GetComponent<UIButton>();


        PopSayContainer = FindTransform("PopSayContainer");


        // The scene controller is located by the global object name SceneCtrl; OnActive,
        // OnDeactive, the model and bubble methods and ShowLeftPanel all use it, so that object
        // must exist when the view binds.
        sceneGroupPrepare = GameObject.Find("SceneCtrl").GetComponent<SceneGroupPrepare>();

        btnFight = FindTransform("BtnFight").GetComponent<UIButton>();
        NameContainer = FindTransform("NameContainer");

        labelTime = gameObject.FindCom("offset/Message/Time").GetComponent<UILabel>();
        labelGroupNameA = gameObject.FindCom("offset/Message/My/Name").GetComponent<UILabel>();
        labelGroupNameB = gameObject.FindCom("offset/Message/Enemy/Name").GetComponent<UILabel>();
        labelScoreA = gameObject.FindCom("offset/Message/My/Score").GetComponent<UILabel>();
        labelScoreB = gameObject.FindCom("offset/Message/Enemy/Score").GetComponent<UILabel>();
        texGroupA = gameObject.FindCom("offset/Message/My/Group/icon").GetComponent<UITexture>();
        texGroupB = gameObject.FindCom("offset/Message/Enemy/Group/icon").GetComponent<UITexture>();
        groupAGO = gameObject.FindCom("offset/Message/My");
        groupBGO = gameObject.FindCom("offset/Message/Enemy");

        labelStage = gameObject.FindCom("offset/Message/Personal").GetComponent<UILabel>();
        spriteStage = gameObject.FindCom("offset/Message/FightTips").GetComponent<UISprite>();

        leftPanel = gameObject.FindCom("offset/LeftPopup/Container");
        btnLeftPanel = gameObject.FindCom("offset/LeftPopup/Container/BtnLeft").GetComponent<UIButton>();

        // AddComponent attaches the panel script here and Init runs at once, before any UpdateView
        // reaches UpdateLeftPanel.
        gpLeftPanel = gameObject.FindCom("offset/LeftPopup/Container/RankPanel").AddComponent<GroupPrepareLeftPanel>();
        gpLeftPanel.Init();

        fxWin = gameObject.FindCom("Fx_WinWin");
        fxLose = gameObject.FindCom("Fx_Fail");

        btnRule = gameObject.FindCom("offset/BtnRule").GetComponent<UIButton>();
        btnRank = gameObject.FindCom("offset/BtnRank").GetComponent<UIButton>();

        // Assigning onClick replaces any handler already on the listener instead of adding one.
        UIEventListener.Get(BtnClose.gameObject).onClick = OnClickBtnClose;
        UIEventListener.Get(BtnCreateTeam.gameObject).onClick = OnClickBtnCreateTeam;
        UIEventListener.Get(BtnRandom.gameObject).onClick = OnClickBtnRandom;
        UIEventListener.Get(btnFight.gameObject).onClick = OnClickBtnFight;
        UIEventListener.Get(btnLeftPanel.gameObject).onClick = OnClickBtnLeftPanel;
        UIEventListener.Get(btnRule.gameObject).onClick = OnClickBtnRule;
        UIEventListener.Get(btnRank.gameObject).onClick = OnClickBtnRank;

        MinChatLogic.SetBigChatViewScale();
    }

    #region Update
    /// <summary>
    /// Refreshes every part from the current base info; SetStageLabel and SetCd read its fields
    /// directly, so base info must exist whenever this runs, from OnShowView or the BaseInfoChange
    /// event.
    /// </summary>
    public void UpdateView()
    {
        var baseInfoSyn = GCompBaseInfoHolder.Instance.GetBaseInfo();

        SetGroupInfo();
        SetBtnStatus();

        SetStageLabel(baseInfoSyn);
        SetCd(baseInfoSyn);

        SetWinLoseEffect();
        UpdateLeftPanel();
    }

    void UpdateLeftPanel()
    {
        gpLeftPanel.UpdateView();
    }

    /// <summary>
    /// WinGroupId works as a one-shot flag: when set, the win or lose effect plays depending on
    /// whether it equals the player's group id, a tip is shown, the id is cleared so later
    /// refreshes do not replay it, and the left rank panel opens if it was closed.
    /// </summary>
    void SetWinLoseEffect()
    {
        if (string.IsNullOrEmpty(GroupPrepareLogic.Instance.WinGroupId))
        {
            return;
        }

        if (UserGroupDataHolder.Instance.GetGroupId().Equals(GroupPrepareLogic.Instance.WinGroupId))
        {
            ShowWinEffect(true);
        }
        else
        {
            ShowLoseEffect(true);
        }

        UIMsgTips.Show(GCompUtil.emailTips);
        GroupPrepareLogic.Instance.WinGroupId = null;

        if (!showingLeftPanel)
        {
            ShowLeftPanel(true);
        }
    }

    void SetCd(GCompBaseInfoSyn baseInfoSyn)
    {
        // The difference to EndTime is divided by 1000, truncated and clamped at 0: a difference
        // of 12500 gives 12, and an EndTime already past gives 0.
        cdTime = Math.Max(0, (int)((baseInfoSyn.EndTime - TimeUtil.GetServerTime()) / 1000));
        curEventsStatus = baseInfoSyn.EventStatus;
    }
    /// <summary>
    /// Called every second by InvokeRepeating. When cdTime reaches 0 the label is cleared and
    /// cdTime drops to -1, after which the first branch keeps the label empty and cdTime no longer
    /// changes.
    /// </summary>
    void CDTimer()
    {
        if (cdTime < 0)
        {
            labelTime.text = string.Empty;
        }
        else
        {
            if (cdTime == 0)
            {
                labelTime.text = string.Empty;
            }
            else
            {
                // Example: cdTime 3725 becomes 1 h 2 min 5 s and shows as the phase caption
                // followed by 01:02:05.
                timeSpan = new TimeSpan(0, 0, cdTime);
                labelTime.text = string.Format("{0}: {1:D2}:{2:D2}:{3:D2}", GCompUtil.GetTimeDescHead(curEventsStatus), timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }

            // At exactly ten seconds left the phase picks the countdown view: Prepare leads to the
            // group fight one, Rest to the personal fight one, and other phases open none.
            if (cdTime == 10)
            {
                if (curEventsStatus == GCompEventsStatus.Prepare)
                {
                    GCompCountDownLogic.Instance.ShowView(GCompCountDownViewEffect.CDAndGroupFight);
                }
                else if (curEventsStatus == GCompEventsStatus.Rest)
                {
                    GCompCountDownLogic.Instance.ShowView(GCompCountDownViewEffect.CDAndPersonalFight);
                }

            }

            cdTime--;
        }

       // Runs on every tick, even after the countdown ends, so scores are requested about once a
       // second and SetGroupInfo redraws them through the callback.
       GroupPrepareViewData.Instance.ReqGroupScoreData(SetGroupInfo);
    }

    public void ShowWinEffect(bool show)
    {
        fxWin.gameObject.SetActive(show);
    }

    /// <summary>
    /// Showing the lose effect also raises GrayCamera; hiding it raises nothing.
    /// </summary>
    public void ShowLoseEffect(bool show)
    {
        if(show)
        {
            UIEventSystem.UIEventMgr.Raise(SceneGroupPreparEnum.GrayCamera.ToString(), null);
        }

        fxLose.gameObject.SetActive(show);
    }


    /// <summary>
    /// A stage sprite is used when the phase has a sprite name, resized with MakePixelPerfect;
    /// otherwise the text label shows the stage description.
    /// </summary>
    void SetStageLabel(GCompBaseInfoSyn baseInfoSyn)
    {
        string spriteName = GCompUtil.GetStageSpriteName(baseInfoSyn.EventStatus);

        if (string.IsNullOrEmpty(spriteName))
        {
            labelStage.gameObject.SetActive(true);
            spriteStage.gameObject.SetActive(false);
            labelStage.text = GCompUtil.GetStageDesc(baseInfoSyn.EventStatus);
        }
        else
        {
            labelStage.gameObject.SetActive(false);
            spriteStage.gameObject.SetActive(true);
            spriteStage.spriteName = spriteName;
            spriteStage.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Returns early with no current match, leaving both sides as they were. Each side is hidden
    /// when its GroupId is empty; otherwise its name, icon and score are filled in.
    /// </summary>
    void SetGroupInfo()
    {
        var match = GCompMatchHolder.Instance.GetMyMatch();

        if (match == null)
        {
            return;
        }

        var myGroupInfo = GroupPrepareViewData.Instance.GetMyGroupInfo();
        var enemyGroupInfo = GroupPrepareViewData.Instance.GetEnemyGroupInfo();

        if (string.IsNullOrEmpty(myGroupInfo.GroupId))
        {
            groupAGO.SetActive(false);
        }
        else
        {
            groupAGO.SetActive(true);
            labelGroupNameA.text = myGroupInfo.GroupName;
            texGroupA.mainTexture = GroupUtil.LoadGroupIcon(myGroupInfo.IconId);
            // The score is inserted into a configured text used as the format string.
            labelScoreA.text = string.Format(CodeChineseHelper.instance.GetCfg("545").Text, myGroupInfo.Score.ToString());
        }

        if (string.IsNullOrEmpty(enemyGroupInfo.GroupId))
        {
            groupBGO.SetActive(false);
        }
        else
        {
            groupBGO.SetActive(true);
            labelGroupNameB.text = enemyGroupInfo.GroupName;
            texGroupB.mainTexture = GroupUtil.LoadGroupIcon(enemyGroupInfo.IconId);
            labelScoreB.text = string.Format(CodeChineseHelper.instance.GetCfg("545").Text, enemyGroupInfo.Score.ToString());
        }
    }

    /// <summary>
    /// Phase to buttons: Prepare shows team and random with GrayBtn true, TeamEvents shows them
    /// with false, Rest shows only fight with true, PersonalEvents shows fight with false, and any
    /// other phase hides all three. The click handlers check the phase again, so a click in the
    /// wrong phase only shows a tip.
    /// </summary>
    void SetBtnStatus()
    {
        var baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();

        switch (baseInfo.EventStatus)
        {
            case GCompEventsStatus.Prepare:
                BtnCreateTeam.gameObject.SetActive(true);
                BtnRandom.gameObject.SetActive(true);
                btnFight.gameObject.SetActive(false);
                GameUtil.GrayBtn(BtnRandom, true);
                GameUtil.GrayBtn(BtnCreateTeam, true);
                break;
            case GCompEventsStatus.TeamEvents:
                BtnCreateTeam.gameObject.SetActive(true);
                BtnRandom.gameObject.SetActive(true);
                btnFight.gameObject.SetActive(false);
                GameUtil.GrayBtn(BtnRandom, false);
                GameUtil.GrayBtn(BtnCreateTeam, false);
                break;
            case GCompEventsStatus.Rest:
                BtnCreateTeam.gameObject.SetActive(false);
                BtnRandom.gameObject.SetActive(false);
                btnFight.gameObject.SetActive(true);
                GameUtil.GrayBtn(btnFight, true);
                break;
            case GCompEventsStatus.PersonalEvents:
                BtnCreateTeam.gameObject.SetActive(false);
                BtnRandom.gameObject.SetActive(false);
                btnFight.gameObject.SetActive(true);
                GameUtil.GrayBtn(btnFight, false);
                break;
            default:
                BtnCreateTeam.gameObject.SetActive(false);
                BtnRandom.gameObject.SetActive(false);
                btnFight.gameObject.SetActive(false);
                break;
        }
    }
    #endregion

    #region Click
    void OnClickBtnClose(GameObject sender)
    {
        GroupPrepareLogic.Instance.SendLeavePrepareArea();
    }

    void OnClickBtnCreateTeam(GameObject sender)
    {
        var baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();

        // The phase is read again at click time because base info can change between refreshes.
        if (baseInfo.EventStatus != GCompEventsStatus.TeamEvents)
        {
            UIMsgTips.Show(GCompUtil.cannotCreateTeam);
        }
        else
        {
            GCompTeamCreationLogic.Instance.ShowView();
        }
    }

    void OnClickBtnRandom(GameObject sender)
    {
        var baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();

        if (baseInfo.EventStatus != GCompEventsStatus.TeamEvents)
        {
            UIMsgTips.Show(GCompUtil.cannotRandomMatch);
        }
        else
        {
            GCompEmbattleHelper.EmbattleForRandomMatch();
        }
    }

    void OnClickBtnFight(GameObject sender)
    {
        var baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();

        if (baseInfo.EventStatus != GCompEventsStatus.PersonalEvents)
        {
            UIMsgTips.Show(GCompUtil.cannotSingleMatch);
        }
        else
        {
            GCompEmbattleHelper.EmbattleForPersonalMatch();
        }
    }

    void OnClickBtnLeftPanel(GameObject sender)
    {
        if (showingLeftPanel)
        {
            ShowLeftPanel(false);
        }
        else
        {
            ShowLeftPanel(true);
        }
    }

    /// <summary>
    /// Plays the panel's TweenPosition forward to open it or in reverse to close it.
    /// </summary>
    void ShowLeftPanel(bool status)
    {
        var leftTweenPos = leftPanel.GetComponent<TweenPosition>();

        if (status)
        {
            leftTweenPos.PlayForward();
            showingLeftPanel = true;
        }
        else
        {
            leftTweenPos.PlayReverse();
            showingLeftPanel = false;
        }

        // Keeps the scene controller's flag equal to this view's after every toggle.
        sceneGroupPrepare.showingLeftPanel = showingLeftPanel;
    }

    void OnClickBtnRule(GameObject sender)
    {
        GCompRuleLogic.Instance.ShowView(GCompRuleViewType.MainRule);
    }

    /// <summary>
    /// Does nothing when there is no current match.
    /// </summary>
    void OnClickBtnRank(GameObject sender)
    {
        var match = GCompMatchHolder.Instance.GetMyMatch();

        if (match == null)
        {
            return;
        }
        else
        {
            GCompPersonalRankLogic.Instance.ShowView(match);
        }
    }
    #endregion

    #region Model
    /// <summary>
    /// Adds a plate for each model already in the scene; AddModelItem skips ids that have one.
    /// </summary>
    void InitModelItem()
    {
        foreach (var item in sceneGroupPrepare.dicModels)
        {
            AddModelItem(item.Key);
        }
    }

    /// <summary>
    /// Ids stay unique in listModelItem, so repeated add events for one player are harmless.
    /// </summary>
    void AddModelItem(string id)
    {
        var item = listModelItem.Find((a) => a.IDFocus.Equals(id));

        if (item != null)
        {
            return;
        }

        // A new plate is parented under NameContainer with local position, scale and rotation
        // reset so it sits at the container's origin.
        var itemGO = AssetManager.Instance.LoadRes(path_GroupPrepareRoleModel, typeof(GameObject), false) as GameObject;
        itemGO.SetActive(true);
        itemGO.transform.SetParent(NameContainer);
        itemGO.transform.localPosition = Vector3.zero;
        itemGO.transform.localScale = Vector3.one;
        itemGO.transform.transform.localRotation = Quaternion.identity;

        // The id must be a key of dicModels, since it is read here without a check; the plate then
        // follows that model's child named upper.
        var value = sceneGroupPrepare.dicModels[id];

        item = itemGO.AddComponent<GroupPrepareModelItem>();
        item.SetUI(id, value.transform.Find("upper").gameObject);

        listModelItem.Add(item);
    }

    /// <summary>
    /// Unknown ids are ignored; a found plate leaves the list before its GameObject is destroyed.
    /// </summary>
    void DeleteModelItem(string id)
    {
        var item = listModelItem.Find((a) => a.IDFocus.Equals(id));

        if (item != null)
        {
            listModelItem.Remove(item);
            GameObject.Destroy(item.gameObject);
        }
    }

    private void TeamInviteAction()
    {
        GCompTeamInviteMgr.Instance.HandleOneInvitation();
    }
    #endregion

    #region PopSay
    /// <summary>
    /// Bubbles appear only for ids that have a scene model.
    /// </summary>
    void AddPopSayItem(string id, ChatMessageData msgData)
    {
        if (!sceneGroupPrepare.dicModels.ContainsKey(id))
        {
            return;
        }

        var selectItemGO = sceneGroupPrepare.dicModels[id];

        GroupPreparePopSayItem item = null;
        for (int i = 0; i < listPopSayItem.Count; i++)
        {
            if (listPopSayItem[i].IDFocus.Equals(id))
            {
                item = listPopSayItem[i];
                break;
            }
        }

        // Reuse order: the bubble already following this id, else the first hidden bubble, else a
        // newly loaded prefab added to the pool.
        if (item == null)
        {
            for (int i = 0; i < listPopSayItem.Count; i++)
            {
                if (!listPopSayItem[i].gameObject.activeSelf)
                {
                    item = listPopSayItem[i];
                    break;
                }
            }
        }

        // Like the plates, a new bubble is parented with its local transform reset; Show then
        // attaches it to the model's upper child.
        if (item == null)
        {
            var itemGO = AssetManager.Instance.LoadRes(path_Part_PopSayUIItem, typeof(GameObject), false) as GameObject;
            itemGO.SetActive(true);
            itemGO.transform.SetParent(PopSayContainer);
            itemGO.transform.localPosition = Vector3.zero;
            itemGO.transform.localScale = Vector3.one;
            itemGO.transform.transform.localRotation = Quaternion.identity;
            item = itemGO.AddComponent<GroupPreparePopSayItem>();
            listPopSayItem.Add(item);
        }

        item.Show(msgData, selectItemGO.transform.Find("upper").gameObject, id);
    }
    #endregion

    public void ShowOrHideRoot(bool show)
    {
        sceneGroupPrepare.ShowOrHideRoot(show);
    }

    #region 监听事件 - 增加和移除玩家模型
    /// <summary>
    /// 当服务器通知增加和移除玩家模型时 比较新老玩家数据
    /// </summary>
    void CompareModelItems()
    {
        // Removals are ids that have a plate but no player data; additions are player data ids
        // without a plate. Both are gathered before any change because AddModelItem and
        // DeleteModelItem modify listModelItem, which the first loop walks by index. Example:
        // plates for a and b with player data for b and c adds c and then removes a.
        List<string> add = new List<string>();
        List<string> delete = new List<string>();

        for (int i = 0; i < listModelItem.Count; i++)
        {
            var item = listModelItem[i];

            if (!GroupPrepaerDataMgr.Instance.playerData.ContainsKey(item.IDFocus))
            {
                delete.Add(item.IDFocus);
            }
        }

        foreach (var kp in GroupPrepaerDataMgr.Instance.playerData)
        {
            var itemGO = listModelItem.Find((a) => a.IDFocus.Equals(kp.Key));

            if (itemGO == null)
            {
                add.Add(kp.Key);
            }
        }

        for (int i = 0; i < add.Count; i++)
        {
            AddModelItem(add[i]);
        }

        for (int i = 0; i < delete.Count; i++)
        {
            DeleteModelItem(delete[i]);
        }
    }

    /// <summary>
    /// The payload must be a List&lt;string&gt; of player ids, or the cast throws;
    /// DeleteModelItemListener expects the same.
    /// </summary>
    void AddModelItemListener(string type, object obj)
    {
        List<string> playerId = (List<string>)obj;

        for (int i = 0; i < playerId.Count; i++)
        {
            AddModelItem(playerId[i]);
        }
    }

    void DeleteModelItemListener(string type, object obj)
    {
        List<string> playerId = (List<string>)obj;

        for (int i = 0; i < playerId.Count; i++)
        {
            DeleteModelItem(playerId[i]);
        }
    }
    #endregion

    #region 监听事件 - 增加冒泡信息

    /// <summary>
    /// The payload must be a boxed KeyValuePair of player id and chat message; any other type makes
    /// the unboxing cast throw.
    /// </summary>
    void AddPopSayContent(string type, object obj)
    {
        var kp = (KeyValuePair<string,ChatMessageData>)obj;
        AddPopSayItem(kp.Key, kp.Value);
    }
    #endregion

}
