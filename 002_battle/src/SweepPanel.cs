/*
 * Wraps a sweep panel prefab. The constructor binds the ticket label and two buttons. SetData
 * stores the remaining attempt count and the level id, rewrites the multi-sweep button text and
 * rereads the ticket count. A button click decides how many sweeps to ask for and whether to pay
 * with tickets or, after a confirm box, with diamonds. A successful reply goes to three static
 * refresh methods, and one of them reaches this panel again through the intro view.
 */
using UnityEngine;

public class SweepPanel
{
    /// <summary>
    /// This item model id is used both here and by the intro view to count sweep tickets.
    /// </summary>
    public const int SWEEP_TICKET_ID = 806001;
    UnityEngine.GameObject m_SweepPanel;
    UILabel m_LblTicketsNum;
    UnityEngine.GameObject m_BtnSweepMulti;
    UnityEngine.GameObject m_BtnSweepOne;

    string m_StrLevelID;
    int m_CopyCount;
    /// <summary>
    /// The count is kept in a field so that the diamond confirm callback, which runs later, sends
    /// the count chosen at click time.
    /// </summary>
    int m_SweepCount;

    public SweepPanel(GameObject go)
    {
        m_SweepPanel = go;
        initPanel();
    }

    void initPanel()
    {
        m_LblTicketsNum = m_SweepPanel.transform.Find("TicketsNum").gameObject.GetComponent<UILabel>();
        m_BtnSweepMulti = m_SweepPanel.transform.Find("BtnSweepMulti").gameObject;
        m_BtnSweepOne = m_SweepPanel.transform.Find("BtnSweepOne").gameObject;

        UIEventListener.Get(m_BtnSweepMulti).onClick = OnBtnClick;
        UIEventListener.Get(m_BtnSweepOne).onClick = OnBtnClick;

        updateTicketNum();
    }

    void updateTicketNum()
    {
        int count = NSGameData.GameData.Instance.GetItemCountByModelId(SWEEP_TICKET_ID);
        m_LblTicketsNum.text = count.ToString();
    }

    public void SetData(int copyCount, string strLevelID)
    {
        m_CopyCount = copyCount;
        // When attempts are left, the button text puts the count between texts 720 and 721; at
        // zero it shows text 159.
        if (m_CopyCount > 0)
        {
            m_BtnSweepMulti.transform.Find("SweepLabel").gameObject.GetComponent<UILabel>().text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("720").Text + m_CopyCount + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("721").Text;
        }
        else
        {
            m_BtnSweepMulti.transform.Find("SweepLabel").gameObject.GetComponent<UILabel>().text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("159").Text;
        }
        m_StrLevelID = strLevelID;
        updateTicketNum();
    }

    private void OnBtnClick(GameObject button)
    {
        // With no attempts left, tip 722 is shown and nothing is sent, whichever button was
        // clicked.
        if (m_CopyCount <= 0)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("722").Text);
            return;
        }

        m_SweepCount = 1;
        if (button == m_BtnSweepMulti)
        {
            // Multi-sweep uses every remaining attempt, with 1 as the floor. Zero was rejected
            // above, so this is m_CopyCount; for example, 3 attempts sweep 3 times.
            m_SweepCount = m_CopyCount <= m_SweepCount ? m_SweepCount : m_CopyCount;
        }
        else if (button == m_BtnSweepOne)
        {
            m_SweepCount = 1;
        }

        // Despite its name, this local holds the ticket count, not the attempt count.
        int copyCount = NSGameData.GameData.Instance.GetItemCountByModelId(SWEEP_TICKET_ID);

        if (copyCount <= 0)
        {
            // With no tickets, only VIP 1 or higher is offered a diamond sweep; other players get
            // no message at all.
            if (NSGameData.GameData.MainRole.Vip >= 1)
            {
                UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("723").Text + m_SweepCount + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("724").Text
                    , string.Empty, eMsgBoxType.MB_YESNO, diamondSweep);
            }

            return;
        }
        else
        {
            // No partial sweep is made: with 3 attempts and 2 tickets, multi-sweep asks for 3 and
            // stops with message 725.
            if (copyCount < m_SweepCount)
            {
                UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("725").Text, "!@#$%^&*()", eMsgBoxType.MB_OK);
                return;
            }
            Request(CopyService.ERequestType.SWEEP_LEVEL_TICKET, int.Parse(m_StrLevelID), m_SweepCount);
        }
    }

    private void diamondSweep(eMsgBoxType type)
    {
        if (type == eMsgBoxType.MB_YES)
        {
            Request(CopyService.ERequestType.SWEEP_LEVEL_DIAMOND, int.Parse(m_StrLevelID), m_SweepCount);
        }
    }

    /// <summary>
    /// Ticket and diamond sweeps share this request; battleClearingTime carries the sweep count.
    /// </summary>
    private void Request(CopyService.ERequestType requestType, int levelId, int clearCount = 1)
    {
        CopyService.MsgCopyRequest msg = new CopyService.MsgCopyRequest();
        msg.levelId = levelId;
        msg.requestType = requestType;

        msg.tagBattleData = new CopyService.TagBattleData();
        msg.tagBattleData.levelId = levelId;
        msg.tagBattleData.battleClearingTime = clearCount;

        RequestSender.SendMessage<CopyService.MsgCopyRequest, CopyService.MsgCopyResponse>(MsgDef.Command.Copy_Request_Cmd,
                                                                                           msg,
                                                                                           (cmdId, seqId, responseMsg) =>
        {
            // Only SWEEP_SUCCESS is handled, and the returned copyCount goes to all three refresh
            // methods. Any other result is ignored here.
            switch (responseMsg.eResultType)
            {
                case CopyService.EResultType.SWEEP_SUCCESS:
                    PVETrialIntroLogic.RefreshData(responseMsg.copyCount);
                    UIPVECelesTialIntroLogic.RefreshData(responseMsg.copyCount);
                    PVETrialScLogic.UpdateCopyCount(responseMsg.copyCount);
                    break;
                default:
                    break;
            }
        }
        );
    }
}
