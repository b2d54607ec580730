/*
 * Holds the invite screen's state: the secret id, the typed invite text and the selected members.
 * It relays refreshes to one registered view callback through a ViewDataMonitor.
 */
using System;
using System.Collections.Generic;

public class GroupSecretInviteViewData
{
    private ViewDataMonitor _monitor;
    private string secretId;
    private string inviteInpute;
    private SecretBaseInfoSynData secretInfo;

    public List<GroupMemberData> selectedMembers = new List<GroupMemberData>();

    /// <summary>
    /// Compares counts only: 4 selected against 4 members in the current player's list returns
    /// true, whichever members were picked.
    /// </summary>
    public bool IsAllMemberSelected()
    {
        List<GroupMemberData> members = GroupMemberDataHolder.Instance.GetMemberListByMe();
        return this.selectedMembers.Count == members.Count;
    }

    public string InviteInpute
    {
        get
        {
            return inviteInpute;
        }
        set
        {
            inviteInpute = value;
        }
    }

    public SecretBaseInfoSynData SecretInfo
    {
        get
        {
            // Looked up on every read, so it reflects the latest synced data for the current
            // secretId.
            return SecretBaseInfoSynDataHolder.Instance.GetSecretBaseInfoData(secretId);
        }
    }

    public string SecretId
    {
        get
        {
            return secretId;
        }

        set
        {
            secretId = value;
        }
    }

    /// <summary>
    /// Each call builds a new monitor and drops any earlier callback. Fire depends on this having
    /// run, since _monitor is created only here.
    /// </summary>
    public void Register(System.Action<GroupSecretInviteViewData> updateFunc)
    {
        _monitor = new ViewDataMonitor();
        _monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        this._monitor.fireUpdate();
    }
}
