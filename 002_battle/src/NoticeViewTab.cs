/*
 * Draws one tab in the notice list and forwards clicks on it to the notice logic. ShowItem stores
 * the notice and redraws the tab. A click hands that stored notice to
 * NoticeMainLogic.Instance().ClickTabBtn, which switches the current tab and redraws the whole
 * window.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class NoticeViewTab : MonoBehaviour
{
    private GameObject m_SelectBg;
    private GameObject m_ActivityMark;
    private GameObject m_NoticeMark;
    private GameObject m_RedPoint;
    private UILabel m_TabContent;
    private GameObject m_BtnClick;
    private NoticeMsg.tagNoticeInfo m_CurData;

    private void Awake()
    {
        GameObject gameObject = base.gameObject;
        this.m_SelectBg = gameObject.FindCom("bg_isselected");
        this.m_ActivityMark = gameObject.FindCom("Activity");
        this.m_NoticeMark = gameObject.FindCom("Discount");
        this.m_RedPoint = gameObject.FindCom("flag");
        this.m_TabContent = gameObject.FindThenScript<UILabel>("Label");
        // The tab's own object is the click target, so a click anywhere on it selects the stored
        // notice.
        this.m_BtnClick = base.gameObject;
        UIEventListener.Get(this.m_BtnClick).onClick = delegate (GameObject a)
        {
            this.ClickTabBtn();
        };
    }

    private void ClickTabBtn()
    {
        NoticeMainLogic.Instance().ClickTabBtn(this.m_CurData);
    }

    public void ShowItem(NoticeMsg.tagNoticeInfo data, bool select)
    {
        this.m_CurData = data;
        this.UpdateView(select);
    }

    private void UpdateView(bool select)
    {
        this.m_SelectBg.SetActive(select);
        // The label shows tagTitle, while the mark chosen below depends on title.
        this.m_TabContent.text = this.m_CurData.tagTitle;
        // The notice's title is compared with the text of config entry 371. A match shows the
        // Discount mark, and any other title shows the Activity mark, so exactly one of the two is
        // active.
        if (this.m_CurData.title == ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("371").Text)
        {
            this.m_ActivityMark.SetActive(false);
            this.m_NoticeMark.SetActive(true);
        }
        else
        {
            this.m_ActivityMark.SetActive(true);
            this.m_NoticeMark.SetActive(false);
        }
    }
}
