/// <summary>
/// A hero's life and energy as they stand between battles (current and maximum), by hero id.
/// </summary>
public class CurAttrData
{
    private string id;
    private long curLife;
    private long maxLife;
    private int curEnergy;
    private int maxEnergy;

    public CurAttrData()
    {

    }

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    public long CurLife
    {
        get { return curLife; }
        set { curLife = value; }
    }
    public long MaxLife
    {
        get { return maxLife; }
        set { maxLife = value; }
    }
    public int CurEnergy
    {
        get { return curEnergy; }
        set { curEnergy = value; }
    }
    public int MaxEnergy
    {
        get { return maxEnergy; }
        set { maxEnergy = value; }
    }
}
