/*
 * Drives one row of the ranking list. Awake caches child objects and wires both the row click and
 * the head click, and UpdateItem stores a rank type and entry and then repaints the row.
 * SetPlayerInfo first resets the optional parts: group icon, people count, popularity, score,
 * description and rank badge. Its switch on the rank type then turns back on only what that type
 * shows, so a reused row drops most parts of an earlier type. SetInfoInExtraTable fills the
 * fashion, VIP, level and name table and relayouts it. Clicks open a chat role info view for the
 * row's player, except for GANGS_FIGHTING rows and the main role's own row.
 */
using System;
using UnityEngine;

public class UIRankingItem
: MonoBehaviour
{
    eRankingType m_rankType;
    GameObject m_playerInfo;
    GameObject m_desInfo;
    UILabel popularityLabel;
    RankService
    .RankInfo m_rankInfo;
    UITable table;
    UITexture texHead;
    GameObject goJiFen;
    /// <summary>
    /// Awake caches these references before UpdateItem can use them. The row and its head image
    /// route to separate handlers that apply the same checks.
    /// </summary>
    void Awake()
    {
        m_playerInfo = transform.Find("PlayerInfo").gameObject;
        m_desInfo = transform.Find("DesLabel").gameObject;
        goJiFen = transform.Find("JiFen").gameObject;
        popularityLabel = gameObject.FindThenScript<UILabel>("Popularity");
        texHead = transform.Find("Head/Head").GetComponent<UITexture>();
        UIEventListener
        .Get(gameObject)
        .onClick = OnCheckRankingInfo;
        UIEventListener
        .Get(transform
            .Find("Head/Head").gameObject)
        .onClick = OnCheckOtherInfo;
    }
    public void UpdateItem(eRankingType mRankType, RankService
        .RankInfo rankInfo)
    {
        // Both fields must be set before the two painters run, since each of them reads them.
        m_rankType = mRankType;
        m_rankInfo = rankInfo;
        SetPlayerInfo();
        SetInfoInExtraTable();
    }
    void SetInfoInExtraTable()
    {
        GameObject go = m_playerInfo.FindCom("extra/fashion/sign");
        go.SetUserFashionIcon(m_rankInfo.fashionUsage, (eSex)m_rankInfo.sex);
        UILabel vipLabel = m_playerInfo.FindCom("extra/vip/VipLevel").GetComponent<UILabel>();
        vipLabel.text = m_rankInfo.vip.ToString();
        // The VIP object is hidden when vip is zero, but its text is written either way.
        vipLabel.transform.parent.gameObject.SetActive(m_rankInfo.vip != 0);
        table = m_playerInfo.FindCom("extra").GetComponent<UITable>();
        m_playerInfo.transform.Find("extra/PlayerLevel").GetComponent<UILabel>().text = m_rankInfo.level.ToString();
        m_playerInfo.transform.Find("extra/PlayerName").GetComponent<UILabel>().text = m_rankInfo.heroName;
        // Requests a new layout because the VIP entry's visibility and the texts may have changed.
        table.repositionNow = true;
    }
    void SetPlayerInfo()
    {
        // Gang rows show a group icon in place of a player head, so the head texture is cleared
        // for them.
        if (m_rankType == eRankingType.GANGS_FIGHTING)
        {
            texHead.mainTexture = null;
        }
        else
        {
            texHead.mainTexture = SpriteUtil.GetHeadImageTexture(m_rankInfo.imageId);
        }
        UISprite headframe = transform.Find("Head/Quality").GetComponent<UISprite>();
        // Head frame and background are turned on here because the GANGS_FIGHTING branch below
        // turns them off, and a reused row may last have shown that type.
        headframe.gameObject.SetActive(true);
        transform.Find("Head/BG").gameObject.SetActive(true);
        SpriteUtil.SetHeadFrameImage(headframe, m_rankInfo.headbox);
        UILabel descLabel = m_desInfo.transform.GetComponent<UILabel>();
        UILabel fightingLabel = m_desInfo.transform.Find("Label").GetComponent<UILabel>();
        UITexture texGroupIcon = transform.Find("GroupIcon").GetComponent<UITexture>();
        if (texGroupIcon)
        {
            texGroupIcon.gameObject.SetActive(false);
        }
        UILabel people = gameObject.FindThenScript<UILabel>("People");
        if (people)
        {
            people.gameObject.SetActive(false);
        }
        // Popularity is shown only for POPULARITY_RANK. Score, description and the rank badges
        // start hidden and are turned back on per type below.
        popularityLabel.gameObject.SetActive(m_rankType == eRankingType.POPULARITY_RANK);
        goJiFen.SetActive(false);
        SetDesActive(false);
        switch (m_rankType)
        {
            case eRankingType.FIGHTING_ALL:
                descLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("760").Text;
                fightingLabel.text = m_rankInfo.fightingAll.ToString();
                SetDesActive(true);
                break;
            case eRankingType.TEAM_FIGHTING_ALL:
                descLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("761").Text;
                fightingLabel.text = m_rankInfo.fightingTeam.ToString();
                SetDesActive(true);
                break;
            case eRankingType.GLORY_ALL:
            case eRankingType.GLORY_ALLFRIEND:
                goJiFen.SetActive(true);
                goJiFen.transform.Find("JiFen").GetComponent<UILabel>().text = m_rankInfo.score.ToString();
                break;
            case eRankingType.LEVEL_ALL:
                SetDesActive(false);
                break;
            case eRankingType.POPULARITY_RANK:
                SetDesActive(false);
                popularityLabel.text = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("762").Text, m_rankInfo.popularity);
                break;
            case eRankingType.GANGS_FIGHTING:
                descLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("763").Text;
                fightingLabel.text = m_rankInfo.fightingTeam.ToString();
                SetDesActive(true);
                if (people)
                {
                    // The people line joins the text config entry with job and fightingAll. For
                    // example, job 12 and fightingAll 30 give that text followed by "12/30".
                    people.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("764").Text + m_rankInfo.job.ToString() + "/" + m_rankInfo.fightingAll.ToString();
                    people.gameObject.SetActive(true);
                }
                transform.Find("Head/BG").gameObject.SetActive(false);
                headframe.gameObject.SetActive(false);
                texGroupIcon.gameObject.SetActive(true);
                texGroupIcon.mainTexture = GroupUtil.LoadGroupIcon(m_rankInfo.imageId);
                break;
            case eRankingType.ATHLETICS_FIGHTING:
            default:
                SetDesActive(false);
                break;
        }
        transform.Find("RankSprite").gameObject.SetActive(false);
        transform.Find("RankLabel").gameObject.SetActive(false);
        // Ranks above 3 show the number in the label. Ranks 1 to 3 show a sprite taken from
        // UIRankingView.rankLevelName at index rank minus one, so rank 2 uses entry 1. Ranks of
        // zero or below show neither.
        if (m_rankInfo.rankingLevel > 3)
        {
            transform.Find("RankLabel").gameObject.SetActive(true);
            transform.Find("RankLabel").GetComponent<UILabel>().text = m_rankInfo.rankingLevel.ToString();
        }
        else if (m_rankInfo.rankingLevel > 0)
        {
            transform.Find("RankSprite").gameObject.SetActive(true);
            transform.Find("RankSprite").GetComponent<UISprite>().spriteName = UIRankingView.rankLevelName[m_rankInfo.rankingLevel - 1];
        }
    }
    void SetDesActive(bool bDes)
    {
        m_desInfo.SetActive(bDes);
    }
    void OnCheckRankingInfo(GameObject go)
    {
        // Gang rows ignore this click, as OnCheckOtherInfo does.
        if (m_rankType == eRankingType.GANGS_FIGHTING)
        {
            return;
        }
        ClickHandler();
    }
    void OnCheckOtherInfo(GameObject go)
    {
        if (m_rankType == eRankingType.GANGS_FIGHTING)
        {
            return;
        }
        ClickHandler();
    }
    private void ClickHandler()
    {
        var uuid = NSGameData.GameData.MainRole.UUID;
        // Clicking the main role's own row does nothing.
        if (m_rankInfo.heroUUID.Equals(uuid))
        {
            return;
        }
        ChatRoleInfoData roleDat = new ChatRoleInfoData();
        roleDat.userId = m_rankInfo.heroUUID;
        roleDat.userName = m_rankInfo.heroName;
        roleDat.level = m_rankInfo.level;
        // The rank entry carries no group data, so both group fields are empty strings.
        roleDat.groupId = string.Empty;
        roleDat.groupName = string.Empty;
        roleDat.headImage = m_rankInfo.imageId;
        roleDat.headbox = m_rankInfo.headbox;
        roleDat.careerType = m_rankInfo.job;
        roleDat.switchAction = () =>
        {
            MainViewNewLogic.Instance.ShowMainView(MainViewNewOpenStateEnum.Normal);
        };
        roleDat.reportMsg = string.Empty;
        roleDat.vipLv = m_rankInfo.vip;
        roleDat.fashionUsage = m_rankInfo.fashionUsage;
        roleDat.sex = m_rankInfo.sex;
        // The power passed on is the team fighting value, not fightingAll.
        roleDat.power = m_rankInfo.fightingTeam;
        roleDat.groupNotShow = true;
        bool isShowZhanLi = false;
        // isShowZhanLi is true only for GLORY_ALL rows; every other type passes false.
        if (m_rankType == eRankingType.GLORY_ALL)
        {
            isShowZhanLi = true;
        }
        ChatRoleInfoLogic.ShowChatRoleInfoView(roleDat, isShowZhanLi);
    }
}
