/*
 * Lazily created single instance that holds the synced member list of the player's group and
 * answers questions about the local player within it. Syn forwards server messages to a
 * SynDataListHolder. Every lookup reads that holder's current list, so the results follow the most
 * recent sync.
 */
using NSGameData;
using System.Collections.Generic;

public class GroupMemberDataHolder
{
    private static GroupMemberDataHolder _instance;
    private SynDataListHolder<GroupMemberData> dataListHolder = new SynDataListHolder<GroupMemberData>();

    public static GroupMemberDataHolder Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GroupMemberDataHolder();
            }
            return _instance;
        }
    }

    public int getVersion()
    {
        return dataListHolder.getVersion();
    }

    /// <summary>
    /// Matches GameData.MainRole.UUID against each member's UserId and returns null when the player
    /// is not in the list.
    /// </summary>
    public GroupMemberData getSelf()
    {
        return getByUserId(GameData.MainRole.UUID);
    }

    public bool isLeader()
    {
        // Calls getSelf twice, scanning the list each time. Both this check and isAssistantLeader
        // are false when the player is absent.
        return getSelf() != null && getSelf().Post == (int)groupproto.GroupPost.LEADER;
    }

    public bool isAssistantLeader()
    {
        return getSelf() != null && getSelf().Post == (int)groupproto.GroupPost.ASSISTANT_LEADER;
    }

    /// <summary>
    /// Linear scan using Equals, which is case-sensitive, and the first match wins. The member's
    /// UserId must not be null, or the Equals call throws.
    /// </summary>
    public GroupMemberData getByUserId(string userId)
    {
        List<GroupMemberData> list = getList();
        GroupMemberData result = null;
        foreach (var item in list)
        {
            if (item.UserId.Equals(userId))
            {
                result = item;
                break;
            }
        }
        return result;
    }

    public List<GroupMemberData> getList()
    {
        return dataListHolder.getItemList();
    }


    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        bool result = dataListHolder.Syn(msgDataSyn);
        return result;
    }

    /// <summary>
    /// Builds a new list of every member whose UserId differs from GameData.MainRole.UserId, using
    /// ordinal string inequality.
    /// </summary>
    public List<GroupMemberData> GetMemberListByMe()
    {
        List<GroupMemberData> list = getList();
        List<GroupMemberData> returnValue = new List<GroupMemberData>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].UserId != GameData.MainRole.UserId)
            {
                returnValue.Add(list[i]);
            }
        }
        return returnValue;
    }
}
