/*
 * Holds only the keys of one defending team view: secret base id, defender slot and team type. Its
 * SecretInfo, Defender and TeamInfo properties fetch fresh from the singleton holders on every
 * read. Register stores one update callback, and Fire calls it with this object.
 */
using UnityEngine;

public class GroupSecretTeamViewData
{
    private ViewDataMonitor _monitor = null;

    /// <summary>
    /// Defaults to Recommend, which UpdateBottomPanel shows with placeholder speed text.
    /// </summary>
    private GroupSecretTeamType teamType = GroupSecretTeamType.Recommend;

    public GroupSecretTeamViewData()
    {
    }

    public groupSecret.GroupSecretIndex SecretIndex
    {
        get;
        set;
    }
    /// <summary>
    /// SecretBaseInfoSynData的Key
    /// </summary>
    public string SecretId
    {
        get;
        set;
    }
    public GroupSecretTeamType TeamType
    {
        get
        {
            return teamType;
        }
        set
        {
            teamType = value;
        }
    }
    
    /// <summary>
    /// 据点信息
    /// </summary>
    public SecretBaseInfoSynData SecretInfo
    {
        get
        {
            return GetSecretBaseData();
        }
    }
    /// <summary>
    /// 防守队伍
    /// </summary>
    public DefendUserInfoSynData Defender 
    {
        get
        {
            return GetDefenderInfo();
        }
    }

    public SecretTeamInfoSynData TeamInfo
    {
        get
        {
            return GetTeamInfo();
        }
    }

    public void Register(System.Action<GroupSecretTeamViewData> updateFunc)
    {
        // Each call replaces the monitor, so only the latest registered callback is fired. Fire
        // before any Register hits a null _monitor.
        _monitor = new ViewDataMonitor();
        _monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        _monitor.fireUpdate();
    }

    public SecretBaseInfoSynData GetSecretBaseData()
    {
        return SecretBaseInfoSynDataHolder.Instance.GetSecretBaseInfoData(SecretId);
    }

    /// <summary>
    /// Returns null when the holder has no team for SecretId or its DefendMap lacks this slot. The
    /// slot key is the enum value cast to int.
    /// </summary>
    public DefendUserInfoSynData GetDefenderInfo()
    {
        SecretTeamInfoSynData secretTeamInfoSynData = SecretTeamInfoSynDataHolder.Instance.GetSecretTeamInfoData(SecretId);
        if (secretTeamInfoSynData == null)
        {
            return null;
        }
        if (!secretTeamInfoSynData.DefendMap.ContainsKey((int)SecretIndex))
        {
            return null;
        }
        return secretTeamInfoSynData.DefendMap[(int)SecretIndex];
    }

    public SecretTeamInfoSynData GetTeamInfo()
    {
        return SecretTeamInfoSynDataHolder.Instance.GetSecretTeamInfoData(SecretId);
    }
}
