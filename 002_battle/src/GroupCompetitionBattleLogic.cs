/*
 * Builds the data for the group competition battle view from the current match and the player's
 * member record, then opens that view with it. InitViewData pairs the two teams' members by index
 * and takes the two player names from the pair that holds the main role. Every other pair becomes
 * a top head entry, and these are packed with the player's score and the group info into one
 * object array.
 */
using GameFramework;
using battle;

public class GroupCompetitionBattleLogic
{
    public GroupCompetitionBattleLogic()
    {
    }

    public static GroupCompetitionBattleLogic Instance
    {
        get { return BattleSingletonPool.Get<GroupCompetitionBattleLogic>(); }
    }

    /// <summary>
    /// 显示View
    /// </summary>
    public IBattleView ShowView()
    {
        //初始化数据
        var data = InitViewData();

        //显示比赛View
        return GroupCompetitionBattleView.ShowView(data);
    }

    /// <summary>
    /// Returns null when there is no match data; otherwise it returns the five-element array built
    /// at the end.
    /// </summary>
    private ViewData InitViewData()
    {
        GCompMatchBattleSynData matchBattleData = GCompMatchBattleSynDataHolder.Instance.GetMatchBattleData();

        if (matchBattleData == null)
        {
            return null;
        }

        string userId = NSGameData.GameData.MainRole.UUID;

        //我方队伍
        System.Collections.Generic.List<GCompTeamInfo> my = null;
        GCompTeamSyn myTeam = matchBattleData.GetMyTeam();
        if (myTeam != null)
        {
            my = myTeam.Members;
        }

        //敌方队伍
        System.Collections.Generic.List<GCompTeamInfo> enemy = null;
        GCompTeamSyn enemyTeam = matchBattleData.GetEnemyTeam();
        if (enemyTeam != null)
        {
            enemy = enemyTeam.Members;
        }

        //两侧英雄库
        System.Collections.Generic.List<GroupCompetitionTopHeadInfo> topHeadList = new System.Collections.Generic.List<GroupCompetitionTopHeadInfo>();

        //自己的队长名和对方的队长名
        string myHeroName = string.Empty;
        string enemyHeroName = string.Empty;

        //获取头顶信息
        GCompTeamInfo myInfo = null;
        GCompTeamInfo enemyInfo = null;
        int count = 0;
        // Members are paired by position, so the enemy list needs at least as many entries as
        // ours. When either list is missing, no pairs and no names are produced.
        if (my != null && enemy != null)
        {
            count = my.Count;
            for (int i = 0; i < count; i++)
            {
                myInfo = my[i];
                enemyInfo = enemy[i];
                // The main role is found by comparing each member's UserId with the role's UUID.
                // Example: with three pairs and the main role at index 1, pair 1 supplies both
                // names and topHeadList gets entries with Id 0 and 2.
                if (myInfo.UserId.Equals(userId))
                {
                    myHeroName = myInfo.ArmyInfo.PlayerName;
                    enemyHeroName = enemyInfo.ArmyInfo.PlayerName;
                }
                else
                {
                    GroupCompetitionTopHeadInfo topHeadInfo = new GroupCompetitionTopHeadInfo();
                    topHeadInfo.Id = i;
                    topHeadInfo.MyHeroInfo = myInfo.ArmyInfo.Player;
                    topHeadInfo.EnemyHeroInfo = enemyInfo.ArmyInfo.Player;
                    topHeadInfo.MyPlayerName = myInfo.ArmyInfo.PlayerName;
                    topHeadInfo.EnemyPlayerName = enemyInfo.ArmyInfo.PlayerName;
                    topHeadList.Add(topHeadInfo);
                }
            }
        }

        //获取自己的积分信息
        MyScore myScore = new MyScore();
        // Without a member record the score keeps its default values.
        GCompMember memberInfo = GCompMemberDataHolder.Instance.GetMemberInfo();
        if (memberInfo != null)
        {
            myScore.CurSteak = memberInfo.ContinueWins;
            myScore.HighestSteak = memberInfo.MaxContinueWins;
            myScore.PersonalKill = memberInfo.TotalWinTimes;
            myScore.PersonalScore = memberInfo.Score;
        }

        //构建ViewData
        GameFramework.ViewData viewData = new GameFramework.ViewData();
        // The order is topHeadList, score, group info, own name, enemy name. Both names stay empty
        // strings if the main role was not found.
        viewData.data = new object[] { topHeadList, myScore, GCompMatchBattleSynDataHolder.Instance.GroupInfo,myHeroName, enemyHeroName };

        return viewData;
    }
}
