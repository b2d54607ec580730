/*
 * Lazily created singleton that holds the latest gamble state and publishes it through event
 * streams. UpdateGambleData stores the data and fires the shared stream. UpdatePreviewData fires
 * the guarantee counts and keeps the preview list. GetPreviewData picks a preview entry by draw
 * type and player level, and GetGuaranteeTip builds the localized guarantee text. DestroyInstance
 * disposes the gamble stream, closes the selected-preview stream and drops the instance, so the
 * next access builds a fresh one.
 */
using System.Collections.Generic;
using FP;
using FRP;
using UnityEngine;


/// <summary>
/// Pairs one preview entry with its gamble type, for the preview window.
/// </summary>
public class GamblePreviewData : IGamblePreviewData
{
	public GamblePreviewData(GambleService.PreviewData data, GambleService.EGambleType gType)
	{
		pre = data;
		gambleTy = gType;
	}

	private GambleService.PreviewData pre;

	private GambleService.EGambleType gambleTy;

	public GambleService.PreviewData getData()
	{
		return pre;
	}

    public GambleService.EGambleType GambleType
	{
		get{ return gambleTy; }
	}
}

/// <summary>
/// 数据管理
/// </summary>
public class UIGambleDataMgr
{
    private static  UIGambleDataMgr m_Instance;

    private FRP.EventStreamPower<GambleService.GambleData> gambleDataObservable;

    public UIGambleDataMgr()
    {
        gambleDataObservable = FRP.EventStream.Create<GambleService.GambleData>(1, null, null);

        selectedPreviewData = FRP.EventStream.Create<IGamblePreviewData>(1, null, null);

        guaranteeLeftCountStream = FRP.EventStream.Create<List<int>>(1, null, null);
    }

