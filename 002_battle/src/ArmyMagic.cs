/// <summary>
/// The magic weapon an army takes into battle: its id, model id and level.
/// </summary>
public class ArmyMagic
{
    private string id;
    private int modelId;
    private int level;

    public ArmyMagic()
    {

    }

    public ArmyMagic(int modelId, int level)
    {
        this.modelId = modelId;
        this.level = level;
    }

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    public int ModelId
    {
        get { return modelId; }
        set { modelId = value; }
    }
    public int Level
    {
        get { return level; }
        set { level = value; }
    }
}
