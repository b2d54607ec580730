/// <summary>
/// Keeps, in a pooled singleton, the id of the last finished normal stage and the id of the last
/// finished elite stage. A ShowBubble check returns true only when CopyCfgHelper finds the given
/// stage and its previousLevelID equals the stored id. A stored 0 means no record and gives false.
/// With stored id 101, a stage whose previous level is 101 answers true until the matching Clear
/// call resets the id to 0.
/// </summary>
public class StageBubbleDataMgr
{
    public static StageBubbleDataMgr Instance
    {
        get
        {
            return SingletonPool.Get<StageBubbleDataMgr>();
        }
    }

    /// <summary>
    /// 上一次打完并播放了通关动画的普通副本关卡ID
    /// </summary>
    private int lastFinishNormalCopyId;
    /// <summary>
    /// 上一次打完并播放了通关动画的精英副本关卡ID
    /// </summary>
    private int lastFinishEliteIdCopyId;

    public void SetNormalCopyId(int copyId)
    {
        this.lastFinishNormalCopyId = copyId;
    }

    public void SetEliteCopyId(int copyId)
    {
        this.lastFinishEliteIdCopyId = copyId;
    }

    public bool NormalCopyShowBubble(int copyId)
    {
        CopyCfg copy = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        if (copy == null)
        {
            return false;
        }
        if(lastFinishNormalCopyId == 0)
        {
            return false;
        }
        if (copy.previousLevelID == lastFinishNormalCopyId)
        {
            return true;
        }
        return false;
    }


    public bool EliteCopyShowBubble(int copyId)
    {
        CopyCfg copy = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        if (copy == null)
        {
            return false;
        }
        if (lastFinishEliteIdCopyId == 0)
        {
            return false;
        }
        if (copy.previousLevelID == lastFinishEliteIdCopyId)
        {
            return true;
        }
        return false;
    }

    public void ClearNormalCopyRecord()
    {
        this.lastFinishNormalCopyId = 0;
    }

    public void ClearEliteCopyReward()
    {
        this.lastFinishEliteIdCopyId = 0;
    }
}
