/// <summary>
/// Rank reward row. Rewards is a gift config id, and RankRange is not read by the view.
/// </summary>
public class ActivityLimitHeroRankCfg
{
    int id;
    string title;
    string rankRange;
    string parentid;
    int rewards;

    public int Id { get { return id; } }
    public string Title { get { return title; } }
    public string RankRange { get { return rankRange; } }
    public string Parentid { get { return parentid; } }
    public int Rewards { get { return rewards; } }
}
