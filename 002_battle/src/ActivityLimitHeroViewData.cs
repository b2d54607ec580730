using System;
using System.Collections.Generic;

/// <summary>
/// Per-screen state for the event view: the selected hero, the leaderboard, and a monitor that
/// triggers the view refresh.
/// </summary>
public class ActivityLimitHeroViewData
{
    private ViewDataMonitor moniter;
    private int heroModelIndex;
    private bool sendRedPoint;
    private int myScoreRank;
    private List<limitHeroType.RankRecord> scoreRank = new List<limitHeroType.RankRecord>();

    public bool SendRedPoint
    {
        get { return sendRedPoint; }
        set { sendRedPoint = value; }
    }

    public int HeroModelIndex
    {
        get { return heroModelIndex; }
    }

    public List<limitHeroType.RankRecord> ScoreRank
    {
        get { return scoreRank; }
        set { scoreRank = value; }
    }

    /// <summary>
    /// Each call replaces the monitor, so only the latest registered update action is kept. Fire
    /// requires Register to have run first.
    /// </summary>
    public void Register(Action updateFunc)
    {
        moniter = new ViewDataMonitor();
        moniter.regAction(updateFunc);
    }

    public void Fire()
    {
        moniter.fireUpdate();
    }

    /// <summary>
    /// Always reads the current item from the holder, so values are never cached here.
    /// </summary>
    public ActivityLimitHeroTypeItem SynItem
    {
        get
        {
            return ActivityLimitHeroTypeItemHolder.Instance.GetItem();
        }
    }

    /// <summary>
    /// Cycles through the show heroes and wraps to 0 after the last one.
    /// </summary>
    public void SwithHero()
    {
        heroModelIndex++;
        heroModelIndex %= SynItem.Cfg.ShowHeroes.Count;
    }

    /// <summary>
    /// Returns the one-based rank of the main role if it appears in the leaderboard, otherwise text
    /// entry "295". It also stores the zero-based rank in myScoreRank.
    /// </summary>
    public string MyScoreRankStr
    {
        get
        {
            for (int i = 0; i < scoreRank.Count; i++)
            {
                if (scoreRank[i].uid == NSGameData.GameData.MainRole.UserId)
                {
                    myScoreRank = scoreRank[i].number;
                    return (myScoreRank + 1).ToString();
                }
            }
            return CodeChineseHelper.instance.GetCfg("295").Text;
        }
    }
}
