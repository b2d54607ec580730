/// <summary>
/// Score chest row. Parentid links it to an ActivityLimitHeroCfg id, and Integral is the score
/// threshold.
/// </summary>
public class ActivityLimitHeroBoxCfg
{
    int id;
    string titile;
    int integral;
    string parentid;
    int rewards;

    public int Id { get { return id; } }
    public string Titile { get { return titile; } }
    public int Integral { get { return integral; } }
    public string Parentid { get { return parentid; } }
    public int Rewards { get { return rewards; } }
}
