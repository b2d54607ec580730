/*
 * Keeps the latest seven-day gift snapshot received by data synchronisation. SynData reads the
 * operation type. For UPDATE_SINGLE it deserialises the first sync entry into a new
 * SevenDayGifInfo and replaces the stored one. On success it records the message version. get
 * returns whatever the last successful update stored, and returns null before any update.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataSyn;

/// <summary>
/// SevenDayGif info holder.
/// 用于保存7日礼包数据
/// </summary>
public class SevenDayGifInfoHolder
{
	/// <summary>
	/// Replaced as a whole on each single update and never merged field by field.
	/// </summary>
	private SevenDayGifInfo m_SevenDayGifInfo = null;
	
    /// <summary>
    /// Updated only when SynData finishes without an exception, so after a failure it keeps the
    /// previous value.
    /// </summary>
    private int version;
	
	public SevenDayGifInfo get()
	{
		return m_SevenDayGifInfo;
	}
	
    #region 数据同步
    /// <summary>
    /// 同步数据
    /// </summary>
    /// <param name="msgDataSyn"></param>
    public bool SynData(MsgDataSyn msgDataSyn)
    {
        bool ret = false;

        try
        {
            List<SynData> synDatas = msgDataSyn.SynData;
            eSynOpType synOpType = msgDataSyn.synOpType;
            JsonOpt jsonOpt = JsonOpt.NewInstance(msgDataSyn);
            // Only UPDATE_SINGLE changes the data. Other operation types leave the snapshot as it
            // was but still update version and return true.
            switch (synOpType)
            {
                case eSynOpType.UPDATE_SINGLE:
                {
                    // Only the first entry is used. An empty list throws, which is caught below
                    // and makes SynData return false.
                    updateSingle(synDatas[0], jsonOpt);
                    break;
                }
                default:
                    break;
            }
            version = msgDataSyn.version;
            ret = true;
        }
        catch (Exception ex)
        {
            Debug.LogError("SevenDayGifInfoHolder[SynData] error, ex:" + ex.Message);
        }

        return ret;
    }
    private void updateSingle(SynData synData, JsonOpt jsonOpt)
    {
		var data = DataSynHelper.ToObject<SevenDayGifInfo>(synData.jsonData, jsonOpt);
		
		m_SevenDayGifInfo = data;
    }
    #endregion
}
