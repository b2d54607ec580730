/// <summary>
/// Current and maximum life and energy of one hero. CurLife and CurEnergy read the fields life and
/// energy.
/// </summary>
public class HeroLeftInfoSynData
{
    int life;
    int energy;
    int maxLife;
    int maxEnergy;

    public HeroLeftInfoSynData()
    {
    }

    public int CurLife
    {
        get { return life; }
    }

    public int CurEnergy
    {
        get { return energy; }
    }

    public int MaxLife
    {
        get { return maxLife; }
    }

    public int MaxEnergy
    {
        get { return maxEnergy; }
    }
}
