/*
 * Keeps the client's copies of server-synced team-battle data and reacts to their changes:
 * TBTeamItemHolder holds the current team and UserTeamBattleDataHolder holds the player's own
 * team-battle record, each wrapping a SynDataSingleHolder and reached through SingletonPool. When
 * a team sync changes the member count, the team holder refreshes the challenge view and restarts
 * a timer that asks the server for robots while the team has fewer than three members. When the
 * count reaches three, it queues a full-team tip, using EnimyMap in the player's record to find
 * the opponent name. TeamBattleBattleViewData holds per-battle state for both sides and marks the
 * currently fighting group dead once every tracked id in it is reported dead.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using Table;

/// <summary>
///与服务器同步的组队队伍数据类
/// </summary>
public class TBTeamItemHolder : ITimerBehaviour
{
    /// <summary>
    /// Timer registered by InitEvent. Its stop flag is the single switch that StartTimeStick and
    /// TimerUpdate flip to begin or end robot requests.
    /// </summary>
    TimerInfo m_TimeInfo;
    SynDataSingleHolder<TBTeamItem> dataSingleHolder = new SynDataSingleHolder<TBTeamItem>();
    static Action ggf;
    public static TBTeamItemHolder Instance
    {
        get { return SingletonPool.Get<TBTeamItemHolder>(); }
    }
    public void InitEvent()
    {
        // Creates the timer with this object as its target and leaves it stopped, so no robot
        // request is sent until StartTimeStick turns it on.
        m_TimeInfo = new TimerInfo(this, 20);
        m_TimeInfo.stop = true;
        TimerManager.Instance.AddTimerEvent(m_TimeInfo);
    }
    public int GetVersion()
    {
        return dataSingleHolder.getVersion();
    }
    /// <summary>
    ///获取组队队伍数据类
    /// </summary>
    /// <returns></returns>
    public TBTeamItem get()
    {
        return dataSingleHolder.get();
    }
    /// <summary>
    ///将组队队伍数据类 属性，字段 从服务器返回的数据更新到客户端
    /// </summary>
    /// <returns></returns>
    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        // Records the member count and names before the sync so they can be compared with the
        // state after it.
        int before = 0;
        TBTeamItem oldTeamItem = dataSingleHolder.get();
        List<string> beforeMemberList = new List<string>();
        if (oldTeamItem != null && oldTeamItem.TeamMembers != null)
        {
            before = oldTeamItem.TeamMembers.Count;
            for (int i = 0; i < oldTeamItem.TeamMembers.Count; i++)
            {
                beforeMemberList.Add(oldTeamItem.TeamMembers[i].UserStaticTeam.PlayerName);
            }
        }
        bool isChange = dataSingleHolder.Syn(msgDataSyn);
        int newCount = 0;
        TBTeamItem newTeamItem = dataSingleHolder.get();
        List<string> newMemberList = new List<string>();
        if (newTeamItem != null && newTeamItem.TeamMembers != null)
        {
            newCount = newTeamItem.TeamMembers.Count;
            for (int i = 0; i < newTeamItem.TeamMembers.Count; i++)
            {
                newMemberList.Add(newTeamItem.TeamMembers[i].UserStaticTeam.PlayerName);
            }
        }
        // Reacts only when the member count changed. A swap of one member for another keeps the
        // count and triggers no refresh, timer restart or tip.
        if (before != newCount)
        {
            // If the team grew and now has more than one member, the view gets the first name that
            // was not present before. Otherwise the view gets null: when the team shrank, or when
            // it now has exactly one member. Example: [A,B] to [A,B,C] passes C, while [] to [A]
            // passes null. Names are compared as strings, so a newcomer sharing an existing name
            // is not found.
            if (newMemberList.Count != 1 && newMemberList.Count > beforeMemberList.Count)
            {
                for (int i = 0; i < newMemberList.Count; i++)
                {
                    if (!beforeMemberList.Contains(newMemberList[i]))
                    {
                        TeamBattleChallengeLogic.Instance().MemberChangeFreshViewData(newMemberList[i]);
                        break;
                    }
                }
            }
            else
            {
                TeamBattleChallengeLogic.Instance().MemberChangeFreshViewData(null);
            }
            // Restarting the timer here makes the robot wait begin again from each membership
            // change.
            StartTimeStick();
            AddToTipsList(newCount);
        }

        return isChange;
    }
    void AddToTipsList(int laterCount)
    {
        // Only a count of exactly three queues the full-team tip. Three is also the size that
        // StartTimeStick and TimerUpdate treat as full.
        if (laterCount == 3)
        {
            TBTipsInfo info = new TBTipsInfo();
            // A count of three can only come from a team that is not null, so teamItem is used
            // without a check.
            TBTeamItem teamItem = this.get();
            info.m_HardID = teamItem.HardID;
            info.m_TeamID = teamItem.TeamID;
            UserTeamBattleData data = UserTeamBattleDataHolder.Instance.get();
            if (data == null || data.EnimyMap == null)
            {
                GameDebug.LogError("组队人数满了，但是UserTeamBattleDataHolder为空。。");
                return;
            }
            if (data.EnimyMap.ContainsKey(teamItem.HardID) == false)
            {
                GameDebug.LogError("UserTeamBattleDataHolder同步的EnimyMap中，没有该难度的信息 :" + teamItem.HardID);
                return;
            }
            // EnimyMap maps the team's hard id to a monster id. That id selects the combination
            // config whose Name becomes the tip's monster name.
            TBMonsterCombinationCfg monster = ICfgHelper<TBMonsterCombinationCfgHelper, TBMonsterCombinationCfg>.instance.GetCfgByMonsterID(data.EnimyMap[teamItem.HardID]);
            if (monster == null)
            {
                GameDebug.LogError("TBMonsterCombinationCfgHelper中没有改ID的数据：" + data.EnimyMap[teamItem.HardID]);
                return;
            }
            info.m_MonsterName = monster.Name;

            // The message is queued first, then the queue is asked to show whatever is pending.
            TeamBattleTipMessages.Instance.AddFullMemberMessage(info);
            TeamBattleTipMessages.Instance.CheckAndShowMessage();
        }
    }

    /// <summary>
    /// Stops the timer when there is no team or the team id is empty. Otherwise it runs the timer
    /// while the member list exists and holds fewer than three members, and stops it when the list
    /// is null or full.
    /// </summary>
    void StartTimeStick()
    {
        TBTeamItem teamItem = this.get();
        if (teamItem == null)
        {
            m_TimeInfo.stop = true;
            return;
        }
        String teamId = teamItem.TeamID;
        if (String.IsNullOrEmpty(teamId))
        {
            m_TimeInfo.stop = true;
            return;
        }
        // Reads the team again only because InitEvent may run next. latestTeamItem is the same object
        // as teamItem.
        TBTeamItem latestTeamItem = this.get();
        // Creates and registers the timer if InitEvent has not run yet.
        if (m_TimeInfo == null)
        {
            InitEvent();
        }
        if (latestTeamItem.TeamMembers != null && latestTeamItem.TeamMembers.Count < 3)
        {
            // Resetting passTime makes the wait count from zero again instead of continuing from
            // an earlier run.
            m_TimeInfo.passTime = 0;
            m_TimeInfo.stop = false;
        }
        else
        {
            m_TimeInfo.stop = true;
        }
    }

    /// <summary>
    /// Called by the timer while it runs. It checks the player's own team id in
    /// UserTeamBattleDataHolder rather than the team item, and stops when the player has none. On
    /// each tick with fewer than three members it sends one more robot request, so requests repeat
    /// until a sync shows three members.
    /// </summary>
    public void TimerUpdate()
    {
        UserTeamBattleData userTeamData = UserTeamBattleDataHolder.Instance.get();
        if (userTeamData == null || string.IsNullOrEmpty(userTeamData.TeamID))
        {
            m_TimeInfo.stop = true;
            return;
        }
        TBTeamItem teamItem = this.get();
        if (teamItem.TeamMembers.Count < 3)
        {
            AddTeamRobot();
        }
        else
        {
            m_TimeInfo.stop = true;
        }
    }

    /// <summary>
    /// Searches Members, the TeamMember list, not TeamMembers. It returns true only when an entry
    /// with this user id is flagged as a robot; an id that is absent gives false.
    /// </summary>
    public bool CheckRobot(string userId)
    {
        List<TeamMember> robotList = this.get().Members;
        foreach (TeamMember m in robotList)
        {
            if (userId == m.UserID && m.IsRobot == true)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Only sends the request. The robot shows up in the team data when a later sync arrives, and
    /// the callback just refreshes the view with null.
    /// </summary>
    void AddTeamRobot()
    {
        //请求机器人
        NetMsg_TeamBatlle.SendAddRobot(
           () =>
           {
               GameDebug.Log("请求加入机器人");
               TeamBattleChallengeLogic.Instance().MemberChangeFreshViewData(null);
           }
           );
    }

    /// <summary>
    /// 指引添加机器人
    /// </summary>
    public void GuildAddRobot()
    {
        GameDebug.Log("进入指引添加机器人........");
        if (this.get() != null)
        {
            List<StaticMemberTeamInfo> curRobot = this.get().TeamMembers;
            if (curRobot != null)
            {
                GameDebug.Log("进入指引添加机器人,当前人数为 ：" + curRobot.Count);
                // Sends one request for each empty place up to three. Example: with 1 member, i
                // runs 2 and 3, so two requests are sent; with 3 or more members none are sent.
                for (int i = curRobot.Count + 1; i <= 3; i++)
                {
                    AddTeamRobot();
                    GameDebug.Log("指引添加一个机器人。。。。。");
                }
            }
            else
            {
                GameDebug.Log("指引添加机器人,,组队队伍成员数据为空。。。");
            }
        }
        else
        {
            GameDebug.Log("指引添加机器人,,组队队伍数据为空。。。。");
        }
    }
}
/// <summary>
///组队战斗过关信息结构，包含该难度的过关信息
/// </summary>
public class TeamHardInfo
{
    //难度节点
    string hardID;
    public string HardID
    {
        get { return hardID; }
    }
    //完成次数
    int finishTimes;
    public int FinishTimes
    {
        get { return finishTimes; }
    }
    //购买次数
    int buyTimes;
    public int BuyTimes
    {
        get { return buyTimes; }
    }
}
/// <summary>
///组队队伍中成员信息
/// </summary>
public class TeamMember
{
    //玩家ID
    private string userID;
    public bool IsRobot
    {
        get { return isRobot; }
    }
    /// <summary>
    /// 是否是机器人
    /// </summary>
    private bool isRobot;
    //状态
    private TBMemberState state;
    //上一次打过的难度
    private int lastFinishBattle;
    public int LastFinishBattle
    {
        get { return lastFinishBattle; }
    }
    public string UserID
    {
        get { return userID; }
    }
    public TBMemberState State
    {
        get { return state; }
    }
}
/// <summary>
///用户在组队战斗中的个人数据
///每个玩家唯一ID对应着该玩家在各组队战斗中的个人数据
///每个玩家ID对应战斗过的难度和战斗结果
/// </summary>
public class UserTeamBattleData : SynItem
{
    //本条信息对应的唯一ID
    string id;
    //玩家组队队伍
    string teamID;
    /// <summary>
    /// Id1 and Id both return the same id field.
    /// </summary>
    public string Id1
    {
        get { return id; }
    }
    /// <summary>
    /// 队长位置信息
    /// </summary>
    String memPos;
    public String MemPos
    {
        get
        {
            return memPos;
        }
    }

    /// <summary>
    /// 个人组队战斗积分
    /// </summary>
    int score;
    public int Score
    {
        get { return score; }
    }

    /// <summary>
    /// 完成循环进度
    /// </summary>
    List<int> finishedLoops;
    /// <summary>
    /// 战斗对手怪物
    /// </summary>
    Dictionary<string, String> enimyMap = new Dictionary<string, String>();
    /// <summary>
    /// Keyed by hard id. Each value is the monster id that AddToTipsList looks up for the full-team
    /// tip.
    /// </summary>
    public Dictionary<string, String> EnimyMap
    {
        get { return enimyMap; }
    }

    Dictionary<string, TeamHardInfo> finishedHardMap = new Dictionary<string, TeamHardInfo>();
    /// <summary>
    /// Keyed by hard id. GetLeftChallengeTime reads the finish and buy counts from it.
    /// </summary>
    public Dictionary<string, TeamHardInfo> FinishedHardMap
    {
        get { return finishedHardMap; }
    }

    /// <summary>
    /// 组队战斗金币
    /// </summary>
    int tbGold;
    public int TbGold
    {
        get { return tbGold; }
    }

    /// <summary>
    /// An empty value means the player is not in a team. Syn and TBTeamItemHolder.TimerUpdate both
    /// test for that.
    /// </summary>
    public string TeamID
    {
        get
        {
            return teamID;
        }
    }

    public List<int> FinishedLoops
    {
        get { return finishedLoops; }
    }

    public string Id
    {
        get
        {
            return id;
        }
    }
}
/// <summary>
///用户组队战斗数据 管理类
/// </summary>
public class UserTeamBattleDataHolder
{
    SynDataSingleHolder<UserTeamBattleData> dataSingleHolder = new SynDataSingleHolder<UserTeamBattleData>();
    public static UserTeamBattleDataHolder Instance
    {
        get { return SingletonPool.Get<UserTeamBattleDataHolder>(); }
    }
    public int GetVersion()
    {
        return dataSingleHolder.getVersion();
    }
    public UserTeamBattleData get()
    {
        return dataSingleHolder.get();
    }
    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool isChange = dataSingleHolder.Syn(msgDataSyn);
        // After each sync, if the player no longer has a team and the team view is on screen, the
        // view is closed. A tip is then shown with the text stored under config key "967".
        if (String.IsNullOrEmpty(dataSingleHolder.get().TeamID))
        {
            View view = UIManager.Instance.GetView(ViewID.UI_TeamBattleTeamView);
            if (view && view.IsOnShowing)
            {
                UIManager.Instance.CloseView(view, null);
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("967").Text);
            }
        }
        return isChange;
    }
    /// <summary>
    /// 获取玩家在难度战斗中的可挑战次数。
    /// </summary>
    /// <param name="hardID"></param>
    public int GetLeftChallengeTime(string hardID)
    {
        // Returns 0 when no data has been synced yet, and also when the hard id has no entry in
        // the map.
        if (dataSingleHolder.get() == null)
        {
            return 0;
        }
        Dictionary<string, TeamHardInfo> hardMap = dataSingleHolder.get().FinishedHardMap;
        int totalCount = 0;
        int _leftCount = 0;
        int needDiomod = 0;
        TeamHardInfo hardInfo = null;
        hardMap.TryGetValue(hardID, out hardInfo);
        if (hardInfo != null)
        {
            // The cost config gives the total allowed challenges for this hard id after the given
            // number of purchases. The diamond cost it also returns is not used here.
            totalCount = ICfgHelper<TeamBattleCostCfgHelper, TeamBattleCostCfg>.instance.GetTotalChallengeTimes(hardInfo.HardID, hardInfo.BuyTimes, out needDiomod);
            // Example: a total of 5 with 2 finishes leaves 3. The result is not clamped at zero.
            _leftCount = totalCount - hardInfo.FinishTimes;
        }
        return _leftCount;
    }
}
/// <summary>
/// Singleton view state for one battle: both armies, the ids reported dead on each side, and a tie
/// count. Clear resets it between battles.
/// </summary>
public class TeamBattleBattleViewData
{
    /// <summary>
    /// 本次战斗我方。
    ///  bool 表示该武将是否已经死亡。
    /// </summary>
    Dictionary<ArmyInfo, bool> ownerArmy = new Dictionary<ArmyInfo, bool>();
    /// <summary>
    /// 本次战斗怪物信息
    /// </summary>
    List<MonsterInfo> opponentArmy = new List<MonsterInfo>();
    /// <summary>
    /// 本次战斗我方死亡的玩家
    /// </summary>
    List<string> ownerDead = new List<string>();
    /// <summary>
    /// 本次战斗敌方死亡的玩家
    /// </summary>
    List<string> opponentDead = new List<string>();
    /// <summary>
    /// Incremented by SetTiedEvent and reset to zero by Clear.
    /// </summary>
    int tiedCount = 0;

    public TeamBattleBattleViewData()
    {

    }

    public static TeamBattleBattleViewData Instance()
    {
        return SingletonPool.Get<TeamBattleBattleViewData>();
    }
    public List<MonsterInfo> OpponentArmy
    {
        get
        {
            return opponentArmy;
        }
    }
    public Dictionary<ArmyInfo, bool> OwnerArmy
    {
        get
        {
            return ownerArmy;
        }
    }



    /// <summary>
    /// Keeps the caller's collections by reference rather than copying them, so a later Clear also
    /// empties the caller's dictionary and list.
    /// </summary>
    public void SetViewData(Dictionary<ArmyInfo, bool> selfArmy, List<MonsterInfo> enermyArmy)
    {
        ownerArmy = selfArmy;
        opponentArmy = enermyArmy;
    }
    /// <summary>
    /// Each death is recorded first, and then the current enemy group is checked again.
    /// </summary>
    public void AddDeadEnermy(string userId)
    {
        opponentDead.Add(userId);
        CheckAndSetDeadEnermyArmy();
    }
    public void AddDeadSelf(string userId)
    {
        ownerDead.Add(userId);
        CheckAndSetDeadSelfArmy();
    }
    void CheckAndSetDeadSelfArmy()
    {
        // Changes go into a copy because assigning to ownerArmy while enumerating it would throw.
        // The copy replaces the field at the end.
        Dictionary<ArmyInfo, bool> state = new Dictionary<ArmyInfo, bool>(ownerArmy);
        // The team index is 1-based, so 2 selects the second entry in the dictionary's enumeration
        // order. Only that entry is checked.
        int index = battle.BattleRoleControl.Instance.GetOurTeamIndex() - 1;
        int i = -1;
        foreach (KeyValuePair<ArmyInfo, bool> kv in ownerArmy)
        {
            i++;
            if (index != i)
            {
                continue;
            }
            bool isDead = true;
            // A player with a non-empty id that is not in the dead list keeps the entry as it is.
            // An empty id counts as dead.
            if (!string.IsNullOrEmpty(kv.Key.Player.RoleBaseInfo.Id) && !ownerDead.Contains(kv.Key.Player.RoleBaseInfo.Id))
            {
                continue;
            }
            // The entry is dead unless some hero with a non-empty id is still missing from the
            // dead list. An entry with no heroes is dead once its player is.
            if (kv.Key.HeroList != null && kv.Key.HeroList.Count > 0)
            {
                for (int j = 0; j < kv.Key.HeroList.Count; j++)
                {
                    if (!string.IsNullOrEmpty(kv.Key.HeroList[j].RoleBaseInfo.Id) && !ownerDead.Contains(kv.Key.HeroList[j].RoleBaseInfo.Id))
                    {
                        isDead = false;
                        break;
                    }
                }
            }
            else
            {
                isDead = true;
            }

            state[kv.Key] = isDead;
        }
        ownerArmy = state;
    }
    void CheckAndSetDeadEnermyArmy()
    {
        // Same 1-based selection as on our side, here over opponentArmy, using the monster team
        // index.
        int index = battle.BattleMonsterControl.Instance.GetMonsterTeamIndex() - 1;
        int i = -1;
        foreach (MonsterInfo ba in opponentArmy)
        {
            i++;
            if (index != i)
            {
                continue;
            }
            // The group is dead only when each of the six enemy ids is either empty or reported
            // dead. A group whose six ids are all empty is marked dead on the first check.
            if (!string.IsNullOrEmpty(ba.battleInfo.Enemy_1) && !opponentDead.Contains(ba.battleInfo.Enemy_1))
            {
                continue;
            }
            if (!string.IsNullOrEmpty(ba.battleInfo.Enemy_2) && !opponentDead.Contains(ba.battleInfo.Enemy_2))
            {
                continue;
            }
            if (!string.IsNullOrEmpty(ba.battleInfo.Enemy_3) && !opponentDead.Contains(ba.battleInfo.Enemy_3))
            {
                continue;
            }
            if (!string.IsNullOrEmpty(ba.battleInfo.Enemy_4) && !opponentDead.Contains(ba.battleInfo.Enemy_4))
            {
                continue;
            }
            if (!string.IsNullOrEmpty(ba.battleInfo.Enemy_5) && !opponentDead.Contains(ba.battleInfo.Enemy_5))
            {
                continue;
            }
            if (!string.IsNullOrEmpty(ba.battleInfo.Enemy_6) && !opponentDead.Contains(ba.battleInfo.Enemy_6))
            {
                continue;
            }
            // Only a field on the MonsterInfo object changes, not the list itself, so no copy is
            // needed while enumerating.
            ba.dead = true;
        }
    }
    public void SetTiedEvent()
    {
        tiedCount++;
    }
    public void Clear()
    {
        tiedCount = 0;
        ownerArmy.Clear();
        opponentArmy.Clear();
        ownerDead.Clear();
        opponentDead.Clear();

    }
    /// <summary>
    /// Returns the same instance, so every caller shares one live state object.
    /// </summary>
    public TeamBattleBattleViewData GetCurData()
    {
        return this;
    }
}

public class MonsterInfo
{
    public string monsterName = null;
    public Battle battleInfo;
    public string modelId;
    public string imageName;
    public int monsterLevel;
    public string qualityId;
    public int starLevel;
    /// <summary>
    /// Set by CheckAndSetDeadEnermyArmy once the whole group is reported dead. Clear removes the
    /// object from the list but does not reset this flag.
    /// </summary>
    public bool dead = false;
    public MonsterInfo(string monstername, Battle monster, string imagename, int lv, string quality, int star)
    {
        monsterLevel = lv;
        monsterName = monstername;
        battleInfo = monster;
        imageName = imagename;
    }
}
