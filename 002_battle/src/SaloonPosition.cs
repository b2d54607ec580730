/*
 * Holds a player's id and the x and z of their spot on the ground plane.
 */
using DataSyn;

//玩家位置(本地唯一性)
public class SaloonPosition : SynItem
{
    private string id;
    private float px;
    private float pz;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }

    public float Px
    {
        get { return px; }
        set { px = value; }
    }

    public float Pz
    {
        get { return pz; }
        set { pz = value; }
    }
}
