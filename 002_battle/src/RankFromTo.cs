/// <summary>
/// Pairs a from and a to rank; GCompRewardItem treats equal values as one place.
/// </summary>
public class RankFromTo
{
    public int from;
    public int to;

    public RankFromTo(int from, int to)
    {
        this.from = from;
        this.to = to;
    }
}
