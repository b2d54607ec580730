/*
 * Keeps one last-written time per user id in a shared singleton: AddTimeRecord overwrites any
 * earlier value, and GetTimeRecord returns 0 for an id never recorded.
 */
using System.Collections.Generic;

public class GCompOnlineTimeMgr
{

  private Dictionary<string, long> timeDict = new Dictionary<string, long>();

  public static GCompOnlineTimeMgr Instance {
    get {
      return SingletonPool.Get<GCompOnlineTimeMgr>();
    }
  }

  public void AddTimeRecord(string userId, long time)
  {
    if (timeDict.ContainsKey(userId))
    {
      timeDict[userId] = time;
    }
    else
    {
      timeDict.Add(userId, time);
    }
  }

  public long GetTimeRecord(string userId)
  {
    if (timeDict.ContainsKey(userId))
    {
      return timeDict[userId];
    }
    return 0;
  }
}
