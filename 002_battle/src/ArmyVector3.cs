/// <summary>
/// A position offset as the server sends it (x, y, z).
/// </summary>
public class ArmyVector3
{
    private float x;
    private float y;
    private float z;

    public ArmyVector3()
    {

    }

    public float X
    {
        get { return x; }
        set { x = value; }
    }
    public float Y
    {
        get { return y; }
        set { y = value; }
    }
    public float Z
    {
        get { return z; }
        set { z = value; }
    }
}
