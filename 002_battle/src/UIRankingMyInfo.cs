/*
 * Fills the player's own entry on the ranking screen. InitMyInfo caches child objects and hides
 * the panel. UpdateMyInfo stores the rank type and rank info that every private method reads. It
 * shows the panel only for non-null info and then fills, in order, the rank change, the head and
 * type-specific fields, and the extra row with level, name, sex and VIP. The rankInfo property
 * returns the same field as _rankInfo. The layout depends on the rank type: glory rankings add a
 * score, the popularity ranking uses its own label, and the gang ranking swaps the head for a
 * group icon.
 */
using UnityEngine;
using NSGameData;

public class UIRankingMyInfo
{
    private GameObject m_myInfo = null;    // 返回对象  
    private GameObject m_last = null;    //  上次排名文字及图片 
    private GameObject m_playerInfo = null;    // 玩家信息  
    private GameObject m_desInfo = null;    // 战斗力或者声望 
    private GameObject goJiFen = null;   // 积分
    /// <summary>
    /// This label is visible only for POPULARITY_RANK.
    /// </summary>
    private UILabel popularityLabel;  

    private bool bIsActive;

    private eRankingType rankType;
    private RankService.RankInfo _rankInfo;

    private UITexture texHead;
    private UITable table;
    #region public
    public UIRankingMyInfo( )
    {
        
    }
    public void InitMyInfo( GameObject mGameObject)
    {
        m_myInfo = mGameObject;
        // The panel stays hidden until UpdateMyInfo receives non-null info.
        m_myInfo.SetActive( false);
        m_last = m_myInfo.transform.Find("Last").gameObject;
        m_playerInfo = m_myInfo.transform.Find("PlayerInfo").gameObject;
        m_desInfo = m_myInfo.transform.Find("DesLabel").gameObject;
        goJiFen = m_myInfo.transform.Find("JiFen").gameObject;
        
        texHead = m_myInfo.transform.Find("Head/Head").GetComponent<UITexture>();
        popularityLabel = m_myInfo.FindThenScript<UILabel>("Popularity");
    }
    public void UpdateMyInfo( eRankingType mRankType, RankService.RankInfo mRankInfo)
    {
        rankType = mRankType;
        _rankInfo = mRankInfo;

        // This must run first: with null info the panel is hidden and the fill methods are
        // skipped, since they all dereference _rankInfo.
        SetIsActive();
        if (!isActive)
        {
            return;
        }
        SetLastRank();
        SetPlayerInfo();
        SetInfoInExtraTable();
    }

    /// extra表，包括等级、性别、vip
    private void SetInfoInExtraTable()
    {
        m_playerInfo.transform.Find("extra/PlayerLevel").GetComponent<UILabel>().text = _rankInfo.level.ToString();
        m_playerInfo.transform.Find("extra/PlayerName").GetComponent<UILabel>().text = _rankInfo.heroName;
        //性别
        var sexSprite = m_playerInfo.FindCom("extra/fashion/sign");
        sexSprite.SetUserFashionIcon(_rankInfo.fashionUsage, (eSex)_rankInfo.sex);

        //VIP
        UILabel vipLabel = m_playerInfo.FindCom("extra/vip/VipLevel").GetComponent<UILabel>();
        vipLabel.text = _rankInfo.vip.ToString();
        // The label's parent is toggled, so the whole VIP group hides when vip is 0.
        vipLabel.transform.parent.gameObject.SetActive(_rankInfo.vip!= 0);

        table = m_playerInfo.FindCom("extra").GetComponent<UITable>();
        // The table is marked for relayout after the sex, VIP and text children change.
        table.repositionNow = true;
    }
    #endregion

    #region private
    
    /// <summary>
    /// The sign of rankCount gives the direction: +3 is RISE, 0 is FLAT and -2 is DROP.
    /// </summary>
    private eRankState e_rankState
    {
        get
        {
            if (_rankInfo.rankCount > 0)
            {
                return eRankState.RISE;
            }
            else if (_rankInfo.rankCount == 0)
            {
                return eRankState.FLAT;
            }
            else
            {
                return eRankState.DROP;
            }
        }
    }

