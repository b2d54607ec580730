/*
 * Turns a member-score push into the team result screen. The member scores are summed, and the
 * result and the total are handed to UITeamMatchBattleResultView as an object array.
 */
using System.Collections.Generic;
using groupCompetition;
using GameFramework;

public class TeamMatchBattleResultLogic
{

    static TeamMatchBattleResultLogic logic = SingletonPool.Get<TeamMatchBattleResultLogic>();

    public static TeamMatchBattleResultLogic Instance
    {
        get
        {
            return logic;
        }
    }

    public void ShowView(GCPushMemberScoreRspMsg teamResult)
    {
        // The override check comes before the null check, so an override also receives a null
        // message.
        if (CSharpFunctionToLua.Check("TeamMatchBattleResultLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("TeamMatchBattleResultLogic", "ShowView", teamResult);
            return ;
        }

        if (teamResult == null)
        {
            return;
        }

        // Example: member scores of 3, 0 and 5 give a total of 8.
        int score = 0;
        List<GCMemberScore> listMemberScore= teamResult.memberScore;
        for (int i = 0,max =listMemberScore.Count; i<max; ++i)
        {
            score+=listMemberScore[i].groupScore;
        }

        ViewData viewData = new ViewData();
        viewData.data = new object[] { teamResult.result, score};
        GameFramework.UIManager.Instance.ShowView<UITeamMatchBattleResultView>(ViewID.GCompTeamResult, viewData);
    }

}
