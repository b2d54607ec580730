/// <summary>
/// Read-only pairing of two teams, A and B, for one matchup, keyed by an id.
/// </summary>
public class GCompMatchingSyn : SynItem
{
    private string id;
    private GCompTeamSyn teamA;
    private GCompTeamSyn teamB;

    public string Id
    {
        get
        {
            return id;
        }
    }

    public GCompTeamSyn TeamA
    {
        get
        {
            return teamA;
        }
    }

    public GCompTeamSyn TeamB
    {
        get
        {
            return teamB;
        }
    }
}
