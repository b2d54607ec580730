/// <summary>
/// One defence record, built from sync JSON by GroupSecretDefendRecordDataHolder and read-only
/// afterwards. ServerInfoAndGroupName combines zone and group values through a text template looked
/// up by id.
/// </summary>
public class DefendRecord
{
    /// <summary>
    /// Looked up once, when the class is first used, from the text entries "613" and "614". Later
    /// changes to those entries are not picked up.
    /// </summary>
    private static readonly string HAS_ZONE_INFO_SEVER_INFO = CodeChineseHelper.instance.GetCfg("613").Text;
    private static readonly string NON_ZONE_INFO_SERVER_INFO = CodeChineseHelper.instance.GetCfg("614").Text;
    
    /// <summary>
    /// Used as the key of recordIndexMap in GroupSecretDefendRecordDataHolder, so each record in
    /// one sync batch needs a distinct Id.
    /// </summary>
    int id;
    string name;
    int zoneId;
    string zoneName;
    string groupName;
    int defenceTimes;
    int secretId;
    long robTime;
    int robRes;
    int dropDiamond;
    int robGS;
    int robGE;
    bool hasKey;

    public DefendRecord()
    { 
    }

    public int Id
    {
        get
        {
            return id;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
    }

    public int DefenceTimes
    {
        get
        {
            return defenceTimes;
        }
    }

    public int SecretId
    {
        get
        {
            return secretId;
        }
    }

    public long RobTime
    {
        get
        {
            return robTime;
        }
    }

    public int RobRes
    {
        get
        {
            return robRes;
        }
    }

    public int DropDiamond
    {
        get
        {
            return dropDiamond;
        }
    }

    public int RobGS
    {
        get
        {
            return robGS;
        }
    }

    public int RobGE
    {
        get
        {
            return robGE;
        }
    }

    public bool HasKey
    {
        get
        {
            return hasKey;
        }
    }

    public string ServerInfoAndGroupName
    {
        get
        {
            // Placeholders {0}, {1} and {2} of the template receive zoneId, zoneName and
            // groupName, in that order.
            return string.Format(HAS_ZONE_INFO_SEVER_INFO, zoneId, zoneName, groupName);
        }
    }
}
