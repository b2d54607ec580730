/*
 * Integer codes for the feedback categories sent with each submission; -1 is kept for the
 * read-status request rather than a user form.
 */
using UnityEngine;

public class FeedbackType
{
    public const int Type_Consultation = 1;//问题咨询
    public const int Type_Collection = 2;//意见征集
    public const int Type_RechargeQuestion = 3;//充值问题
    public const int Type_Report = 4;//不良信息
    public const int Type_ReadFeedback = -1;
}
