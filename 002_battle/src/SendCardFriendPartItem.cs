/*
 * Fills one friend row in the gift view and handles its two gift buttons. BindElement finds the
 * head widgets and buttons and wires the clicks, so it must run before ShowItem. ShowItem stores
 * the friend, fills the icon, frame, name and level, then reads the friend's card flags from
 * FriendMonthCardInfoHolder and greys each button whose card is at maximum. Clicking a maxed card
 * shows a tip instead. Otherwise the click requests the purchase with the charge type from the
 * item stored in SendCardFriendLogic and the friend's user id as recipient.
 */
using DataSyn;
using UnityEngine;
using GameFramework;


public class SendCardFriendPartItem : MonoBehaviour
{
    private FriendService.FriendInfo m_CurData;

    private UISprite m_Border;
    private UITexture m_Icon;
    private UILabel m_Level;
    private UILabel m_Name;

    /// <summary>
    /// Cached from the last ShowItem. Both are false when the holder has no record for the friend.
    /// </summary>
    private bool m_MonthMax;
    private bool m_ExtrMax;

    private GameObject m_MonthCardBtn;
    private GameObject m_ExtrCardBtn;

    public void BindElement()
    {

        m_Border = gameObject.FindThenScript<UISprite>("Head/Frame");
        m_Icon = gameObject.FindThenScript<UITexture>("Head/Icon");
        m_Level = gameObject.FindThenScript<UILabel>("Head/Level");
        m_Name = gameObject.FindThenScript<UILabel>("Head/Name");

        m_MonthCardBtn = gameObject.FindCom("BtnGive");
        m_ExtrCardBtn = gameObject.FindCom("BtnGiveExtreme");

        UIEventListener.Get(m_MonthCardBtn).onClick = (GameObject a) =>
        {
            ClickMonthCardBtnEvent();
        };
        UIEventListener.Get(m_ExtrCardBtn).onClick = (GameObject a) =>
        {
            ClickExtrCardBtnEvent();
        };
    }

    void ClickMonthCardBtnEvent()
    {
        if (m_MonthMax)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("320").Text);
            return;
        }
        // The tier charge type comes from the item the gift flow was opened with, not from this
        // row.
        int chargeType = SendCardFriendLogic.Instance().m_CurData.GetNormalCfg().ChargeType;
        ActivityMainLogic.Instance.BuyMonthCardReq(chargeType, m_CurData.userId);
    }

    void ClickExtrCardBtnEvent()
    {
        if (m_ExtrMax)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("321").Text);
            return;
        }
        int chargeType = SendCardFriendLogic.Instance().m_CurData.GetExtrCfg().ChargeType;
        ActivityMainLogic.Instance.BuyMonthCardReq(chargeType, m_CurData.userId);
    }

    public void ShowItem(FriendService.FriendInfo data)
    {
        m_CurData = data;
        ShowView();
        ShowBtnState();
    }

    void ShowView()
    {
        m_Icon.mainTexture = SpriteUtil.GetHeadImageTexture(m_CurData.headImage);
        SpriteUtil.SetHeadFrameImage(m_Border, m_CurData.headbox);
        // The name and level labels are a config text prefix followed by the raw value.
        m_Name.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("322").Text + m_CurData.userName;
        m_Level.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + m_CurData.level;
    }

    /// <summary>
    /// The flags are recomputed on each ShowItem, so a reused row does not keep the previous
    /// friend's state.
    /// </summary>
    void SetBtnState()
    {
        FriendMonthCardInfo tFriendMonthCardInfo = FriendMonthCardInfoHolder.Instance.GetCardInfoByUserID(m_CurData.userId);
        if (tFriendMonthCardInfo != null)
        {
            m_MonthMax = tFriendMonthCardInfo.IsMonthCardMax;
            m_ExtrMax = tFriendMonthCardInfo.IsEternalCardMax;
        }
        else
        {
            m_MonthMax = false;
            m_ExtrMax = false;
        } 
    }
    void ShowBtnState()
    {
        SetBtnState();
        GameUtil.GrayBtn(m_MonthCardBtn.GetComponent<UIButton>(), m_MonthMax);
        GameUtil.GrayBtn(m_ExtrCardBtn.GetComponent<UIButton>(), m_ExtrMax);
    }
}
