/*
 * Holds the selected reward type and the reward view's redraw callback; Fire needs Register to
 * have been called first. Entries come from the shared GCompRewardSelect cache for the current
 * type.
 */
using System;
using System.Collections.Generic;

public class GCompRewardViewData
{
  private ViewDataMonitor monitor;
  private GCompRewardType rewardType;
  public void Register(Action UpdateFunc)
  {
    // Each call replaces the monitor, so only the latest callback is fired.
    monitor = new ViewDataMonitor();
    monitor.regAction(UpdateFunc);
  }
  public void Fire()
  {
    monitor.fireUpdate();
  }
  public GCompRewardType RewardType{ 
    set {
      rewardType = value;
    }
    get {
      return rewardType;
    }
  }
  public List<IGCompRewardItem> GetRewardItem()
  {
    return GCompRewardSelect.Instance.GetRewardItems(rewardType);
  }

  public List<GCompRewardType> GetRewardTypeList()
  {
    // The order here sets the order of the reward view's toggles.
    var rewardTypeList = new List<GCompRewardType>();
    rewardTypeList.Add(GCompRewardType.Score);
    rewardTypeList.Add(GCompRewardType.ContinueWin);
    rewardTypeList.Add(GCompRewardType.Kill);
    rewardTypeList.Add(GCompRewardType.GroupRank);
    rewardTypeList.Add(GCompRewardType.Champion);
    return rewardTypeList;
  }
}
