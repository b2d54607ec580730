/*
 * Drives the last champion panel on the ranking screen. InitChampionInfo must run first: it binds
 * the child widgets and registers the worship red point. UpdateChampionInfo hides the panel for a
 * null champion; otherwise it fills the player details and sets the worship button. A worship
 * click checks the open level and worship availability before starting the worship.
 */
using UnityEngine;

public class UILastChampionInfo
{
    GameObject m_ChampionInfo;

    UILabel m_PlayerLv;
    UILabel m_PlayerName;
    UITexture m_PlayerIcon;
    UISprite m_HeadQuality;
    UIButton m_WorshipBtn;

    eRankingType rankType;
    WorshipService.WorshipInfo champoinData;
    bool isActive = false;

    public void InitChampionInfo(GameObject obj)
    {
        m_ChampionInfo = obj;
        bindElement();
    }

    void bindElement()
    {
        m_PlayerLv = m_ChampionInfo.transform.Find("PlayerInfo/extra/PlayerLevel").GetComponent<UILabel>();
        m_PlayerName = m_ChampionInfo.transform.Find("PlayerInfo/extra/PlayerName").GetComponent<UILabel>();
        m_PlayerIcon = m_ChampionInfo.transform.Find("Head/Head").GetComponent<UITexture>();
        m_HeadQuality = m_ChampionInfo.transform.Find("Head/Quality").GetComponent<UISprite>();
        m_WorshipBtn = m_ChampionInfo.transform.Find("WorshipBtn").GetComponent<UIButton>();
        //添加膜拜按钮红点
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.RANKING_ARENA_CHAMPION, m_WorshipBtn, setLastChampionRedPoint);
    }

    void setLastChampionRedPoint(InterLayer.RedPointNode node)
    {
        var redPoint = m_WorshipBtn.transform.Find("RedPoint");
        if (redPoint)
        {
            redPoint.gameObject.SetActive(node.IsShow());
        }
    }

    public void UpdateChampionInfo(eRankingType mRankType, WorshipService.WorshipInfo champion)
    {
        champoinData = champion;
        rankType = mRankType;
        // A null champion hides the whole panel and returns before any field of it is read.
        isActive = champoinData != null;
        m_ChampionInfo.SetActive(isActive);

        if (!isActive)
        {
            return;
        }
        setChampionInfo();
        checkWorshipBtn();
        GameObject fashionObj = m_ChampionInfo.FindCom("PlayerInfo/extra/fashion/sign");
        fashionObj.SetUserFashionIcon(champoinData.fashionUsage, (eSex)champoinData.sex);
        var vipLevelLabel = m_ChampionInfo.FindCom("PlayerInfo/extra/vip/VipLevel").GetComponent<UILabel>();
        vipLevelLabel.text = champion.vip.ToString();
        // The VIP group is hidden at level 0. The extra table is then repositioned so the
        // remaining items close the gap.
        vipLevelLabel.transform.parent.gameObject.SetActive(champion.vip != 0);

        UITable table = m_ChampionInfo.FindCom("PlayerInfo/extra").GetComponent<UITable>();
        table.repositionNow = true;
    }

    void setChampionInfo()
    {
        m_PlayerLv.text = champoinData.level.ToString();
        m_PlayerName.text = champoinData.userName;
        m_PlayerIcon.mainTexture = SpriteUtil.GetHeadImageTexture(champoinData.imageId);
        SpriteUtil.SetHeadFrameImage(m_HeadQuality, champoinData.headFrame);
    }

    void checkWorshipBtn()
    {
        // Only the arena ranking gets a gray state and a click handler; for other types the button
        // keeps its earlier setup.
        if (rankType == eRankingType.AREN)
        {
            if (UIWorshipDataMgr.instance.CanWorship())
            {
                GameUtil.GrayBtn(m_WorshipBtn, false);
            }
            else
            {
                GameUtil.GrayBtn(m_WorshipBtn, true);
            }
            m_WorshipBtn.SetClickEvent(SetWorshipBtnClickEvent);
        }
    }

    void SetWorshipBtnClickEvent()
    {
        // A failed open-level check shows tip 753 and stops before availability is tested.
        if (!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.WORSHIP))
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("753").Text);
            return;
        }
        if (UIWorshipDataMgr.instance.CanWorship())
        {
            // The button is grayed only in the completion callback, so it stays enabled until the
            // worship finishes.
            UIWorshipLogic.instance.StarWorship(() =>
            {
                GameUtil.GrayBtn(m_WorshipBtn, true);
            });
        }
        else
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("754").Text);
        }
    }

    public void SetActive(bool p)
    {
        m_ChampionInfo.SetActive(p);
    }
}