    public static UIGambleDataMgr instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIGambleDataMgr();
            }
            return m_Instance;
        }
    }

    public FRP.IEventStream<GambleService.GambleData> gambleDataObs
    {
        get { return gambleDataObservable; }
    }

    public IEventStream<List<int>> GuaranteeLeftCount
    {
        get { return guaranteeLeftCountStream; }
    }

    public void FireUpdate()
    {
        // Fires the gamble stream with no value. UIGamble calls this once all its cards have
        // subscribed.
        gambleDataObservable.Fire();
    }

    public static void DestroyInstance()
    {
        if(m_Instance != null)
        {
            m_Instance.gambleDataObservable.Dispose();
            m_Instance.selectedPreviewData.CloseOnceNull();
            m_Instance = null;
        }
    }

    public void UpdateGambleData(GambleService.GambleData mGambleData)
    {
        // The data is stored first, so any GetGambleData call made by a subscriber during the fire
        // sees the new values.
        _gambleData = mGambleData;
        gambleDataObservable.Fire(mGambleData);
    }

    public void UpdatePreviewData(GambleService.GambleResponse data)
    {
        // Empty lists are ignored, so the previously fired counts and stored previews stay in
        // effect.
        if (data.guaranteenLeftCountList.Count > 0)
        {
            guaranteeLeftCountStream.Fire(data.guaranteenLeftCountList);
        }

        if (data.previewDataList.Count > 0)
        {
            RawPreviewData = data.previewDataList;
        }
    }

    public IEventStream<IGamblePreviewData> GetPreviewData(GambleService.EGambleType gambleTy)
    {
        if (null != RawPreviewData)
        {
            // Drop types are 1 for PRIMARY, 2 for MIDDLE and 3 for ADVANCED. Any other type keeps
            // -1 and gets null.
            int dropType = -1;

            switch (gambleTy)
            {
                case GambleService.EGambleType.PRIMARY:
                    {
                        dropType = 1;
                    }
                    break;
                case GambleService.EGambleType.MIDDLE:
                    {
                        dropType = 2;
                    }
                    break;
                case GambleService.EGambleType.ADVANCED:
                    {
                        dropType = 3;
                    }
                    break;
                default:
                    break;
            }

            if (0 < dropType)
            {
                var userLv = NSGameData.GameData.MainRole.Level;

                GambleService.PreviewData hittedElem = null;

                // Among entries with a matching drop type, the last one whose level range contains
                // the player's level wins; the first matching entry is the fallback. Example:
                // A(1–10) and B(11–20). At level 15, A is taken as the fallback, then B replaces
                // it. At level 30, B is out of range, so A stays.
                for (int i = 0; i < RawPreviewData.Count; i++)
                {
                    GambleService.PreviewData elem = RawPreviewData[i];

                    if (dropType == elem.dropType)
                    {
                        if (elem.minLevel <= userLv && userLv <= elem.maxLevel)
                        {
                            hittedElem = elem;
                        }

                        if (null == hittedElem)
                        {
                            hittedElem = elem;
                        }
                    }
                }
                if (null != hittedElem)
                {
                    var ret = new GamblePreviewData(hittedElem, gambleTy);
                    // Every type shares the same stream. It now holds this result, and the stream
                    // itself is returned. Null is returned when there is no preview data, the type
                    // is unmapped or nothing matched.
                    selectedPreviewData.Hold(ret);
                    return selectedPreviewData;
                }
            }
        }
        return null;
    }
    #region 保底

    /// <summary>
    /// PRIMARY reads index 0 and MIDDLE index 1; other types, a null list or a list that is too
    /// short give an empty string. Example: [5, 0] for MIDDLE gives leftCount 0, so the "buy" text
    /// is formatted with only the quality text. A positive count uses {0} for the count and {1} for
    /// the quality. Literal "\n" sequences become real newlines.
    /// </summary>
    public static string GetGuaranteeTip(List<int> gLeftCountLst, GambleService.EGambleType gambleTy)
    {
        if (null != gLeftCountLst)
        {
            var idxPos = -1;

            switch (gambleTy)
            {
                case GambleService.EGambleType.PRIMARY:
                    {
                        idxPos = 0;
                    }
                    break;
                case GambleService.EGambleType.MIDDLE:
                    {
                        idxPos = 1;
                    }
                    break;
                default:
                    break;
            }

            if (0 <= idxPos && idxPos < gLeftCountLst.Count)
            {
                
                var leftCount = gLeftCountLst[idxPos];

                var highQuality = idxPos == 0 ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("453").Text : ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("454").Text;

                if (leftCount > 0)
                {
                    var tip = CONFIG_chineseString.ChineseString.GetWithDefault("GambleLeftGuarantee",ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("455").Text);

                    var tmp = string.Format(tip, leftCount, highQuality);


                    return tmp.Replace("\\n", "\n");
                }
                else
                {
                    var tip = CONFIG_chineseString.ChineseString.GetWithDefault("GambleBuyGuarantee", ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("456").Text);

                    var tmp = string.Format(tip, highQuality);


                    return tmp.Replace("\\n", "\n");
                }
            }
        }
        return string.Empty;
    }
    #endregion
    #region 热点

    public void UpdateHotPointList(List<string> mHotList)
    {
        _hotList = mHotList;
    }
    #endregion

    public List<string> hotList
    {
        get { return _hotList; }
    }

    /// <summary>
    /// Builds a new value object from the latest stored data on every call; nothing is cached here.
    /// </summary>
    public UIGambleDataVo GetGambleData(GambleService.EGambleType type, GambleService.ELotteryType lotteryType)
    {
        return new UIGambleDataVo(_gambleData, type, lotteryType);
    }
    private GambleService.GambleData _gambleData;

    private List<string> _hotList;

    private List<GambleService.PreviewData> RawPreviewData = null;

    /// <summary>
    /// One stream shared by every gamble type; GetPreviewData replaces its held value on each call.
    /// </summary>
    FRP.EventStreamPower<IGamblePreviewData> selectedPreviewData;

    EventStreamPower<List<int>> guaranteeLeftCountStream;

}
