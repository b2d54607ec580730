/*
 * Shows a detail panel for one ranking response. The static Show wraps the response in ViewData,
 * and InitData unpacks it into the rank type and two info records. OnBindViewElements finds the
 * team grid and the 3D role model once. Each OnShowView then fills the player info, win-count
 * state, team list and hero model from those fields. Because the info table changes size, OnUpdate
 * asks its UITable to lay out again a few frames after showing, and the close button closes this
 * view by its ViewID.
 */
using UnityEngine;

public class UIRankingDetailInfoView : GameFramework
.UIBaseView
{
    RankService
    .RankInfo rankInfo;
    RankService
    .BaseRankInfo baseRankInfo;
    UIRankingTeam rankingTeam;
    /// <summary>
    /// Set by OnShowView together with lastFrame. While it is true, OnUpdate counts frames so it
    /// can trigger one delayed table reposition.
    /// </summary>
    bool repositionNow;
    int lastFrame;
    RoleModel m_roleModel;
    RankService
    .MsgRankResponse rankResponse;
    eRankingType rankType;
    public static UIRankingDetailInfoView Show(RankService
        .MsgRankResponse rankResponse)
    {
        GameFramework
        .ViewData viewData = new GameFramework
        .ViewData();
        // The response travels as untyped data and is cast back in InitData, so the object passed
        // here must be a MsgRankResponse.
        viewData.data = rankResponse;
        return GameFramework
        .UIManager
        .Instance
        .ShowView<UIRankingDetailInfoView>(ViewID
        .RankingDetailInfo, viewData, null);
    }
    protected override void InitData(GameFramework
        .ViewData viewData)
    {
        rankResponse = viewData.data as RankService
        .MsgRankResponse;
        // The raw rankType number from the response is cast to the enum, and SetState later
        // switches on it.
        rankType = (eRankingType)rankResponse.rankType;
        rankInfo = rankResponse.myRankInfo;
        baseRankInfo = rankResponse.baseRankInfo;
    }
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        // Mixed 3D mode is turned on for this view, which shows a 3D role model in its background.
        Mix3DUIMode = true;
    }
    protected override void OnBindViewElements()
    {
        rankingTeam = new UIRankingTeam(transform
            .Find("BGBox/InfoScroll/Info/TeamGrid").gameObject);
        GameObject roleModelObj = transform.Find("HeroModel/3D_RoleModel").gameObject;
        // The role model is created once per binding and then reused. SetHero only calls
        // CreateModel on it with new data each time the view is shown.
        m_roleModel = new RoleModel(EModelSetting.RankingDetail, roleModelObj, false);
        Add3DModelToBackGround(m_roleModel.GetModelRoot());
        gameObject.FindThenScript<UIButton>("CloseBtn")
            .SetClickEvent(delegate {
            GameFramework.UIManager.Instance.CloseView(ViewID.RankingDetailInfo, null);
        });
    }
    protected override void OnShowView()
    {
        base.OnShowView();
        // The info fields and team are filled before the reposition counter is reset, so the
        // delayed layout in OnUpdate sees the final content.
        SetBaseRankInfo();
        SetState();
        SetTeam(rankResponse);
        repositionNow = true;
        lastFrame = 0;
        SetHero();
    }
    protected override void OnUpdate()
    {
        if (repositionNow)
        {
            // OnShowView resets lastFrame to 0, so the reposition fires on the fifth update after
            // showing: 0, 1, 2 and 3 are skipped and 4 fires. After that lastFrame keeps rising
            // past 4, so the branch does not fire again until the next show.
            if (lastFrame == 4)
            {
                transform.Find("BGBox/InfoScroll/Info").GetComponent<UITable>().repositionNow = true;
            }
            lastFrame++;
        }
    }
    void SetTeam(RankService
        .MsgRankResponse rankResponse)
    {
        rankingTeam.UpdateTeamList(rankResponse);
    }
    void SetState()
    {
        // Only the AREN case writes the arena win count into the label, and in every case the
        // WinCount object ends up inactive.
        switch (rankType)
        {
            case eRankingType.AREN:
                transform.Find("BGBox/InfoScroll/Info/WinCount").gameObject.SetActive(false);
                transform.Find("BGBox/InfoScroll/Info/WinCount").GetComponent<UILabel>().text = baseRankInfo.arenaWinCount.ToString();
                break;
            default:
                transform.Find("BGBox/InfoScroll/Info/WinCount").gameObject.SetActive(false);
                break;
        }
        // This is an immediate reposition request; the delayed one from OnUpdate follows once the
        // content has settled.
        transform.Find("BGBox/InfoScroll/Info").GetComponent<UITable>().repositionNow = true;
    }
    void SetHero()
    {
        transform.Find("JobIcon").GetComponent<UISprite>()
            .spriteName = RoleMgr.GetJobSpriteName(rankInfo.job);
        transform.Find("PlayerName").GetComponent<UILabel>().text = rankInfo.heroName;
        transform.Find("BGBox/InfoScroll/Info/LastRankLevel/RankLevel")
            .GetComponent<UILabel>().text = rankInfo.rankingLevel.ToString();
        RoleModelCreationData data = new RoleModelCreationData();
        data.modelId = rankInfo.modelId;
        data.fashionUsed = rankInfo.fashionUsage;
        data.gender = (eSex)rankInfo.sex;
        data.magicId = rankInfo.magicId;
        // The model data is tagged with this view's ID before the model is built.
        data.viewId = ID;
        m_roleModel.CreateModel(data, rankInfo.job);
    }
    void SetBaseRankInfo()
    {
        transform.Find("BGBox/InfoScroll/Info/PlayerInfo/Head").GetComponent<UITexture>()
            .mainTexture = SpriteUtil
            .GetHeadImageTexture(rankInfo.imageId);
        transform.Find("BGBox/InfoScroll/Info/PlayerInfo/PlayerLevel").GetComponent<UILabel>()
            .text = rankInfo.level.ToString();
        transform.Find("BGBox/InfoScroll/Info/PlayerInfo/PlayerName").GetComponent<UILabel>()
            .text = rankInfo.heroName.ToString();
        // The glory label is written only for a positive value. For zero or less it keeps whatever
        // text the prefab or an earlier show left there.
        if (baseRankInfo.glory > 0)
        {
            transform.Find("BGBox/InfoScroll/Info/PlayerInfo/zhanli/Label").GetComponent<UILabel>()
                .text = baseRankInfo.glory.ToString();
        }
        transform.Find("BGBox/InfoScroll/Info/Gangs/GangsName")
            .GetComponent<UILabel>().text = baseRankInfo.groupName;
        UISprite genderUISprite = transform.Find("BGBox/InfoScroll/Info/PlayerInfo/GeZi").GetComponent<UISprite>();
        SpriteUtil.SetHeadFrameImage(genderUISprite, rankInfo.headbox);
        Transform grid = transform.Find("BGBox/InfoScroll/Info/BaseInfo/grid");
        // Row titles come from the text config by key, while each row value goes through ToRank so
        // non-positive ranks get placeholder text.
        grid.gameObject.FindThenScript<UILabel>("jobDay").text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("756").Text;
        grid.gameObject.FindThenScript<UILabel>("jobCurrent").text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("757").Text;
        grid.Find("jobDay/label").GetComponent<UILabel>().text = ToRank(baseRankInfo.jobDay);
        grid.Find("jobCurrent/label").GetComponent<UILabel>().text = ToRank(baseRankInfo.jobCurrent);
        grid.Find("athleticsCurrent/label").GetComponent<UILabel>().text = ToRank(baseRankInfo.athleticsCurrent);
        UILabel itemFightingAll = grid.gameObject.FindThenScript<UILabel>("fightingAll");
        // The fightingAll row and its label are hidden when they are present; the checks allow the
        // prefab to lack them.
        if (itemFightingAll)
            itemFightingAll.gameObject.SetActive(false);
        Transform itemFightingAllLabelTf = grid.Find("fightingAll/label");
        if (itemFightingAllLabelTf)
            itemFightingAllLabelTf.gameObject.SetActive(false);
        grid.gameObject.FindThenScript<UILabel>("levelAll").text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("758").Text;
        grid.Find("levelAll/label").GetComponent<UILabel>().text = ToRank(baseRankInfo.levelAll);
        grid.Find("athleticsFighting/label").GetComponent<UILabel>().text = ToRank(baseRankInfo.athleticsFighting);
        grid.Find("team/label").GetComponent<UILabel>().text = ToRank(baseRankInfo.team);
        grid.Find("endless").GetComponent<UILabel>().text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("759").Text;
        grid.Find("endless/label").GetComponent<UILabel>().text = ToRank(baseRankInfo.endless);
        grid.Find("glory").gameObject.SetActive(false);
    }
    /// <summary>
    /// Formats a rank for display: any value of zero or below becomes the text config entry for key
    /// 445, otherwise the number itself. For example, 0 gives that config text and 12 gives "12".
    /// </summary>
    string ToRank(int rankLevel)
    {
        return rankLevel <= 0 ? ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("445").Text : rankLevel.ToString();
    }
    protected override void OnHideView(System.Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
    }
}
