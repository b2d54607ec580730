/*
 * Holds one player's seven-day gift progress: how many days have been claimed, the claim count and
 * the last reset time. Its fields have no setters, so the values come from DataSynHelper.ToObject
 * in SevenDayGifInfoHolder.
 */
using UnityEngine;
using DataSyn;

public class SevenDayGifInfo
{
	
    #region properties
    private string userId;

	private int count;				//已经领取了多少天的奖励


	private int getCount;				//领取的天数

	private long lastResetTime;		//上次重置


    public string UserId
    {
        get
        {
            return userId;
        }
    }

	public int Count
	{
		get
		{
			return count;
		}
	}
	
	public int GetCount
	{
		get
		{
			return getCount;
		}
	}
	
	public long LastResetTime
	{
		get
		{
			return lastResetTime;
		}
	}


    #endregion
}
