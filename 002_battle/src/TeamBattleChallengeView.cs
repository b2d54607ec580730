/*
 * Displays the challenge screen: three member slots, the boss name, the level limit, and buttons
 * for close, leave, challenge and lineup adjustment. Element lookups happen in OnBindViewElements,
 * so the Set...Event methods that attach click handlers need it to have run first. The logic class
 * supplies every handler. UpdateView is the redraw callback registered with the view data, and it
 * reads the team members from TBTeamItemHolder.
 */
using GameFramework;
using UnityEngine;
using System.Collections.Generic;
using System;
using Table;

public class TeamBattleChallengeView : UIBaseView
{
    /// <summary>
    /// Fixed at three slots, matching the three items bound in OnBindViewElements.
    /// </summary>
    TeamBattlePartChallengeItem[] challengerItems = new TeamBattlePartChallengeItem[3];
    Action<TeamBattleChallengeView> onShowViewEvent;

    GameObject m_CloseBtn;
    UILabel m_BossName;
    UILabel m_LimitLevel;
    GameObject m_LeaveBtn;
    GameObject m_ChallengeBtn;
    GameObject m_BtnEffect;
    GameObject m_AdjustBtn;

    /// <summary>
    /// Calls viewEvent from the show callback and again with the returned view, so handlers must
    /// cope with a null view or a repeated call.
    /// </summary>
    public static void show(Action<TeamBattleChallengeView> viewEvent)
    {
        TeamBattleChallengeView view = UIManager.Instance.ShowView<TeamBattleChallengeView>(ViewID.UI_TeamBattleTeamView, (baseView) =>
        {
            viewEvent(baseView as TeamBattleChallengeView);
        });

        viewEvent(view);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
        ShowMode = UIViewShowMode.NoNeedBackgroundView;
    }

    /// <summary>
    /// Returning null means no 3D background is created for this view.
    /// </summary>
    protected override GameObject Init3DBackGround()
    {
        return null;
    }

    public void SetShowViewEvent(Action<TeamBattleChallengeView> action)
    {
        this.onShowViewEvent = action;
    }

    public void SetViewHideEvent(Action<TeamBattleChallengeView> action)
    {
        // The close button runs the hide handler, which the logic uses to close the view.
        UIEventListener.Get(m_CloseBtn).onClick = (a) => { action(this); };
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        GameObject offset = transform.FindCom("offset");
        m_BossName = offset.FindThenScript<UILabel>("Tagret/TagretName");
        m_LimitLevel = offset.FindThenScript<UILabel>("Tagret/Level");
        m_CloseBtn = offset.FindCom("BtnList/BtnClose");
        m_LeaveBtn = offset.FindCom("BtnList/BtnLevel");
        m_ChallengeBtn = offset.FindCom("BtnList/BtnDekaron");
        m_BtnEffect = m_ChallengeBtn.FindCom("fx_ui_anniu_huang");
        m_AdjustBtn = offset.FindCom("BtnList/BtnArray");
        GameObject[] obs = new GameObject[3];
        obs[0] = offset.FindCom("Table/Item0");
        obs[1] = offset.FindCom("Table/Item1");
        obs[2] = offset.FindCom("Table/Item2");
        for (int i = 0; i < challengerItems.Length; i++)
        {
            // Each slot object gets a new TeamBattlePartChallengeItem component at bind time.
            challengerItems[i] = obs[i].AddComponent<TeamBattlePartChallengeItem>();
        }
    }

    public void SetAdjustEvent(Action action)
    {
        UIEventListener.Get(m_AdjustBtn).onClick = (a) => { action(); };
    }

    public void SetClickLeaveEvent(Action<TeamBattleChallengeView> action)
    {
        UIEventListener.Get(m_LeaveBtn).onClick = (a) => { action(this); };
    }

    //点击挑战后判断是否在组队，，，点击挑战发送Request_InBattle消息(同时发送4v4对战的数据给服务器)
    public void SetChallengeEvent(Action action)
    {
        UIEventListener.Get(m_ChallengeBtn).onClick = (a) => { action(); };
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // The show handler runs after the base class has shown the view, and only if the logic has
        // set one.
        if (onShowViewEvent != null)
        {
            onShowViewEvent(this);
        }
    }

    public void UpdateView(TeamBattleChallengeViewData data)
    {
        List<StaticMemberTeamInfo> curTeamStaticInfos = TBTeamItemHolder.Instance.get().TeamMembers;
        GameDebug.Log(CodeChineseHelper.instance.GetCfg("970").Text + curTeamStaticInfos.Count);
        // Members fill the slots in order and leftover slots get null. With two members, slots 0
        // and 1 show them, slot 2 is shown empty, and the button effect stays off.
        for (int i = 0; i < challengerItems.Length && i < curTeamStaticInfos.Count; i++)
        {
            challengerItems[i].ShowItem(curTeamStaticInfos[i], data.HardID, data.WaveCount, data.CurTeamID);
        }

        for (int i = curTeamStaticInfos.Count; i < challengerItems.Length; i++)
        {
            challengerItems[i].ShowItem(null, data.HardID, data.WaveCount, data.CurTeamID);
        }

        // A full team of exactly three clears any pending team tip messages.
        if (curTeamStaticInfos.Count == 3)
        {
            TeamBattleTipMessages.Instance.ClearData();
        }
        m_BtnEffect.SetActive(curTeamStaticInfos.Count >= 3);

        UpdateOtherView(data);
    }

    private void UpdateOtherView(TeamBattleChallengeViewData data)
    {
        
        TeamBattleTeamCfg cfg = TeamBattleTeamCfgHelper.instance.GetCfg(data.HardID);
        // This throws if no role exists for the MonsterID below.
        m_LimitLevel.text = CodeChineseHelper.instance.GetCfg("971").Text + (null != cfg ? cfg.LimitLevel.ToString() : string.Empty);
        // The boss name comes from the role table by model id, using MonsterID as that id.
        string str = RoleCfgHelper.instance.GetByModelId(data.MonsterID).name;
        m_BossName.text = str;
    }

}
