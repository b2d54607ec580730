/*
 * Tip panel showing one opponent's details, all read from PeakEnemyInfoData.GetEnemy: name, place,
 * group name, win count, head icon, teams, VIP level, fashion mark and fighting power. The head
 * icon uses the matching entry from ChoiceEnemyViewData's enemy list when the user id is found
 * there. Otherwise it falls back to the main role's head image. BindElements records the name
 * label's width and the extra row's position, and ShowExtraView shifts that row relative to these.
 * Because of this, repeated updates do not pile up offsets.
 */
using FP;
using FRP;

using NSGameData;

using UnityEngine;

#pragma warning disable 0169, 0649, 0067, 0414

public sealed class PeakEnemyInfoView : BaseView<PeakEnemyInfoView, IPeakEnemyInfoView, IPeakArenaData>, ICloseableView, IPeakEnemyInfoView
{
    #region Inner Field

    #endregion

    #region Private Property

    #endregion

    #region PeakEnemyInfoView Property

    // 关闭界面
    public IEventStream<object> HideEvent { get { return _HideEvt; } }
    #endregion

    #region Event Stream


    #endregion

    #region Reactive Event

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        // Applies the base class's tips property set on top of the default view properties.
        SetTipsProperty();
    }
    #endregion

    #region Override Base UI
    protected override void UpdateDataAndUI(IPeakArenaData data)
    {
        if (data == null)
        {
            return;
        }
        var enemyInfoData = data.PeakEnemyInfoData;
        var enemy = enemyInfoData.GetEnemy;
        nameLabel.text = enemy.name;
        rankLabel.text = enemy.place.ToString();
        groupNameLabel.text = enemy.groupName;
        winCntLabel.text = enemy.winCount.ToString();

        var teams = enemy.teams;
        var children = teams.Count;

        var headIcon = _offset_Enemy_Part_RoleHeadIcon.ReuseOrAdd<PartRoleHeadIcon>();
        var team0 = !teams.IsNullOrEmpty()
            ? enemy.teams[0]
            : null;
        var quality = team0 == null || team0.player == null
            ? string.Empty
            : team0.player.qualityId;
        bool nearRank = false;
        var viewData = data.ChoiceEnemyViewData;
        var enemies = viewData.Enemies;
        // Linear search by userId. The first match supplies the head data and a level caption: the
        // text of config entry "197" followed by the level.
        foreach (var item in enemies)
        {
            if (item.userId == enemy.userId)
            {
                headIcon.SetData(item, global::ViewID.Invaild);
                headIcon.SetLevelText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("197").Text + item.level);
                nearRank = true;
                break;
            }
        }
        // With no match in the current enemy list, the head shows the main role's image instead.
        if (!nearRank)
        {
            headIcon.ShowHeadImage(GameData.MainRole);
        }

        var groupCount = _offset_Group.transform.childCount;
        // Draws one TeamInfoItem per team, using teams.Count as the count, and passes each one
        // this view's id.
        _offset_Group.transform.UpdateContainer<PeakArenaService.TeamInfo, TeamInfoItem>(teams, children, (team, item) =>
        {
            item.UpdateWithInfo(team, ViewID);
        });

        // enemy.sex is cast to eSex for the fashion icon lookup.
        ShowExtraView(enemy.vip, (eSex)enemy.sex, enemy.fashionUsed, enemy.fighting);
    }

    private void ShowExtraView(int vipLevel, eSex sex, FashionService.FashionUsed fashion, int fight)
    {
        // The fashion mark is shown only for a non-null fashion with a non-zero SuitId. If no icon
        // config exists for that sex, the sprite keeps its previous name.
        if (fashion != null && fashion.SuitId != 0)
        {
            m_FashionMark.gameObject.SetActive(true);
            var fashionIconCfg = fashion.GetFashionIconCfg(sex);
            if (fashionIconCfg != null)
            {
                m_FashionMark.spriteName = fashionIconCfg.icon;
            }
        }
        else
        {
            m_FashionMark.gameObject.SetActive(false);
        }
        var realVip = vipLevel;
        // The VIP row is hidden for level 0, but its label is still written.
        m_VipObject.SetActive(realVip != 0);
        m_VipLevel.text = realVip.ToString();
        // Moves the extra row right by how much the name label has grown since binding. With a
        // bound width of 120 and a current width of 150, the row sits 30 units right of its
        // original x. The UITable is then asked to reposition its children.
        int movePosx = nameLabel.width - m_NameOriginalLength;
        m_ExtraObj.transform.localPosition = new Vector3(m_ExtraOriginalPos.x + movePosx, m_ExtraOriginalPos.y, m_ExtraOriginalPos.z);
        m_ExtraObj.GetComponent<UITable>().repositionNow = true;
        m_FightValue.text = fight.ToString();

    }


    public static void InitViewID()
    {
        ViewID = global::ViewID.UIPeakArenaEnemyInfo;
    }

    protected override void BindElements()
    {
        var gameObject = this.gameObject;
        closeBtn = gameObject.FindThenScript<UIButton>(closeBtnStr);
        _offset_Enemy_Part_RoleHeadIcon = gameObject.FindCom(_offset_Enemy_Part_RoleHeadIconStr);
        nameLabel = gameObject.FindThenScript<UILabel>(nameLabelStr);
        rankLabel = gameObject.FindThenScript<UILabel>(rankLabelStr);
        groupNameLabel = gameObject.FindThenScript<UILabel>(groupNameLabelStr);
        winCntLabel = gameObject.FindThenScript<UILabel>(winCntLabelStr);

        _offset_Group = gameObject.FindCom(_offset_GroupStr);

        m_ExtraObj = base.transform.FindCom("offset/extra");
        m_VipObject = base.transform.FindCom("offset/extra/vip");
        m_VipLevel = m_VipObject.FindThenScript<UILabel>("VipLevel");
        m_FashionMark = base.transform.FindCom("offset/extra/fashion/sign").GetComponent<UISprite>();
        m_FightValue = base.transform.FindCom("offset/Power/Label").GetComponent<UILabel>();
        // Baseline width and position are captured once here; ShowExtraView measures every shift
        // from them, so this must run before any update.
        m_NameOriginalLength = nameLabel.width;
        m_ExtraOriginalPos = m_ExtraObj.transform.localPosition;
    }
    #endregion

    #region Reactive Event

    /// event stream
    private EventStreamPower<UIButton> closeBtnEvt;

    //===============生成区====================//
    private const string closeBtnStr = "offset/BtnClose";
    private const string _offset_Enemy_Part_RoleHeadIconStr = "offset/Enemy/Part_RoleHeadIcon";
    private const string nameLabelStr = "offset/Enemy/nameLabel";
    private const string rankLabelStr = "offset/Enemy/RankLabel";
    private const string groupNameLabelStr = "offset/Enemy/GuildLabel";
    private const string winCntLabelStr = "offset/Enemy/VictoryTimes";
    private const string _offset_GroupStr = "offset/Group";

    //===============生成区====================//
    private UIButton closeBtn;
    private GameObject _offset_Enemy_Part_RoleHeadIcon;
    private UILabel nameLabel;
    private UILabel rankLabel;
    private UILabel groupNameLabel;
    private UILabel winCntLabel;
    private GameObject _offset_Group;

    private GameObject m_ExtraObj;
    private GameObject m_VipObject;
    private UILabel m_VipLevel;
    private UISprite m_FashionMark;
    private UILabel m_FightValue;

    int m_NameOriginalLength = 0;
    Vector3 m_ExtraOriginalPos;

    protected override void ClearReactiveEvents()
    {
        closeBtnEvt = closeBtnEvt.CloseOnceNull();

        dip = null;
    }

    protected override void InitReactiveEvents()
    {
        closeBtnEvt = closeBtn.GetClickEvt();

        // The close click stream is handed to AdhereStream, and the result is kept until
        // ClearReactiveEvents resets it.
        dip = closeBtnEvt.AdhereStream();
    }

    /// IEventStream
    public IEventStream<UIButton> OncloseBtnClick { get { return closeBtnEvt; } }
    #endregion

    IEventStream<object> ICloseableView.OnClose
    {
        get { return OnClose; }
    }
}
