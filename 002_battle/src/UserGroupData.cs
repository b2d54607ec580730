/*
 * The local player's own group record: the current group, the quit and last-mail times, pending
 * applications, contribution and join time, plus a client-only map of studied skills. The two
 * collection getters create empty containers on first access, so callers never receive null and
 * can add entries directly. Every other field is read-only.
 */
using System.Collections.Generic;

public class UserGroupData
{
    private string groupId;
    private string groupName;
    private long quitGroupTime; //退出公会时间, 如果最近没退出, 就等于0或者小于公会cd
    private long sendEmailTime; //最后一次发邮件时间, 如果没发过就等于0
    private List<string> applyGroupIdList; //申请的公会列表
    /// <summary>
    /// 不存储服务器 跟个人无关 只是客户端存储学习记录
    /// </summary>
    private Dictionary<string, GroupSkillItem> studySkill;

    public string GroupId { get { return groupId; } }
    public string GroupName { get { return groupName; } }
    public long QuitGroupTime { get { return quitGroupTime; } }
    public long SendEmailTime { get { return sendEmailTime; } }

    /// <summary>
    /// Created on the first read, after which the same list instance is returned, so entries added
    /// by callers stay in this record.
    /// </summary>
    public List<string> ApplyGroupIdList
    {
        get
        {
            if (applyGroupIdList == null)
            {
                applyGroupIdList = new List<string>();
            }
            return applyGroupIdList;
        }
    }

    /// <summary>
    /// Created on the first read in the same way, keyed by string, and returns the same dictionary
    /// instance on each read.
    /// </summary>
    public Dictionary<string, GroupSkillItem> StudySkillDic
    {
        get
        {
            if (studySkill == null)
            {
                studySkill = new Dictionary<string, GroupSkillItem>();
            }
            return studySkill;
        }
    }

    private int contribution;
    private long joinTime;
    private int dayContribution; //今日公会贡献
    public int Contribution { get { return contribution; } }
    /// <summary>
    /// Exposes joinTime under the name JonTime.
    /// </summary>
    public long JonTime { get { return joinTime; } }
    public int DayContribution { get { return dayContribution; } }
}
