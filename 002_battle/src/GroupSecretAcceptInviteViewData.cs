/*
 * Holds the selected slot and secret id for the accept-invite screen. Base and team info are read
 * from the holder singletons on each property access, so they reflect the latest synced data for
 * the current id. Register wraps an update callback in a new monitor, and Fire triggers it with
 * this object.
 */
using GameFramework;
using UnityEngine;
/// <summary>
/// 秘境接受邀请界面数据
/// </summary>
public class GroupSecretAcceptInviteViewData
{
    /// <summary>
    /// 数据监视者
    /// </summary>
    private ViewDataMonitor _monitor;
    
    private groupSecret.GroupSecretIndex selectedIndex; // 当前选择的坐标
    private string secretId; // 秘境id

    public groupSecret.GroupSecretIndex SelectedIndex
    {
        get { return selectedIndex; }
        set { selectedIndex = value; }
    }

    public string SecretId
    {
        get { return secretId; }
        set { secretId = value; }
    }

    public SecretBaseInfoSynData SecretInfo
    {
        get
        {
            // No caching: each access queries the holder by the current secretId.
            return SecretBaseInfoSynDataHolder.Instance.GetSecretBaseInfoData(secretId);
        }
    }

    public SecretTeamInfoSynData TeamInfo
    {
        get
        {
            return SecretTeamInfoSynDataHolder.Instance.GetSecretTeamInfoData(secretId);
        }
    }

    public void Register(System.Action<GroupSecretAcceptInviteViewData> updateFunc)
    {
        // A new monitor replaces any earlier one, dropping earlier registrations.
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
    
    public DefendUserInfoSynData GetDefenderFromTeamInfo(groupSecret.GroupSecretIndex index)
    {
        if (TeamInfo.DefendMap == null)
        {
            return null;
        }
        // The map is keyed by the slot enum cast to int. A missing map or key gives null, which
        // callers treat as an empty slot.
        if (TeamInfo.DefendMap.ContainsKey((int)index))
        {
            return TeamInfo.DefendMap[(int)index];
        }
        return null;
    }
}
