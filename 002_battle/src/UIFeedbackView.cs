/*
 * Runs the feedback popup, which has a question tab with four forms and a reply tab that lists
 * past feedback. OnBindViewElements finds every widget by path and wires the clicks. Each
 * OnShowView resets the tab flags, opens the question tab on the recharge form and clears all
 * fields. Switching tabs or forms only toggles visibility and passes a question type to
 * FeedbackLogic, with 0 for the reply tab. Reply rows arrive through BindingReplyData, and the Get
 * methods hand out form values, returning null after a message box when a value fails its check.
 */
using System;
using UnityEngine;
using GameFramework;
using System.Collections.Generic;
using InterLayer;
using CONFIG_RedPoint;

public class UIFeedbackView : UIBaseView
{
    #region 反馈界面  

    #region 各个组件 

    private Transform tFeedback = null;

    private GameObject btnQuestion = null;
    private GameObject btnReply = null;
    private GameObject btnSubmitQuestion = null;
    private GameObject btnRecharge = null;
    private GameObject btnConsultation = null;
    private GameObject btnCollection = null;
    private GameObject btnReport = null;
    private GameObject RechargeQuestion = null;
    private GameObject Consultation = null;
    private GameObject Collection = null;
    private GameObject Report = null;
    private GameObject Reply = null;
    private GameObject hotPoint = null;

    private UISprite btnQuestionSprite = null;
    private UISprite btnReplySprite = null;
    private UISprite btnSubmitQuestionSprite = null;
    private UISprite btnRechargeSprite = null;
    private UISprite btnConsultationSprite = null;
    private UISprite btnCollectionSprite = null;
    private UISprite btnReportSprite = null;

    private UILabel lblYear = null;
    private UILabel lblMonth = null;
    private UILabel lblDay = null;
    private UILabel lblRecharegeMoney = null;
    private UILabel lblRecharegeMode = null;
    private UILabel lblNotObtain = null;
    private UILabel lblPhone = null;
    private UILabel lblQuestionDetails = null; 

    private UIPopupList m_RechargeModePopList;
    private UIInput yearInput = null;
    private UIInput monthInput = null;
    private UIInput dayInput = null;
    private UIInput rechargeMoneyInput = null;
    private UIInput rechargeModeInput = null;
    private UIInput notObtainInput = null;
    private UIInput phoneInput = null;
    private UIInput questionDetailsInput = null;
    
    private UILabel lblConsultationPhone = null;
    private UILabel lblConsultationQuestionDetail = null;
    private UIPopupList m_InternetPopList;
    private UIPopupList m_CarrierPopList;
    private UILabel lblInternet = null;
    private UILabel lblCarrier = null;
    private UIInput consultationPhoneInput = null;
    private UIInput consultationQuestionDetailInput = null;
    private UIInput internetInput = null;
    private UIInput carrierInput = null;

    private UILabel lblCollectionInput = null;
    private UIInput CollectionInput = null;
    private UILabel lblCollectionPhone = null;
    private UIInput collectionPhoneInput = null;

   

    private UILabel lblReportName = null;
    private UILabel lblReportBehavior = null;
    private UIInput reportNameInput = null;
    private UIInput reportBehaviorInput = null;

    /// <summary>
    /// Holds the default prompt shown in the collection box. ResetQuestionView captures it so
    /// GetCollection can reject text the player never changed.
    /// </summary>
    private string oringalText = string.Empty;

    /// <summary>
    /// Table that holds the reply rows. BindingReplyData reuses its children by position and
    /// repositions the table after each bind.
    /// </summary>
    private UITable replyGrid=null;

   private  List<ReplyItem> items = new List<ReplyItem>();

    private GameObject btnClose = null;

    #endregion

    #region 界面初始化状态

    /// <summary>
    /// 反馈信息
    /// </summary>
    private bool blnInQuestion = false;
    /// <summary>
    /// 信件
    /// </summary>
    private bool blnInReply = false;

    /// <summary>
    /// While false, opening the reply tab asks FeedbackLogic to bind question data. OnShowView sets
    /// it back to false each time the view opens.
    /// </summary>
    private bool blnFirstInit = false;

    #endregion

    #region 静态方法、初始化


