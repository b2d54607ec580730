/*
 * Read-only live broadcast entry deserialized from sync JSON: its id, match id, send time and the
 * personal fight lines it reports. GCompFightingRecordHolder groups these records by MatchId,
 * newest first.
 */
using System.Collections.Generic;


public class GCompFightingRecord : SynItem
{
    //id
    private string id;

    //赛事id
    private int matchId;

    //发送时间
    private long time;

    private List<GCompPersonalFightingRecord> personalFightingRecords;

    #region 属性

    public int MatchId
    {
        get
        {
            return matchId;
        }
    }

    public System.Collections.Generic.List<GCompPersonalFightingRecord> PersonalFightingRecords
    {
        get
        {
            return personalFightingRecords;
        }
    }
    public string Id
    {
        get
        {
            return id;
        }
    }

    public long Time
    {
        get
        {
            return time;
        }
    }
    #endregion
}
