/*
 * Builds the list of reward entries for each reward type from that type's config helper and caches
 * it per type. Later calls for a cached type return the same list instance that is stored in the
 * dictionary.
 */
using System.Collections.Generic;

public class GCompRewardSelect
{

  /// <summary>
  /// Per-type cache; a type is stored only once its list has at least one entry.
  /// </summary>
  private Dictionary<GCompRewardType, List<IGCompRewardItem>> itemDict = new Dictionary<GCompRewardType, List<IGCompRewardItem>>();

  public static GCompRewardSelect Instance { 
    get {
      return SingletonPool.Get<GCompRewardSelect>();
    } 
  }

  public List<IGCompRewardItem> GetRewardItems(GCompRewardType rewardType)
  {
    if (itemDict.ContainsKey(rewardType)) {
      return itemDict[rewardType];
    }
    var rewardList = new List<IGCompRewardItem>();
    switch (rewardType)
    {
      case GCompRewardType.Score:
        var scoreCfgList = ICfgHelper<GCompScoreRewardCfgHelper, GCompScoreRewardCfg>.instance.GetOneTypeCfgs();
        foreach (GCompScoreRewardCfg scoreInfo in scoreCfgList) {
          rewardList.Add(scoreInfo);
        }
        break;
      case GCompRewardType.ContinueWin:
        var containWinCfgList = ICfgHelper<GCompWinRewardCfgHelper, PersonalContinueWinRankRewardCfg>.instance.GetOneTypeCfgs();
        foreach (PersonalContinueWinRankRewardCfg winInfo in containWinCfgList) {
          rewardList.Add(winInfo);
        }
        break;
      case GCompRewardType.Kill:
        var killCfgList = ICfgHelper<GCompKillRewardCfgHelper, PersonalKillRankRewardCfg>.instance.GetOneTypeCfgs();
        foreach (PersonalKillRankRewardCfg killInfo in killCfgList) {
          rewardList.Add(killInfo);
        }
        break;
      case GCompRewardType.GroupRank:
        // Group and champion rewards read rows through GetAllCfg, while the other three types use
        // GetOneTypeCfgs.
        var groupCfgList = ICfgHelper<GCompGroupRewardCfgHelper, GCompGroupRewardCfg>.instance.GetAllCfg();
        foreach (GCompGroupRewardCfg groupInfo in groupCfgList) {
          rewardList.Add(groupInfo);
        }
        break;
      case GCompRewardType.Champion:
        var championCfgList = ICfgHelper<GCompChampionRewardCfgHelper, GCompChampionRewardCfg>.instance.GetAllCfg();
        foreach (GCompChampionRewardCfg championInfo in championCfgList) {
          rewardList.Add(championInfo);
        }
        break;
    }
    // An empty list is not cached, so a type with no rows, or one outside the five cases, is
    // rebuilt on each call.
    if (rewardList.Count != 0) {
      itemDict.Add(rewardType, rewardList);
    }
    return rewardList;
  }

}