    /// <summary>
    /// Asks UIManager to show the view, then fetches the instance back by ViewID. The as cast
    /// yields null if the registered view is of another type.
    /// </summary>
    public static UIFeedbackView Show()
    {
        UIManager.Instance.ShowView<UIFeedbackView>(ViewID.UI_Feedback);
        return uiManager.GetView(ViewID.UI_Feedback) as UIFeedbackView;
    }

    /// <summary>
    /// Marks the view as a popup shown in ExtenalStandalone mode. Base runs first, so these two
    /// settings are written after whatever it sets.
    /// </summary>
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ShowMode = UIViewShowMode.ExtenalStandalone;
    }


    /// <summary>
    /// Every widget is found by a fixed path under offset. Transform.Find returns null for a
    /// missing path, so a renamed node makes this method throw on the first bind. The detail labels
    /// sit under their UIInput nodes, and the Get methods later read those labels, not the inputs.
    /// </summary>
    protected override void OnBindViewElements()
    {
        tFeedback = transform;
        btnQuestion = tFeedback.Find("offset/Btn_Question").gameObject;
        btnReply = tFeedback.Find("offset/Btn_Reply").gameObject;
        btnSubmitQuestion = tFeedback.Find("offset/Btn_SubmitQuestion").gameObject;
        btnRecharge = tFeedback.Find("offset/Table_Btn/Btn_Recharge").gameObject;
        btnConsultation = tFeedback.Find("offset/Table_Btn/Btn_Consultation").gameObject;
        btnCollection = tFeedback.Find("offset/Table_Btn/Btn_Collection").gameObject;
        btnReport = tFeedback.Find("offset/Table_Btn/Btn_Report").gameObject;
        RechargeQuestion = tFeedback.Find("offset/RechargeQuestion").gameObject;
        Consultation = tFeedback.Find("offset/Consultation").gameObject;
        Collection = tFeedback.Find("offset/Collection").gameObject;
        Report = tFeedback.Find("offset/Report").gameObject;
        Reply = tFeedback.Find("offset/Reply").gameObject;
        hotPoint = tFeedback.Find("offset/Btn_Reply/hotpoint").gameObject;
        btnClose = tFeedback.Find("offset/Btn_Close").gameObject;

        btnQuestionSprite = btnQuestion.transform.Find("light").GetComponent<UISprite>();
        btnReplySprite = btnReply.transform.Find("light").GetComponent<UISprite>();
        btnRechargeSprite = btnRecharge.transform.Find("light").GetComponent<UISprite>();
        btnConsultationSprite = btnConsultation.transform.Find("light").GetComponent<UISprite>();
        btnCollectionSprite = btnCollection.transform.Find("light").GetComponent<UISprite>();
        btnReportSprite = btnReport.transform.Find("light").GetComponent<UISprite>();

        Transform recharge = RechargeQuestion.transform;
        lblYear = recharge.Find("RechargeTime/Year/number").GetComponent<UILabel>();
        lblMonth = recharge.Find("RechargeTime/Month/number").GetComponent<UILabel>();
        lblDay = recharge.Find("RechargeTime/Day/number").GetComponent<UILabel>();
        lblRecharegeMoney = recharge.Find("RechargeMoney/number").GetComponent<UILabel>();
        lblRecharegeMode = recharge.Find("RechargeMode/details").GetComponent<UILabel>();
        lblNotObtain = recharge.Find("NotObtain/details").GetComponent<UILabel>();
        lblPhone = recharge.Find("Phone/details").GetComponent<UILabel>();
        lblQuestionDetails = recharge.Find("QuestionDetails/details").GetComponent<UILabel>();
        m_RechargeModePopList = recharge.Find("RechargeMode/Sprite").GetComponent<UIPopupList>();
        yearInput = recharge.Find("RechargeTime/Year").GetComponent<UIInput>();
        monthInput = recharge.Find("RechargeTime/Month").GetComponent<UIInput>();
        dayInput = recharge.Find("RechargeTime/Day").GetComponent<UIInput>();
        rechargeMoneyInput = recharge.Find("RechargeMoney").GetComponent<UIInput>();
        rechargeModeInput = recharge.Find("RechargeMode").GetComponent<UIInput>();
        notObtainInput = recharge.Find("NotObtain").GetComponent<UIInput>();
        phoneInput = recharge.Find("Phone").GetComponent<UIInput>();
        questionDetailsInput = recharge.Find("QuestionDetails").GetComponent<UIInput>();

        monthInput = recharge.Find("RechargeTime/Month").GetComponent<UIInput>();

        Transform consultation = Consultation.transform;
        lblConsultationPhone = consultation.Find("Phone/details").GetComponent<UILabel>();
        lblConsultationQuestionDetail = consultation.Find("QuestionDetails/details").GetComponent<UILabel>();
        m_InternetPopList = consultation.Find("Internet/Sprite").GetComponent<UIPopupList>();
        m_CarrierPopList = consultation.Find("Carrier/Sprite").GetComponent<UIPopupList>();
        lblInternet = consultation.Find("Internet/details").GetComponent<UILabel>();
        lblCarrier = consultation.Find("Carrier/details").GetComponent<UILabel>();
        consultationPhoneInput = consultation.Find("Phone").GetComponent<UIInput>();
        consultationQuestionDetailInput = consultation.Find("QuestionDetails").GetComponent<UIInput>();
        internetInput = consultation.Find("Internet").GetComponent<UIInput>();
        carrierInput = consultation.Find("Carrier").GetComponent<UIInput>();

        Transform collection = Collection.transform;
        lblCollectionInput = collection.Find("Scroll View/input/Label").GetComponent<UILabel>();
        CollectionInput = collection.Find("Scroll View/input").GetComponent<UIInput>();
        lblCollectionPhone = collection.Find("Phone/details").GetComponent<UILabel>();
        collectionPhoneInput = collection.Find("Phone").GetComponent<UIInput>();

        Transform report = Report.transform;
        lblReportName = report.Find("name/details").GetComponent<UILabel>();
        lblReportBehavior = report.Find("behavior/details").GetComponent<UILabel>();
        reportNameInput = report.Find("name").GetComponent<UIInput>();
        reportBehaviorInput = report.Find("behavior").GetComponent<UIInput>();

        Transform reply = Reply.transform;
        replyGrid = reply.Find("Scroll View/Grid").GetComponent<UITable>();

        // Popup selections are copied into the matching detail labels, because GetRechargeMode,
        // GetInternet and GetCarrier read the labels.
        EventDelegate.Add(m_RechargeModePopList.onChange, SetRechargeMode);

        EventDelegate.Add(m_InternetPopList.onChange, SetInternet);
        EventDelegate.Add(m_CarrierPopList.onChange, SetCarrier);

        // Tab and form buttons pass the clicked GameObject. A non-null argument tells
        // SetRechargeClick that the click came from the player.
        btnQuestion.GetEvtListener().onClick = SetQuestionClick;
        btnReply.GetEvtListener().onClick = SetReplyClick;
        btnRecharge.GetEvtListener().onClick = SetRechargeClick;
        btnConsultation.GetEvtListener().onClick = SetConsultionClick;
        btnCollection.GetEvtListener().onClick = SetCollectionClick;
        btnReport.GetEvtListener().onClick = SetReportClick;
        btnClose.GetComponent<UIButton>().SetClickEvent(OnCloseClick);
        // Registers btnReply with the red-point system so its hotpoint child reflects unread
        // replies.
        SetRedPointState();
    }

    private void OnCloseClick()
    {
        uiManager.CloseView(ID);
    }

    /// <summary>
    /// UIPopupList.current is the list raising onChange, so each of these handlers reads the
    /// selection of whichever list fired it.
    /// </summary>
    private void SetRechargeMode()
    {
        string value = UIPopupList.current.value;
        lblRecharegeMode.text = value;
    }

    private void SetInternet()
    {
        string value = UIPopupList.current.value;
        lblInternet.text = value;
    }

    private void SetCarrier()
    {
        string value = UIPopupList.current.value;
        lblCarrier.text = value;
    }


    #endregion

    #region 初始化界面

    /// <summary>
    /// The flags are cleared before SetQuestionClick so that its guard passes, and the question tab
    /// opens on every show even when it was the last tab used. ResetQuestionView then clears
    /// whatever the player typed before closing.
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        blnInQuestion = false;
        blnInReply = false;
        blnFirstInit = false;
        SetQuestionClick(null);

        ResetQuestionView();
    }

    /// <summary>
    /// Does nothing when the question tab is already open. Otherwise it hides the reply panel and
    /// all forms, shows the question tab controls, then opens the recharge form. That last call
    /// must come after SetReplyButton, which hides every form.
    /// </summary>
    public void SetQuestionClick(GameObject obj)
    {
        if (!blnInQuestion)
        {
            blnInQuestion = true;
            blnInReply = false;

            SetReplyButton(false);
            SetQuestionButton(true);
            SetRechargeClick(null);
        }
    }

    /// <summary>
    /// Does nothing when the reply tab is already open. It sets question type 0 before requesting
    /// data and binds question data only while blnFirstInit is false. It marks feedback read only
    /// when the hotpoint is showing, so an already-read list causes no update call.
    /// </summary>
    public void SetReplyClick(GameObject obj)
    {
        if (!blnInReply)
        {
            blnInQuestion = false;
            blnInReply = true;

            SetReplyButton(true);
            SetQuestionButton(false);

            FeedbackLogic.SetQuestionType(0);

            if (!blnFirstInit)
            {
                FeedbackLogic.BindingQuestionData();
            }

            if (hotPoint.IsTruelyActive())
            {
                FeedbackLogic.UpdateFeedbackReadStatus();
            }

        }
    }

    /// <summary>
    /// Shows or hides the reply panel and its tab highlight. The four question forms are hidden in
    /// either case, so the caller must reopen one when returning to the question tab.
    /// </summary>
    public void SetReplyButton(bool visable)
    {
        replyGrid.gameObject.SetVisible(visable);
        btnReplySprite.gameObject.SetVisible(visable);
        Reply.SetVisible(visable);

        RechargeQuestion.SetVisible(false);
        Consultation.SetVisible(false);
        Collection.SetVisible(false);
        Report.SetVisible(false);
    }

    /// <summary>
    /// Toggles the question tab highlight, the four form buttons and the submit button together.
    /// The recharge highlight is shown here, and SetQuestionView then sets the other form
    /// highlights.
    /// </summary>
    public void SetQuestionButton(bool visable)
    {
        btnQuestionSprite.gameObject.SetVisible(visable);
        btnRechargeSprite.gameObject.SetVisible(visable);
        btnRecharge.gameObject.SetVisible(visable);
        btnConsultation.gameObject.SetVisible(visable);
        btnCollection.gameObject.SetVisible(visable);
        btnReport.gameObject.SetVisible(visable);
        btnSubmitQuestion.gameObject.SetVisible(visable);
    }

    /// <summary>
    /// The year, month and day labels get today's values without padding, so the seventh month
    /// shows as 7, not 07. Labels and inputs are both cleared. Only the collection box is refilled,
    /// with a configured prompt that oringalText keeps for GetCollection.
    /// </summary>
    public void ResetQuestionView()
    {
        lblYear.text = DateTime.Now.Year.ToString();
        lblMonth.text = DateTime.Now.Month.ToString();
        lblDay.text = DateTime.Now.Day.ToString();
        lblRecharegeMoney.text = string.Empty;
        lblRecharegeMode.text = string.Empty;
        lblNotObtain.text = string.Empty;
        lblPhone.text = string.Empty;
        lblQuestionDetails.text = string.Empty; 

        lblConsultationPhone.text = string.Empty;
        lblConsultationQuestionDetail.text = string.Empty;

        lblCollectionPhone.text = string.Empty;
        CollectionInput.value = string.Empty;
        lblCollectionInput.text = ChineseCfgHelper.instance.GetString("FEED_BACK_DEFAULT_COLLECTION");
        oringalText = lblCollectionInput.text;

        lblReportName.text = string.Empty;
        lblReportBehavior.text = string.Empty;

        yearInput.value = string.Empty;
        monthInput.value = string.Empty;
        dayInput.value = string.Empty;
        rechargeMoneyInput.value = string.Empty;
        rechargeModeInput.value = string.Empty;
        notObtainInput.value = string.Empty;
        phoneInput.value = string.Empty;
        questionDetailsInput.value = string.Empty;

        consultationPhoneInput.value = string.Empty;
        consultationQuestionDetailInput.value = string.Empty;

        collectionPhoneInput.value = string.Empty;

        reportNameInput.value = string.Empty;
        reportBehaviorInput.value = string.Empty;
    }

    /// <summary>
    /// Fills the reply table in time order, with one row per feedback and one more right after it
    /// when it has a reply. Rows are reused by position from the children captured before binding.
    /// Example: two feedbacks, the first with a reply, take rows 0, 1 and 2 and leave index at 3,
    /// so every old row from 3 on is hidden. The template row is the Details node inside the grid
    /// itself.
    /// </summary>
    public void BindingReplyData(List<QueryListResponse> list)
    {
        GameObject item = tFeedback.FindChild("offset/Reply/Scroll View/Grid/Details").gameObject;
        int index = 0;

        items.Clear();

        var gridList = replyGrid.GetChildList();

        // Sorts the caller's list in place, oldest FeedbackTime first.
        list.Sort((x, y) =>
        {
            return x.FeedbackTime <= y.FeedbackTime ? -1 : 1;
        });

        foreach (QueryListResponse response in list)
        {
            BindingTranform(index, response, item, false, gridList);
            if (response.Reply != null)
            {
                ++index;
                BindingTranform(index, response, item, true, gridList);
            }
            ++index;
        }

        // Hides only the rows past the last bound index. With fewer children than index, the loop
        // would not run anyway.
        if (index + 1 <= gridList.Count)
        {
            for (int i = index; i < gridList.Count; ++i)
            {
                GameObject go = gridList[i].gameObject;
                go.SetActive(false);
            }
        }
        // Asks UITable to lay out the rows again, since rows were shown, hidden or added.
        replyGrid.repositionNow = true;
    }

    /// <summary>
    /// Takes the row at index from the captured children. It clones the template and adds a
    /// ReplyItem when there is no row there or that row has no ReplyItem. New clones go under the
    /// grid but not into gridList, so later indexes in the same bind still refer to the original
    /// children.
    /// </summary>
    private void BindingTranform(int index,
        QueryListResponse response,
        GameObject item,
        bool reply,
        List<Transform> gridList)
    {
        ReplyItem replyItem;

        Transform objItem = null;
        if (gridList.Count > index)
        {
            objItem = gridList[index];
        }

        if (objItem == null)
        {
            replyItem = GameObject.Instantiate(item).AddComponent<ReplyItem>();
            UIUtility.AddChildToTarget(replyGrid.gameObject, replyItem.gameObject);
        }
        else
        {
            
            replyItem = gridList[index].GetComponent<ReplyItem>();
            if (replyItem == null)
            {
                replyItem = GameObject.Instantiate(item).AddComponent<ReplyItem>();
                UIUtility.AddChildToTarget(replyGrid.gameObject, replyItem.gameObject);
            }
        }

        // A reused row may have been hidden by an earlier bind, so the row is always activated.
        replyItem.gameObject.SetActive(true);

        replyItem.SetGMIconVisable(reply);

        // A reply row shows the reply time as given, a configured name and the GM icon. A feedback
        // row formats FeedbackTime multiplied by 1000 and shows the player's role name.
        if (reply)
        {
            string time = response.Reply.ReplyTime;
            replyItem.SetTimeText(time);
            replyItem.SetContent(response.Reply.Content);
            replyItem.SetNameText(CodeChineseHelper.instance.GetCfg("243").Text);
        }
        else
        {
            string time = TimeUtil.GetTimeStrByChinese(response.FeedbackTime*1000);
            replyItem.SetTimeText(time);
            replyItem.SetNameText(response.RoleName);
            replyItem.SetContent(response.FeedbackContent);
        }

    }

    #region 充值问题

    /// <summary>
    /// A null argument means a call from code, so the recharge toggle is set by hand to match; a
    /// player click has already switched it. Type 3 selects the recharge form.
    /// </summary>
    public void SetRechargeClick(GameObject obj)
    {
        if (obj == null)
        {
            btnRecharge.GetComponent<UIToggle>().Set(true);
        }
        SetQuestionView(3);
    }

    #endregion

    #region 咨询

    public void SetConsultionClick(GameObject obj)
    {
        SetQuestionView(1);
    }

    #endregion

    #region 催单

    public void SetCollectionClick(GameObject obj)
    {
        SetQuestionView(2);
    }

    #endregion

    #region 举报

    public void SetReportClick(GameObject obj)
    {
        SetQuestionView(4);
    }


    #endregion


    #endregion

    #endregion

    #region 控制显示
    /// <summary>
    /// Shows the highlight and panel of one form and hides the other three: 1 is consultation, 2
    /// collection, 3 recharge and 4 report. Any other value changes no visibility but is still
    /// passed to FeedbackLogic.
    /// </summary>
    public void SetQuestionView(int type)
    {
        switch (type)
        {
            case 3:
                btnRechargeSprite.gameObject.SetVisible(true);
                btnConsultationSprite.gameObject.SetVisible(false);
                btnCollectionSprite.gameObject.SetVisible(false);
                btnReportSprite.gameObject.SetVisible(false);

                RechargeQuestion.SetVisible(true);
                Consultation.SetVisible(false);
                Collection.SetVisible(false);
                Report.SetVisible(false);
                break;
            case 1:
                btnRechargeSprite.gameObject.SetVisible(false);
                btnConsultationSprite.gameObject.SetVisible(true);
                btnCollectionSprite.gameObject.SetVisible(false);
                btnReportSprite.gameObject.SetVisible(false);

                RechargeQuestion.SetVisible(false);
                Consultation.SetVisible(true);
                Collection.SetVisible(false);
                Report.SetVisible(false);
                break;
            case 2:
                btnRechargeSprite.gameObject.SetVisible(false);
                btnConsultationSprite.gameObject.SetVisible(false);
                btnCollectionSprite.gameObject.SetVisible(true);
                btnReportSprite.gameObject.SetVisible(false);

                RechargeQuestion.SetVisible(false);
                Consultation.SetVisible(false);
                Collection.SetVisible(true);
                Report.SetVisible(false);
                break;
            case 4:
                btnRechargeSprite.gameObject.SetVisible(false);
                btnConsultationSprite.gameObject.SetVisible(false);
                btnCollectionSprite.gameObject.SetVisible(false);
                btnReportSprite.gameObject.SetVisible(true);

                RechargeQuestion.SetVisible(false);
                Consultation.SetVisible(false);
                Collection.SetVisible(false);
                Report.SetVisible(true);
                break;
        }
        FeedbackLogic.SetQuestionType(type);
    }
    #endregion

    #region 获得1
    /// <summary>
    /// Checks year, month and day in that order and stops at the first non-numeric part with a
    /// message box and a null result. Valid parts are joined with underscores, so labels 12, 3 and
    /// 9 give 12_3_9.
    /// </summary>
    public string GetRechargeTime()
    {
        string year = lblYear.text;
        string month = lblMonth.text;
        string day = lblDay.text;

        if (!StringUtils.IsNumeric(year))
        {
            UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_CHARGE_TIME"), "!@#$%^&*()");
            return null;
        }

        if (!StringUtils.IsNumeric(month))
        {
            UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_CHARGE_TIME"), "!@#$%^&*()");
            return null;
        }

        if (!StringUtils.IsNumeric(day))
        {
            UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_CHARGE_TIME"), "!@#$%^&*()");
            return null;
        }

        return lblYear.text + "_" + lblMonth.text + "_" + lblDay.text;
    }

    /// <summary>
    /// The caller supplies the submit handling, which then reads the form through the Get methods.
    /// </summary>
    public void SetSubmitClick(System.Action action)
    {
        btnSubmitQuestion.GetComponent<UIButton>().SetClickEvent(action);
    }

    /// <summary>
    /// 充值金额
    /// </summary>
    public string GetRechargeMoney()
    {
        string money = lblRecharegeMoney.text;

        // An amount that fails StringUtils.IsNumeric yields null after a message box, so callers
        // must treat null as a stop.
        if (!StringUtils.IsNumeric(money))
        {
            UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_CHARGE_MONEY"), "!@#$%^&*()");
            return null;
        }
        return money;
    }

    /// <summary>
    /// 交易方式
    /// </summary>
    public string GetRechargeMode()
    {
        return lblRecharegeMode.text;
    }

    /// <summary>
    /// 没有获得的东西
    /// </summary>
    public string GetRechargeReward()
    {
        string reward = lblNotObtain.text;

        // An empty reward description is rejected with a message box and null.
        if (StringUtils.isEmpty(reward))
        {
            UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_CHARGE_REWARD"), "!@#$%^&*()");
            return null;
        }

        return reward;
    }

    /// <summary>
    /// The phone number is optional. An empty value is returned as it is, and a non-empty value
    /// must be numeric or the result is null.
    /// </summary>
    public string GetRechargePhone()
    {
        string phone = lblPhone.text;
        if (!StringUtils.isEmpty(phone))
        {
            if (!StringUtils.IsNumeric(phone))
            {
                UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_PHONE"), "!@#$%^&*()");
                return null;
            }
        }

        return phone;
    }

    public string GetRechargeQuestion()
    {
        string question = lblQuestionDetails.text;

        // The question text is required, and empty text gives a message box and null.
        if (StringUtils.isEmpty(question))
        {
            UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_QUESTION"), "!@#$%^&*()");
            return null;
        }    
        return lblQuestionDetails.text;
    }

    #endregion


    #region 操作

    #region 咨询问题接口

    /// <summary>
    /// Returns the label text as it is, with no check. The label holds the last popup selection.
    /// </summary>
    public string GetInternet()
    {
        return lblInternet.text;
    }

    public string GetCarrier()
    {
        return lblCarrier.text;
    }

    /// <summary>
    /// Uses the same rule as GetRechargePhone: an empty value passes and a non-empty one must be
    /// numeric.
    /// </summary>
    public string GetConsultionPhone()
    {
        string phone = lblConsultationPhone.text;
        if (!StringUtils.isEmpty(phone))
        {
            if (!StringUtils.IsNumeric(phone))
            {
                UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_PHONE"), "!@#$%^&*()");
                return null;
            }
        }
        return phone;
    }

    public string GetConsultionContent()
    {
        string question = lblConsultationQuestionDetail.text;

        // The consultation details are required and are checked the same way as the recharge
        // question.
        if (StringUtils.isEmpty(question))
        {
            UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_QUESTION"), "!@#$%^&*()");
            return null;
        }
        return lblConsultationQuestionDetail.text;
    }

    #endregion

    #region 催单问题接口

    /// <summary>
    /// Rejects empty text and text equal to the prompt that ResetQuestionView placed there, so the
    /// player must type something of their own.
    /// </summary>
    public string GetCollection()
    {
        string collection = lblCollectionInput.text;
        if (oringalText.Equals(lblCollectionInput.text) ||
            StringUtils.isEmpty(collection))
        {
            UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_COLLECTION"), "!@#$%^&*()");
            return null;
        }

        return collection;
    }

    public string GetCollectionPhone()
    {
        string phone = lblCollectionPhone.text;
        // An empty phone passes, and a non-empty one must be numeric.
        if (!StringUtils.isEmpty(phone))
        {
            if (!StringUtils.IsNumeric(phone))
            {
                UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_PHONE"), "!@#$%^&*()");
                return null;
            }
        }

        return phone;
    }

    #endregion

    #region 举报问题接口

    /// <summary>
    /// Both report fields are required. Each getter shows its own message and returns null when its
    /// field is empty.
    /// </summary>
    public string GetReportName()
    {
        string name = lblReportName.text;

        if (StringUtils.isEmpty(name))
        {
            UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_REPORT_NAME"), "!@#$%^&*()");
            return null;
        }

        return name;
    }

    public string GetReportContent()
    {
        string content = lblReportBehavior.text;

        if (StringUtils.isEmpty(content))
        {
            UIMsgBox.Show(ChineseCfgHelper.instance.GetString("INVALID_REPORT_BEHAVIOR"), "!@#$%^&*()");
            return null;
        }

        return lblReportBehavior.text;
    }

    #endregion

    #endregion

    #region 是否存在未读的回复
    /// <summary>
    /// Called once from OnBindViewElements. RedPointEvent then receives the GM_FEEDBACK node
    /// changes for btnReply.
    /// </summary>
    public void SetRedPointState()
    {
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.GM_FEEDBACK, btnReply, RedPointEvent);
    }

    /// <summary>
    /// 红点提示
    /// </summary>
    /// <param name="node"></param>
    private void RedPointEvent(RedPointNode node)
    {
        var tempObject = default(GameObject);
        // Only the GM_FEEDBACK node maps to a button. Any other type leaves tempObject null and
        // returns.
        CONFIG_RedPoint.RedPointMap.RedPointType type = node.GetNodeType();
        if (type == CONFIG_RedPoint.RedPointMap.RedPointType.GM_FEEDBACK)
        {
            tempObject = btnReply;
        }

        if (tempObject == null)
            return;

        Transform tfReddicon = tempObject.transform.Find("hotpoint");
        if (tfReddicon == null)
            return;

        // The hotpoint child follows the node's default state. SetReplyClick reads this same
        // object to decide whether to mark feedback read.
        tfReddicon.gameObject.SetActive(node.IsShow("default"));
    }
    #endregion
}
