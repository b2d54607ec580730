/// <summary>
/// Both overloads open the ranking screen on the arena ranking type.
/// </summary>
public class RankingUtils
{
    public static void OpenRankingByCareer(int career)
    {
        OpenRankingByCareer();
    }

    public static void OpenRankingByCareer()
    {
        UIRankingLogic.instance.GotoRanking(eRankingType.AREN);
    }
}
