/// <summary>
/// The magic weapon an army takes into battle: its id, model id and level.
/// </summary>
public class ArmyMagic
{
    private string id;
    private int modelId;
    private int level;
    private float magicPercent = -1;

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

    /// <summary>
    /// Fill of the magic gauge the weapon starts the battle with (0 to 1); below zero the
    /// weapon's configured initial energy is used.
    /// </summary>
    public float MagicPercent
    {
        get { return magicPercent; }
        set { magicPercent = value; }
    }
}
