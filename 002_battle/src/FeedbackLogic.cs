/*
 * Drives the in-game feedback form. ShowView opens UIFeedbackView, keeps it on the static
 * singleton and wires its submit button to SubmitAction. SetQuestionType records which form is
 * active, and SubmitAction picks one of four builders based on that value. Each builder reads the
 * form fields, stops silently at the first missing required field, joins configured texts with the
 * inputs and sends the result through NetMsg_QuestionList.SendQuestionSubmit. Every method that
 * touches the view needs ShowView to have run first. Each method first checks for a Lua override
 * under FeedbackLogic and its own name; if one exists, it gets the arguments and the C# body is
 * skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using NSGameData;

public class FeedbackLogic
{
    private static FeedbackLogic feedbackLogic = new FeedbackLogic();
    private UIFeedbackView feedbackView;

    /// <summary>
    /// Last value given to SetQuestionType. It starts at 0, which matches no case in SubmitAction,
    /// so a submit made before a type is chosen sends nothing.
    /// </summary>
    int current_question_type;

    /// <summary>
    /// 显示问题反馈界面
    /// </summary>
    /// <returns></returns>
    public static UIFeedbackView ShowView()
    {
        if (CSharpFunctionToLua.Check("FeedbackLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("FeedbackLogic", "ShowView", new object[0]);
            return null;
        }

        feedbackLogic.feedbackView = UIFeedbackView.Show();
        // The submit button routes into SubmitAction, which reads current_question_type, so the
        // type must be set before the user presses it.
        feedbackLogic.feedbackView.SetSubmitClick(SubmitAction);
        return feedbackLogic.feedbackView;
    }

    /// <summary>
    /// 绑定问答列表
    /// </summary>
    public static void BindingQuestionData()
    {
        if (CSharpFunctionToLua.Check("FeedbackLogic", "BindingQuestionData"))
        {
            CSharpFunctionToLua.CallLuaFunction("FeedbackLogic", "BindingQuestionData", new object[0]);
            return;
        }

        // The holder yields its dictionary's live values, so they are copied into a separate list
        // before being handed to the view.
        IEnumerable<QueryListResponse> responseList = NSGameData.GameData.Instance.QuestionListHolder.GetQuestionList();
        List<QueryListResponse> list = new List<QueryListResponse>();
        foreach (QueryListResponse response in responseList)
        {
            list.Add(response);
        }

        feedbackLogic.feedbackView.BindingReplyData(list);
    }

    /// <summary>
    /// 设置问题类型
    /// </summary>
    /// <param name="type"></param>
    public static void SetQuestionType(int type)
    {
        if (CSharpFunctionToLua.Check("FeedbackLogic", "SetQuestionType"))
        {
            CSharpFunctionToLua.CallLuaFunction("FeedbackLogic", "SetQuestionType", new object[] { type });
            return;
        }

        feedbackLogic.current_question_type = type;
    }

    public static void SubmitAction()
    {
        if (CSharpFunctionToLua.Check("FeedbackLogic", "SubmitAction"))
        {
            CSharpFunctionToLua.CallLuaFunction("FeedbackLogic", "SubmitAction", new object[0]);
            return;
        }

        // Types 1 to 4 each map to one builder; Type_ReadFeedback and any other value fall to
        // default and send nothing.
        switch (feedbackLogic.current_question_type)
        {
            case FeedbackType.Type_RechargeQuestion:
                ProcessRecharge();
                break;
            case FeedbackType.Type_Consultation:

                ProcessConsultion();
                break;
            case FeedbackType.Type_Collection:
                ProcessCollection();
                break;
            case FeedbackType.Type_Report:
                ProcessReport();
                break;
            default:
                break;
        }
    }

    public static void ProcessRecharge()
    {
        if (CSharpFunctionToLua.Check("FeedbackLogic", "ProcessRecharge"))
        {
            CSharpFunctionToLua.CallLuaFunction("FeedbackLogic", "ProcessRecharge", new object[0]);
            return;
        }

        // Time, money, reward and question must pass isEmpty. Mode is not checked, and the phone
        // is rejected only when null, so an empty phone number still goes through.
        string time = feedbackLogic.feedbackView.GetRechargeTime();
        if (time.isEmpty())
        {
            return;
        }
        string money = feedbackLogic.feedbackView.GetRechargeMoney();
        if (money.isEmpty())
        {
            return;
        }
        string mode = feedbackLogic.feedbackView.GetRechargeMode();
        string reward = feedbackLogic.feedbackView.GetRechargeReward();
        if (reward.isEmpty())
        {
            return;
        }
        string number = feedbackLogic.feedbackView.GetRechargePhone();
        if (number == null)
        {
            return;
        }
        string question = feedbackLogic.feedbackView.GetRechargeQuestion();
        if (question.isEmpty())
        {
            return;
        }
        // Interleaves config texts 232 to 236 with the inputs in the order time, mode, money,
        // reward, question; the phone is sent as the separate third argument.
        string content = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("232").Text + time
            + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("233").Text + mode
            + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("234").Text + money
            + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("235").Text + reward
            + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("236").Text + question;
        NetMsg_QuestionList.SendQuestionSubmit(FeedbackType.Type_RechargeQuestion, content, number);
    }

    public static void ProcessConsultion()
    {
        if (CSharpFunctionToLua.Check("FeedbackLogic", "ProcessConsultion"))
        {
            CSharpFunctionToLua.CallLuaFunction("FeedbackLogic", "ProcessConsultion", new object[0]);
            return;
        }

        // Bandwidth and carrier are sent as read. The phone and the question are both required,
        // but each is rejected only when null, so empty strings are accepted.
        string bandwidth = feedbackLogic.feedbackView.GetInternet();
        string carrier = feedbackLogic.feedbackView.GetCarrier();
        string faxation = feedbackLogic.feedbackView.GetConsultionPhone();
        if (faxation == null)
        {
            return;
        }
        string question = feedbackLogic.feedbackView.GetConsultionContent();
        if (question == null)
        {
            return;
        }
        // Built from config texts 237, 238 and 236 placed before bandwidth, carrier and question,
        // in that order.
        string content = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("237").Text + bandwidth
            + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("238").Text + carrier
            + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("236").Text + question;
        NetMsg_QuestionList.SendQuestionSubmit(FeedbackType.Type_Consultation, content, faxation);
    }

    /// <summary>
    /// 处理意见
    /// </summary>
    public static void ProcessCollection()
    {
        if (CSharpFunctionToLua.Check("FeedbackLogic", "ProcessCollection"))
        {
            CSharpFunctionToLua.CallLuaFunction("FeedbackLogic", "ProcessCollection", new object[0]);
            return;
        }

        // The suggestion text and the phone are each rejected only when null; the content is
        // config text 239 followed by the suggestion.
        string cocllection = feedbackLogic.feedbackView.GetCollection();
        if (cocllection == null)
        {
            return;
        }
        string phone = feedbackLogic.feedbackView.GetCollectionPhone();
        if (phone == null)
        {
            return;
        }
        string content = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("239").Text + cocllection;
        NetMsg_QuestionList.SendQuestionSubmit(FeedbackType.Type_Collection, content, phone);
    }

    public static void ProcessReport()
    {
        if (CSharpFunctionToLua.Check("FeedbackLogic", "ProcessReport"))
        {
            CSharpFunctionToLua.CallLuaFunction("FeedbackLogic", "ProcessReport", new object[0]);
            return;
        }

        // The second value, held in a variable named phone, comes from GetReportContent. Name and
        // that value must both be non-empty. They are joined with texts 240 and 241, and an empty
        // string is sent where the other forms send a phone.
        string name = feedbackLogic.feedbackView.GetReportName();
        if (name.isEmpty())
        {
            return;
        }
        string phone = feedbackLogic.feedbackView.GetReportContent();
        if (phone.isEmpty())
        {
            return;
        }
        string content = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("240").Text + name
            + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("241").Text + phone;
        NetMsg_QuestionList.SendQuestionSubmit(FeedbackType.Type_Report, content, string.Empty);
    }

    public static void UpdateFeedbackReadStatus()
    {
        if (CSharpFunctionToLua.Check("FeedbackLogic", "UpdateFeedbackReadStatus"))
        {
            CSharpFunctionToLua.CallLuaFunction("FeedbackLogic", "UpdateFeedbackReadStatus", new object[0]);
            return;
        }

        // Sends the submit message with Type_ReadFeedback (-1), empty content and phone, and the
        // extra true argument that the form submissions leave out.
        NetMsg_QuestionList.SendQuestionSubmit(FeedbackType.Type_ReadFeedback, string.Empty, string.Empty, true);
    }

    public static void NotifySubmitSuccess()
    {
        if (CSharpFunctionToLua.Check("FeedbackLogic", "NotifySubmitSuccess"))
        {
            CSharpFunctionToLua.CallLuaFunction("FeedbackLogic", "NotifySubmitSuccess", new object[0]);
            return;
        }

        // Resets the form in the stored view; like the other view calls, it needs ShowView to have
        // run.
        feedbackLogic.feedbackView.ResetQuestionView();
    }
}
