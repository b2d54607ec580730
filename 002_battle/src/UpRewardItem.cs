/*
 * Adapts an item id and count pair, read from p1 and p2, to the reward data FightUpAdvancePart
 * displays.
 */
using FP;

public class UpRewardItem : IFightUpAdvanceData
{
    Tuple<int, int> data;
    public UpRewardItem(Tuple<int,int> pair)
    {
        data = pair;
    }

    public int ItemId
    {
        get { return data.p1; }
    }

    public int ItemCount
    {
        get { return data.p2; }
    }

}