    private void SetPlayerInfo()
    {
        // The score block shows only for GLORY_ALL and GLORY_ALLFRIEND and is hidden for every
        // other type.
        if (rankType == eRankingType.GLORY_ALL || rankType == eRankingType.GLORY_ALLFRIEND)
        {
            goJiFen.SetActive(true);
            goJiFen.transform.FindChild("JiFen").GetComponent<UILabel>().text = _rankInfo.score.ToString();
        }
        else
        {
            goJiFen.SetActive(false);
        }
        //头像
        if(rankType == eRankingType.GANGS_FIGHTING)
        {
            // The gang ranking clears the head texture because it shows a group icon further down
            // instead.
            texHead.mainTexture = null;
        }
        else
        {
	        texHead.mainTexture = SpriteUtil.GetHeadImageTexture(rankInfo.imageId );
        }      
        //头像框
        UISprite headBox = m_myInfo.transform.Find("Head/Quality").GetComponent<UISprite>();
        // The head frame and background are switched back on every call because the GANGS_FIGHTING
        // branch hides them. Without this they would stay hidden after switching to another type.
        headBox.gameObject.SetActive(true);
        m_myInfo.transform.Find("Head/BG").gameObject.SetActive(true);
        SpriteUtil.SetHeadFrameImage(headBox, rankInfo.headbox);
        UILabel des = m_desInfo.transform.GetComponent<UILabel>();
        UILabel desLabel = m_desInfo.transform.Find("Label").GetComponent<UILabel>();
        UITexture groupIconTex = m_myInfo.transform.Find("GroupIcon").GetComponent<UITexture>();
        // GroupIcon and People start hidden and only GANGS_FIGHTING turns them back on. The bool
        // checks skip them when the component is absent.
        if (groupIconTex)
            groupIconTex.gameObject.SetActive(false);
        UILabel people = m_myInfo.FindThenScript<UILabel>("People");
        if (people)
            people.gameObject.SetActive(false);

        popularityLabel.gameObject.SetActive(rankType == eRankingType.POPULARITY_RANK);
        switch (rankType)
        {
            case eRankingType.LEVEL_ALL:
                //等级on
                SetDesActive( false );
                break;
            case eRankingType.FIGHTING_ALL:

                // The caption text comes from CodeChineseHelper by key, and the value beside it
                // comes from the rank info field for this type.
                des.text = CodeChineseHelper.instance.GetCfg("760").Text;
                desLabel.text = rankInfo.fightingAll.ToString();

                //战斗力
                SetDesActive( true);
                break;
            case eRankingType.TEAM_FIGHTING_ALL:

                des.text = CodeChineseHelper.instance.GetCfg("766").Text;
                desLabel.text = rankInfo.fightingTeam.ToString();

                //阵容战斗力
                SetDesActive( true);
                break;
            case eRankingType.POPULARITY_RANK:
                //声望
                SetDesActive( false );
                
                popularityLabel.text = string.Format( CodeChineseHelper.instance.GetCfg("762").Text, rankInfo.popularity );
                break;
            case eRankingType.GANGS_FIGHTING:
                des.text = CodeChineseHelper.instance.GetCfg("763").Text;
                desLabel.text = rankInfo.fightingTeam.ToString();

                //帮派战斗力
                SetDesActive( true);
                if (people)
                {
                   
                    // The text is the "764" prefix followed by job, "/", and fightingAll. For
                    // example, job 12 and fightingAll 30 give the prefix plus "12/30".
                    people.text = CodeChineseHelper.instance.GetCfg("764").Text + rankInfo.job + "/" + rankInfo.fightingAll;
                    people.gameObject.SetActive(true);
                }
                var headBg = m_myInfo.transform.Find("Head/BG");
                headBg.gameObject.SetActive(false);
                headBox.gameObject.SetActive(false);
                
                if(groupIconTex)
                {
                    groupIconTex.gameObject.SetActive(true);
                    groupIconTex.mainTexture = GroupUtil.LoadGroupIcon(rankInfo.imageId);
                }
                break;
            default:
                SetDesActive( false);
                break;
        }
        // Both rank displays are hidden first so that at most one is switched on below.
        m_myInfo.transform.Find("RankSprite").gameObject.SetActive(false);
        m_myInfo.transform.Find("RankLabel").gameObject.SetActive(false);

        // Ranks above 3 show as a number. Ranks 1 to 3 use a sprite from rankLevelName at index
        // rank-1, so rank 2 gives "font_2nd". A rank of 0 or below shows neither.
        if (rankInfo.rankingLevel > 3)
        {
            m_myInfo.transform.Find("RankLabel").gameObject.SetActive(true);
            m_myInfo.transform.Find("RankLabel").GetComponent<UILabel>().text = rankInfo.rankingLevel.ToString();
        }
        else if (rankInfo.rankingLevel > 0)
        {
            m_myInfo.transform.Find("RankSprite").gameObject.SetActive(true);
            m_myInfo.transform.Find("RankSprite").GetComponent<UISprite>().spriteName = UIRankingView.rankLevelName[rankInfo.rankingLevel - 1];
        } 
        
    }

    //上次排名上升下降持平
    private void SetLastRank()
    {
        if (e_rankState == eRankState.FLAT)
        {
            m_last.SetActive(false);
        }
        else
        {
            m_last.SetActive(true);
            UILabel rankingNum = m_last.transform.Find("LastNum").GetComponent<UILabel>();
            UISprite updownSprite = m_last.transform.Find("Ect").GetComponent<UISprite>();
            // Only the size of the change is printed. Direction is shown by colour and sprite, so
            // -4 displays as a red "4" with "ect_down".
            int rankCount = rankInfo.rankCount;
            if (rankCount < 0)
            {
                rankCount = -rankCount;
            }

            rankingNum.text = rankCount.ToString();
            if (e_rankState == eRankState.DROP)
            {
                rankingNum.color = Color.red;
                updownSprite.spriteName = "ect_down";
            }
            else
            {
                rankingNum.color = Color.green;
                updownSprite.spriteName = "ect_up";
            }
        }
    }
    //声望
    private void SetDesActive(bool bDes)
    {
        m_desInfo.SetActive(bDes);
    }  
    //不显示自己的排名
    private void SetIsActive()
    {
        if (_rankInfo == null)
        {
            bIsActive = false;
        }
        else
        {
            bIsActive = true;
        }
        m_myInfo.SetActive(bIsActive);
    }
    #endregion
    #region get
    public bool isActive
    {
        get { return bIsActive; }
    }
    public RankService.RankInfo rankInfo
    {
        get {
            return _rankInfo;
        }
    }
    #endregion

    /// <summary>
    /// Only the panel reference is dropped. The other cached objects are left as they are.
    /// </summary>
    public void Destroy()
    {
        m_myInfo = null;
    }
}
