/*
 * Lazily created singleton that holds the mail list. Replacing the list or marking a mail read
 * re-sorts it in place, then asks UIEmailLogic to refresh, which also opens the mail view when it
 * is not showing.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class EmailDataMgr
{
    private static EmailDataMgr m_Instance;
    public static EmailDataMgr instance { get { if (m_Instance == null) m_Instance = new EmailDataMgr(); return m_Instance; } }
    private List<EmailProtos.EmailInfo> _emailList = new List<EmailProtos.EmailInfo>();

    /// <summary>
    /// 获取邮件列表
    /// </summary>
    /// <returns></returns>
    public List<EmailProtos.EmailInfo> emailList { get { if (_emailList == null) _emailList = new List<EmailProtos.EmailInfo>(); return _emailList; } }

    /// <summary>
    /// 更新邮件列表
    /// </summary>
    /// <param name="list"></param>
    public void UpdateEmailList(List<EmailProtos.EmailInfo> list)
    {
        // A null list is allowed, because the emailList getter replaces it with an empty one
        // before sorting.
        _emailList = list;
        SortAndUpdateList();
    }
    /// <summary>
    /// 审查邮件
    /// </summary>
    /// <param name="info"></param>
    public void CheckEmail(EmailProtos.EmailInfo info)
    {
        // Marking an already read mail again does nothing, so the list is neither re-sorted nor
        // refreshed.
        if (!info.isChecked)
        {
            info.isChecked = true;
            SortAndUpdateList();
        }
    }

    private void SortAndUpdateList()
    {
        emailList.Sort((EmailProtos.EmailInfo left, EmailProtos.EmailInfo right) =>
        {
            if (left.isChecked != right.isChecked)
            {
                return left.isChecked ? 1 : -1;
            }

            // Unread mails come before read ones, and within each group the newest comes first.
            // Example: unread mails sent at 200 and 100 come out as 200, then 100, ahead of every
            // read mail.
            if (left.sendTime != right.sendTime)
            {
                return left.sendTime > right.sendTime ? -1 : 1;
            }
            return 0;
        });

        UIEmailLogic.instance.UpdateEmailList();
    }
}
