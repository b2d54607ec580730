/*
 * Drives the embattle view. It shows the own team's magic item and power, an optional rival team,
 * the team switch toggles and a scrollable grid of the player's heroes. The chosen heroes are also
 * placed as 3D models in a scene loaded off-screen. UpdateDataAndUI takes an IEmbattleData
 * snapshot and refreshes each panel from it. Then UpdateStanceAndFetter places one cached model
 * per role template at the offsets given by BattleOffsetUtil. User actions go out as UUID strings
 * on two streams: ModelClickEvt for clicks on a model, and BottomHeadClickEvt for clicks on a grid
 * head. The auto-embattle callback also fires BottomHeadClickEvt, once for every hero it wants
 * added or taken out. OnDestory takes the models apart and returns them to the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameFramework;
using ProtoBuf;
using FRP;
using Embattle;


public sealed partial class UIEmbattle
    : BaseView<UIEmbattle, IUIEmbattle, IEmbattleData>
    , ICloseableView, IUIEmbattle
{
    #region Constants

    /// <summary>
    /// 布阵界面下焦点移动的左右偏移大小（格子宽度的百分比）
    /// </summary>
    public const int EMBATTLE_HERO_MOVE_OFFSET = 2;

    /// <summary>
    /// 布阵界面下1行最多显示几个英雄
    /// </summary>
    public const int EMBATTLE_HERO_ONE_LINE_MAX = 6;

    /// <summary>
    /// 布阵界面使用的3D场景预设路径
    /// </summary>
    private const string EMBATTLE_SCENE_POSITION_PATH = "Assets/UIPrefab/MainCity/Copy/PART_EmbattlePositionScene.prefab";

    /// <summary>
    /// 玩家头像的prefab路径
    /// </summary>
    private const string PART_HEAD_PATH
        = "Assets/UIPrefab/MainCity/RoleInfo/Role/List/Part_RoleHeadIcon.prefab";

    /// <summary>
    /// 布阵界面点击布阵时，选中的布阵位置播放的特效名称
    /// </summary>
    private const string EMBATTLE_EFFECT = "EFFECT_Embattle_Go_To_Battle";

    #endregion

    #region Fields

    /// <summary>
    /// 用于保存模型特效的字典
    /// </summary>
    private Dictionary<string, GameObject> m_ModelContainer = new Dictionary<string, GameObject>();

    /// <summary>
    /// 当前有选中英雄时产生的点击特效
    /// </summary>
    private GameObject m_CurrentGoToBattleEffect;

    /// <summary>
    /// 点击英雄模型时的底部圆环特效预设
    /// </summary>
    private GameObject m_HeroAperture;
    
    /// <summary>
    /// 布阵界面的3D场景
    /// </summary>
    private GameObject m_EmbattlePositionScene;

    /// <summary>
    /// 模型的父节点
    /// </summary>
    private GameObject m_ModelPositionPlane;

    /// <summary>
    /// 代表布阵界面3D的相机
    /// </summary>
    private Camera m_ModelCamera;

    /// <summary>
    /// 用于Update中做的委托
    /// </summary>
    private Action m_UpdateDelegate;

    /// <summary>
    /// 玩家信息栏头像prefab
    /// </summary>
    private GameObject headPartPrefab;

    /// <summary>
    /// 底部队伍头像prefab路径
    /// </summary>
    private string bottomHeadPrefab;

    /// <summary>
    /// 法宝天赋
    /// </summary>
    private UISprite attackType;

    /// <summary>
    /// 法宝名字
    /// </summary>
    private UILabel magicName;

    /// <summary>
    /// 进入布阵界面时的底部拖动条的值
    /// </summary>
    private float originOffset;

    /// <summary>
    /// 自动布阵按钮
    /// </summary>
    private UIButton m_AutoEmbattleBtn;

    #endregion

    #region Outgoing Events

    /// <summary>
    /// Fired with the UUID of the role a clicked 3D model was created for; the handler is attached
    /// in UpdateEmbattleStanceScene.
    /// </summary>
    private FRP.EventStreamPower<string> modelClickEvt;
    public FRP.IEventStream<string> ModelClickEvt { get { return this.modelClickEvt; } }

    /// <summary>
    /// Fired with a hero UUID when a bottom grid head is clicked. AutoEmbattleCallback fires it
    /// too, once for each hero that should change membership.
    /// </summary>
    private EventStreamPower<string> bottomHeadClickEvt;
    public IEventStream<string> BottomHeadClickEvt { get { return bottomHeadClickEvt; } }

    #endregion

    /// <summary>
    /// Starts the quit tween and, when the tween completes, fires dip. OnDestory runs right away,
    /// before the tween finishes, so the models are torn down while the view is still animating
    /// out.
    /// </summary>
    public void RunHideAnimation(System.Action callback)
    {
        CopyTweenHelper.QuitAnimation(
            gameObject,
            CopyTweenType.TweenPosition,
            () =>
            {
                callback = callback.DoOnceNull();
                dip.FireNonNull(null);
            });
        OnDestory();
    }


    /// <summary>
    /// 激活自动布阵按钮
    /// </summary>
    public void ActiveAutoEmbattleBtn(EventDelegate.Callback callback)
    {
        // LateBindElements passes AutoEmbattleCallback here. Other code can call this to give the
        // auto button a different callback.
        UIUtility.SetButtonEventDelegate(m_AutoEmbattleBtn, callback);
    }

    /// <summary>
    /// 自动布阵回调
    /// </summary>
    private void AutoEmbattleCallback()
    {   
        // The goal list starts with the main role, and at most five entries are collected in
        // total. The loop further down stops adding as soon as the count reaches 5.
        List<tagRoleData> autoEmbattleRoleList = new List<tagRoleData>();

        //以防万一先把主角加入布阵
        autoEmbattleRoleList.Add(NSGameData.GameData.MainRole);

        // Reads team data from the peak arena embattle logic when one exists, and otherwise from
        // the honour embattle logic.
        Embattle.EmbattleDataMgr embattleDataMgr = null;
        if (PeakArena.PeakArenaDataMgr.PeakArenaLogic.embattleLogic != null)
        {
            embattleDataMgr = PeakArena.PeakArenaDataMgr.PeakArenaLogic.embattleLogic.dataMgr;
        }
        else
        {
            embattleDataMgr = Assets.Script.UICtrl.MainCity.CommonPve.HonourEmBattleLogic.dataMgr;
        }

        var curTeamIndex = embattleDataMgr.data.curTeamIndex;
        List<tagRoleData> exceptList = new List<tagRoleData>();
        // Collects every hero placed in the other teams so that auto placement skips them. Indexes
        // 0 to 2 are read directly, so data.teams must have at least three entries.
        for (int i = 0; i < 3; i++)
        {
            if (curTeamIndex == i)
            {
                continue;
            }
            var teamInfo = embattleDataMgr.data.teams[i];
            for (int j = 0; j < teamInfo.heroIds.Count; j++)
            {
                var hero = NSGameData.GameData.Instance.GetHeroByUUId(teamInfo.heroIds[j]);
                exceptList.Add(hero);
            }
        }

        // Fills the goal list in allHeroList order with heroes that are not the main role and are
        // not in another team.
        for (int i = 0; i < embattleDataMgr.data.allHeroList.Count; i++)
        {
            if (embattleDataMgr.data.allHeroList[i].UUID == NSGameData.GameData.MainRole.UUID)
            {
                continue;
            }

            if (!exceptList.Contains(embattleDataMgr.data.allHeroList[i]))
            {
                autoEmbattleRoleList.Add(embattleDataMgr.data.allHeroList[i]);
                // With the main role already in the list, this keeps at most four other heroes.
                // Example: allHeroList [Main, A, B, C, D, E] with no exclusions gives [Main, A, B,
                // C, D].
                if (autoEmbattleRoleList.Count >= 5)
                {
                    break;
                }
            }
        }

        var curTeam = embattleDataMgr.data.teams[curTeamIndex];
        // Walks the current team from its end. A hero already in the goal list is taken off that
        // list, since it needs no event. Any other hero gets a click event. Example: team [A, X]
        // with goal [Main, A, B] fires X, then leaves [Main, B].
        for (int i = curTeam.heroIds.Count - 1; i >= 0 ; i--)
        {
            var hero = NSGameData.GameData.Instance.GetHeroByUUId(curTeam.heroIds[i]);
            if (hero.UUID == NSGameData.GameData.MainRole.UUID)
            {
                continue;
            }
            if (autoEmbattleRoleList.Contains(hero))
            {
                autoEmbattleRoleList.Remove(hero);
                continue;
            }

            (this.bottomHeadClickEvt as FRP.IEventStreamSink<string>).Fire(hero.UUID);
        }

        // Every goal hero still left is fired as a click. With the goal [Main, B] from the example
        // above, only B is fired, because the main role is skipped.
        for (int i = 0; i < autoEmbattleRoleList.Count; i++)
        {
            if (autoEmbattleRoleList[i].UUID == NSGameData.GameData.MainRole.UUID)
            {
                continue;
            }

            (this.bottomHeadClickEvt as FRP.IEventStreamSink<string>).Fire(autoEmbattleRoleList[i].UUID);
        }
    }

    #region Initialize

    /// <summary>
    /// Creates the two outgoing streams and a fresh dip after the base class has set up its own
    /// events.
    /// </summary>
    protected override void LateInitReactiveEvents()
    {
        base.LateInitReactiveEvents();

        this.modelClickEvt = FRP.EventStream.Create<string>(1, null, null);
        this.bottomHeadClickEvt = FRP.EventStream.Create<string>(1, null, null);

        this.dip = FRP.EventStream.Create<object>(1, null, null);
    }

    protected override void AfterShowView()
    {
        base.AfterShowView();

        // Plays the enter tween on the whole view after the base show logic has run.
        CopyTweenHelper.EnterAnimation(
            gameObject,
            CopyTweenType.TweenPosition,
            null);
    }

    protected override void LateClearReactiveEvents()
    {
        // Closes the outgoing streams before the base class clears its own.
        this.modelClickEvt.CloseOnceNull();
        this.bottomHeadClickEvt.CloseOnceNull();
        base.LateClearReactiveEvents();
    }

    protected override void LateBindElements()
    {
        base.LateBindElements();

        // The magic talent sprite and the magic name label are looked up here because the path
        // constants do not cover them.
        attackType = gameObject.FindThenScript<UISprite>("Adapter1/FaBao/attackType");
        magicName = gameObject.FindThenScript<UILabel>("Adapter1/FaBao/Label");

        m_AutoEmbattleBtn = gameObject.FindCom("Adapter3/SingleTeamOperate/AutoEmbattle").GetComponent<UIButton>();
        ActiveAutoEmbattleBtn(AutoEmbattleCallback);

        originOffset = 0f;

        // Player head prefab, loaded once and hidden so it stays inactive.
        headPartPrefab = AssetManager.Instance.LoadRes(PART_HEAD_PATH, typeof(GameObject)) as GameObject;
        if (headPartPrefab != null)
        {
            headPartPrefab.FastVisible(false);
        }

        GameObject embattlePositionScene = AssetManager.Instance.LoadRes
            (EMBATTLE_SCENE_POSITION_PATH, typeof(GameObject)) as GameObject;
        // If the scene prefab does not load, binding stops here. The model fields, the effect
        // templates and the four saved normal sprites then stay unset.
        if(embattlePositionScene == null)
        {
            return;
        }

        m_EmbattlePositionScene = embattlePositionScene;
        Add3DModelToBackGround(m_EmbattlePositionScene);
        // Places the 3D scene at local x = 1000, away from the UI at the origin. Its own
        // ModelCamera renders it.
        m_EmbattlePositionScene.transform.localPosition = new Vector3(1000f, 0, 0);

        Camera modelCamera = m_EmbattlePositionScene.FindThenScript<Camera>("ModelCamera");
        modelCamera.AddUICamera();

        m_ModelPositionPlane = m_EmbattlePositionScene.FindCom("ModelPlane").gameObject;
        m_ModelCamera = m_EmbattlePositionScene.FindThenScript<Camera>("ModelCamera");

        // Aperture and effect objects in the scene act as templates. AddApertureToModel and
        // SetEffectAttribute clone them onto models, and the effect template is hidden so that
        // only its clones show.
        m_HeroAperture = m_EmbattlePositionScene.FindCom("Embattle_aperture");
        m_CurrentGoToBattleEffect = m_EmbattlePositionScene.FindCom(EMBATTLE_EFFECT);
        m_CurrentGoToBattleEffect.SetActive(false);

        // The normal sprites are saved before any highlight changes them, because
        // resetBtnHightLightState compares against these copies.
        allBtnNormalSprite = allBtn.normalSprite;
        frontBtnNormalSprite = froutBtn.normalSprite;
        middleBtnNormalSprite = middleBtn.normalSprite;
        rearBtnNormalSprite = backBtn.normalSprite;

        HideBtnArrow();
    }

    #endregion

    #region View Udpate

    /// <summary>
    /// Does nothing for a null snapshot. Otherwise it refreshes magic, power, rival panel, team
    /// toggles, bottom grid, 3D stance and buttons, in that order.
    /// </summary>
    protected override void UpdateDataAndUI(IEmbattleData data)
    {
        if (data == null)
        {
            return;
        }

        UpdateMagic(data.MagicID);
        UpdatePower(data.Power);

        ITeamInfo teamInfo = data.UpTeamInfo;
        // The one-based team number is passed for display, so CurTeamIndex 0 is shown as team 1.
        UpdateUpHeroPanel(teamInfo, data.CurTeamIndex + 1);
        UpdateTeamSwitchPanel(data);
        UpdateDownHeroPanel(data);

        UpdateStanceAndFetter(data.MidTeamHeros, data.CurSelectHero);

        // A rival team, non-null UpTeamInfo, means a challenge. The last team is the one at index
        // TeamCnt - 1.
        UpdateBtns(teamInfo != null, data.CurTeamIndex >= data.TeamCnt - 1);

        var heroId = data.CurSelectHero;
        if (heroId != null)
        {
            // Plays the voice of the selected hero's template on every update that has a selected
            // hero.
            EmbattleBaseLogic.PlayHeroSound((heroId.TemplateId));
        }
    }

    private void HideBtnArrow()
    {
        allBtnArrow.gameObject.FastVisible(false);
        frontBtnArrow.gameObject.FastVisible(false);
        middleBtnArrow.gameObject.FastVisible(false);
        backBtnArrow.gameObject.FastVisible(false);
    }

    /// <summary>
    /// Resets any highlighted button, then swaps the chosen button's normal sprite to its pressed
    /// sprite and shows its arrow.
    /// </summary>
    public void HightLightBtn(EnbattleButtonEnum whichBtn)
    {
        EnbattleButtonEnum preEnum = resetBtnHightLightState();

        switch (whichBtn)
        {
            case EnbattleButtonEnum.AllBtn:
                {
                    allBtn.normalSprite = allBtn.pressedSprite;
                    allBtnArrow.gameObject.FastVisible(true);
                }
                break;
            case EnbattleButtonEnum.FrontBtn:
                {
                    froutBtn.normalSprite = froutBtn.pressedSprite;
                    frontBtnArrow.gameObject.FastVisible(true);
                }
                break;
            case EnbattleButtonEnum.MiddleBtn:
                {
                    middleBtn.normalSprite = middleBtn.pressedSprite;
                    middleBtnArrow.gameObject.FastVisible(true);
                }
                break;
            case EnbattleButtonEnum.RearBtn:
                {
                    backBtn.normalSprite = backBtn.pressedSprite;
                    backBtnArrow.gameObject.FastVisible(true);
                }
                break;
        }

        // Moving to a different filter resets the slider to originOffset, which is 0. Example: no
        // button highlighted, then FrontBtn is chosen: preEnum is AllBtn, so the slider resets.
        if(preEnum != whichBtn)
        {
            heroSlider.value = originOffset;
        }
    }

    /// <summary>
    /// Restores each button whose sprite differs from its saved normal sprite. It returns the last
    /// one found in the order All, Front, Middle, Rear, and AllBtn when none was highlighted.
    /// </summary>
    private EnbattleButtonEnum resetBtnHightLightState()
    {
        EnbattleButtonEnum enumButton = EnbattleButtonEnum.AllBtn;
        if (allBtn.normalSprite != allBtnNormalSprite)
        {
            enumButton = EnbattleButtonEnum.AllBtn;
            allBtn.normalSprite = allBtnNormalSprite;
            allBtnArrow.gameObject.FastVisible(false);
        }
        if (froutBtn.normalSprite != frontBtnNormalSprite)
        {
            enumButton = EnbattleButtonEnum.FrontBtn;
            froutBtn.normalSprite = frontBtnNormalSprite;
            frontBtnArrow.gameObject.FastVisible(false);
        }
        if (middleBtn.normalSprite != middleBtnNormalSprite)
        {
            enumButton = EnbattleButtonEnum.MiddleBtn;
            middleBtn.normalSprite = middleBtnNormalSprite;
            middleBtnArrow.gameObject.FastVisible(false);
        }
        if (backBtn.normalSprite != rearBtnNormalSprite)
        {
            enumButton = EnbattleButtonEnum.RearBtn;
            backBtn.normalSprite = rearBtnNormalSprite;
            backBtnArrow.gameObject.FastVisible(false);
        }

        return enumButton;
    }

    /// <summary>
    /// isChallenge and isLastTeam choose the buttons: last team with a rival shows fireBtn, last
    /// team with no rival shows confirmBtn, and any earlier team shows only nextTeamBtn.
    /// </summary>
    private void UpdateBtns(bool isChallenge, bool isLastTeam)
    {
        fireBtn.gameObject.SetActive(isChallenge && isLastTeam);
        confirmBtn.gameObject.SetActive(!isChallenge && isLastTeam);
        nextTeamBtn.gameObject.SetActive(!isLastTeam);
    }

    /// <summary>
    /// An unknown magic ID leaves the whole magic panel as it was, including talent sprite and
    /// name.
    /// </summary>
    private void UpdateMagic(string magicID)
    {
        tagMagicData magicData = NSGameData.GameData.Instance.GetMagicByItemID(magicID);
        if (magicData == null)
        {
            return;
        }

        Magic.MagicPart.UpdateMagicPartWithMagicItem(
            magicData, _Adapter1_FaBao_FaBao, "icon/icon", "GeZi1", "Level");

        // The talent sprite and the name are filled only when the item config resolves to a
        // MagicCfg and the widget was found in LateBindElements.
        MagicCfg config = ItemCfgHelper.instance.GetConfig(magicData.modelId) as MagicCfg;
        if(config != null)
        {
            if(attackType != null)
            {
                attackType.spriteName = RoleCfgHelper.instance.GetAttackTypeStr(config.attackType);
            }
            if (magicName != null)
            {
                magicName.text = config.name;
            }
        }
    }

    private void UpdatePower(int power)
    {
        powerLabel.text = power.ToString();
    }

    /// <summary>
    /// A null info hides the rival panel. Otherwise the panel shows the rival player, its magic and
    /// its heroes.
    /// </summary>
    private void UpdateUpHeroPanel(ITeamInfo info, int idx)
    {
        if(info == null)
        {
            _RivalTeamPanel.SetActive(false);
            return;
        }

        _RivalTeamPanel.SetActive(true);
        teamNameLabel.text = string.Format(
            CodeChineseHelper.instance.GetCfg("698").Text, idx);

        PartRoleHeadIcon headIcon = _RivalTeamPanel_UpPlayerGO.ReuseOrAdd<PartRoleHeadIcon>();
        headIcon.SetData(info.Player, true, EStarSizeType.STAR_MIDDLE2);

        // When the rival is hidden by rule, an unknown magic and four placeholder heads are shown
        // instead of the real data.
        if (info.HideByRule)
        {
            Magic.MagicPart.ShowUnknowMagic(
                _RivalTeamPanel_UpTeamMagic, "icon/icon", "Di1", "level", "Sprite");

            List<object> list = new List<object>(4);
            for (int i = 0; i < 4; i++)
            {
                list.Add(null);
            }

            upHeroTable.UpdateContainer<object, PartRoleHeadIcon>
                (list, 4, _RivalTeamPanel_UpHeroGO, (data, iconItem) => {iconItem.ShowUnKnowSprite(true);}, false);
        }
        else
        {
            Magic.MagicPart.UpdateMagicPartWithMagicModelID(
                info.EnemyMagicModelId, info.MagicLevel,
                _RivalTeamPanel_UpTeamMagic, "icon/icon", "Di1", "level");

            // All existing hero heads are hidden first, so that a rival with fewer heroes than
            // last time leaves no stale heads showing.
            for (int i = 0; i < upHeroTable.transform.childCount; i++)
            {
                GameObject go = upHeroTable.transform.GetChild(i).gameObject;
                if (null != go)
                {
                    go.SetActive(false);
                }
            }

            // Heads are reused by the name "hero_i" and cloned from the template only when
            // missing. Example: 3 heroes after 5 earlier reuse hero_0 to hero_2 and leave hero_3
            // and hero_4 hidden.
            List<IHeroData> heroList = info.Heros.ToList();
            for (int i = 0; i < heroList.Count; i++)
            {
                string name = "hero_" + i;
                GameObject go = upHeroTable.gameObject.FindCom(name);
                if (null == go)
                {
                    go = upHeroTable.gameObject.AddChildToTarget(_RivalTeamPanel_UpHeroGO.CloneGO());
                    go.name = name;
                }
                go.SetActive(true);
                PartRoleHeadIcon icon = go.ReuseOrAdd<PartRoleHeadIcon>();
                icon.SetData(heroList[i], false, EStarSizeType.STAR_MIDDLE2);
            }
            // Asks the UITable to lay out its children again, since visible children were added or
            // hidden.
            upHeroTable.repositionNow = true;
        }
    }
    
    /// <summary>
    /// Returns early when there is no data or no hero set. HeroSet.p1 is the count and p2 the
    /// heroes given to the grid.
    /// </summary>
    private void UpdateDownHeroPanel(IEmbattleData embattleData)
    {
        if (embattleData == null || embattleData.HeroSet == null)
        {
            return;
        }

        int teamId = embattleData.GetTeamIDByIndex(embattleData.CurTeamIndex);
        FP.Tuple<int, IEnumerable<IHeroData>> heroEnumerable = embattleData.HeroSet;
        // clickItem is non-null only while a head click is firing bottomHeadClickEvt. An update
        // that runs inside that fire therefore redraws only the clicked item with its new chosen
        // state and team index.
        if (null != clickItem)
        {
            bool isChosed = embattleData.IsInCurTeamOrIsMainRole(clickItemData.UUID);
            int index = embattleData.GetTeamIndex(clickItemData.TeamId);
            clickItem.UpdateWithData(clickItemData, isChosed, index);
        }
        else
        {
            downHeroGrid.UpdateContainer<IHeroData, PartHeadItem>(heroEnumerable.p2, heroEnumerable.p1,
                UIPoolManager.Instance.GetUIPrefab(
                    "Assets/UIPrefab/MainCity/Copy/PART_Hero_Head_Big.prefab",
                    ViewID.EmbattleView),
                (data, item) =>
                {
                    bool isChosed = embattleData.IsInCurTeamOrIsMainRole(data.UUID);
                    int index = embattleData.GetTeamIndex(data.TeamId);

                    item.UpdateWithData(
                        data, isChosed,
                        index);

                    // The click stores the item before firing and clears it after, so that an
                    // update made during the fire refreshes only that item.
                    item.ClickCallback = () =>
                        {
                            clickItemData = data;
                            clickItem = item;

                            (this.bottomHeadClickEvt as FRP.IEventStreamSink<string>).
                                Fire(data.UUID);

                            clickItem = null;
                            clickItemData = null;
                        };
                }, true);
        }
    }

    /// <summary>
    /// With one team or none, the switch panel is hidden and the labels and toggles are left
    /// untouched.
    /// </summary>
    private void UpdateTeamSwitchPanel(IEmbattleData data)
    {
        if(data.TeamCnt <= 1)
        {
            _Adapter2.SetActive(false);
            return;
        }
        _Adapter2.SetActive(true);

        // With no configured format, every team label becomes empty.
        string teamInfoFormat = CONFIG_chineseString.ChineseString.GetWithDefault
            ("PEAK_TEAM_NUM_0", string.Empty);
        Func<int, string> getTeamInfo = (teamIdx) =>
        {
            if(!string.IsNullOrEmpty(teamInfoFormat))
            {
                // Adds one to GetHeroCnt and uses 5 as the maximum. Example: team index 1 with
                // GetHeroCnt 3 formats with (2, 4, 5).
                var heroCnt = data.GetHeroCnt(teamIdx) + 1;
                return string.Format(teamInfoFormat, teamIdx + 1, heroCnt, 5);
            }
            return string.Empty;
        };
        this.team_0_name.text = getTeamInfo(0);
        this.team_1_name.text = getTeamInfo(1);
        this.team_2_name.text = getTeamInfo(2);

        // Turns on the toggle for the current team. A CurTeamIndex outside 0 to 2 turns none on.
        switch (data.CurTeamIndex)
        {
            case 0:
                toggle_1.value = true;
                break;
            case 1:
                toggle_2.value = true;
                break;
            case 2:
                toggle_3.value = true;
                break;
        }
    }

    #endregion

    #region DeActive

    public void OnDeactive()
    {
        
    }

    #endregion

    #region Model Related

    /// <summary>
    /// 更新布阵站位、羁绊
    /// </summary>
    public void UpdateStanceAndFetter(IEnumerable<tagRoleData> roleDataList, tagRoleData selectRoleData = null)
    {
        // Offsets are computed from the whole role list and read by position in
        // UpdateEmbattleStanceScene.
        List<battle.BattleOffset> offsetMap = battle.BattleOffsetUtil.GetRoleBattleOffset(roleDataList.ToList());
        UpdateEmbattleStanceScene(roleDataList, selectRoleData, offsetMap);
    }

    /// <summary>
    /// 更新模型站位与模型站位特效
    /// </summary>
    public void UpdateEmbattleStanceScene(IEnumerable<tagRoleData> roleDataList, tagRoleData selectRoleData, List<battle.BattleOffset> offsetMap)
    {
        // Models are cached by template ID. A role whose template has no role config gets no model
        // and does not advance offsetIndex.
        if (roleDataList == null)
        {
            return;
        }

        List<GameObject> currentUpdatedModelList = new List<GameObject>();

        int offsetIndex = 0;
        foreach (var data in roleDataList)
        {
            var localCopyHero = data;

            CONFIG_role.RoleCfg config = RoleCfgHelper.instance.GetCfg(data.TemplateId);

            if (config == null)
            {
                continue;
            }

            GameObject modelObject = null;

            // On first sight of a template, a model is created, given an aperture, cached and
            // hidden. Later updates reuse it.
            if (m_ModelContainer.ContainsKey(data.TemplateId) == false)
            {
                modelObject = CreateModel(config.modelId);
                AddApertureToModel(modelObject);
                m_ModelContainer.Add(data.TemplateId, modelObject);
                modelObject.SetActive(false);

                // The click handler keeps the UUID of the role the model was created for, because
                // it is attached only once per cached template.
                modelObject.GetEvtListener().onClick += (GameObject a) => 
                {
                    (modelClickEvt as FRP.IEventStreamSink<string>).Fire(localCopyHero.UUID);
                };
            }
            else
            {
                modelObject = m_ModelContainer[data.TemplateId];
            }

            // Orientation and scale are reset on every update, before the model is shown and
            // positioned.
            InitModelEulerAngleAndScale(modelObject);
            if (selectRoleData != null && data.UUID.Equals(selectRoleData.UUID))
            {
                SetEffectAttribute(modelObject);
            }

            currentUpdatedModelList.Add(modelObject);

            modelObject.SetActive(true);

            SetModelPosition(modelObject, offsetMap[offsetIndex]);

            offsetIndex += 1;
        }

        // Cached models not placed in this update are hidden, not destroyed, so they can be reused
        // later.
        foreach (var modelObject in m_ModelContainer)
        {
            if (currentUpdatedModelList.Contains(modelObject.Value) == false)
            {
                modelObject.Value.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The main role's model comes from RoleMgr.PlayerModel and every other model from the model
    /// pool. Returns null when no model was produced.
    /// </summary>
    private GameObject CreateModel(int modelId)
    {
        GameObject modelObject = null;
        if(modelId == NSGameData.GameData.MainRole.ModelID)
        {
            modelObject = RoleMgr.PlayerModel(m_ModelPositionPlane, ViewID.EmbattleView);
        }
        else
        {
            modelObject = ModelCreater.CreatModelFromPool(m_ModelPositionPlane, modelId);
        }
        if(!modelObject)
        {
            return null;
        }

        UnityEngine.Animator animator = modelObject.GetComponentInChildren<UnityEngine.Animator>();
        animator.Play("idle");
        // Moves the model and its children to the Default layer and starts its idle animation.
        int layerNum = LayerMask.NameToLayer("Default");
        NGUITools.SetChildLayer(modelObject.transform, layerNum);
        return modelObject;
    }

    /// <summary>
    /// Clones the aperture template under the model as "Aperture". RemoveApertureFromModel later
    /// finds it by that name.
    /// </summary>
    private void AddApertureToModel(GameObject modelObject)
    {
        GameObject hongquanGameObject = GameObject.Instantiate(m_HeroAperture);
        hongquanGameObject.name = "Aperture";
        SetParent(modelObject, hongquanGameObject);
        hongquanGameObject.SetActive(true);
    }

    private void RemoveApertureFromModel(GameObject modelObject)
    {
        GameObject heroAperture = modelObject.FindCom("Aperture");
        GameObject.Destroy(heroAperture);
    }

    private void RemoveEmbattleEffectFromModel(GameObject modelObject)
    {
        GameObject embattleEffect = modelObject.FindCom(EMBATTLE_EFFECT);
        GameObject.Destroy(embattleEffect);
    }

    /// <summary>
    /// Reuses the model's effect child or clones one from the template.
    /// </summary>
    private void SetEffectAttribute(GameObject modelObject)
    {
        GameObject embattleEffect = modelObject.FindCom(EMBATTLE_EFFECT);
        if(embattleEffect == null)
        {
            embattleEffect = GameObject.Instantiate(m_CurrentGoToBattleEffect);
            embattleEffect.name = EMBATTLE_EFFECT;
            SetParent(modelObject, embattleEffect);
        }
        // Turning it off and then on re-enables the effect each time this hero is selected.
        embattleEffect.SetActive(false);
        embattleEffect.SetActive(true);
    }

    /// <summary>
    /// Resets local position, rotation and scale, so the child sits exactly at its parent's origin.
    /// </summary>
    private void SetParent(GameObject parent, GameObject child)
    {
        Transform transform = child.transform;
        transform.parent = parent.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    private void InitModelEulerAngleAndScale(GameObject modelObject)
    {
        // Sets a world rotation of 90 degrees around y for every model.
        modelObject.transform.eulerAngles = new Vector3(0f, 90f, 0f);
        modelObject.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Ground height stays 0. Only x and z come from the battle offset.
    /// </summary>
    private void SetModelPosition(GameObject modelObject, battle.BattleOffset offset)
    {
        modelObject.transform.localPosition = new Vector3(offset.m_xp, 0f, offset.m_zp);
    }

    /// <summary>
    /// Removes the aperture and effect children before handing each model back to the pool, then
    /// empties the cache so the next update creates fresh models.
    /// </summary>
    public void OnDestory()
    {
        foreach (var modelObject in m_ModelContainer)
        {
            RemoveApertureFromModel(modelObject.Value);
            RemoveEmbattleEffectFromModel(modelObject.Value);
            GameFramework.Pools.DeleteFromModelPool(modelObject.Value);
        }
        m_ModelContainer.Clear();
    }

    public void BottomGridMoveleft()
    {
        heroSlider.value -= GetMovePercent() ;
    }

    public void BottomGridMoveRight()
    {
        heroSlider.value += GetMovePercent() ;
    }

    /// <summary>
    /// Scrolling is off when all heroes fit in one line of EMBATTLE_HERO_ONE_LINE_MAX.
    /// </summary>
    private float GetMovePercent()
    {
        var dataMgr = DataSample;
        if (dataMgr.HeroSet.p1 <= EMBATTLE_HERO_ONE_LINE_MAX)
        {
            return 0;
        }
        // The slider step grows as fewer heroes overflow the line. Example: 10 heroes give 2 / (10
        // - 6) = 0.5 per press, and 26 heroes give 0.1.
        return  EMBATTLE_HERO_MOVE_OFFSET / ((float)dataMgr.HeroSet.p1 - EMBATTLE_HERO_ONE_LINE_MAX);
    }
    #endregion

    #region Static

    /// <summary>
    /// Sets the static view ID shared by this BaseView specialization to the peak arena embattle
    /// view.
    /// </summary>
    public static void InitViewID()
    {
        BaseView<UIEmbattle, IUIEmbattle, IEmbattleData>.ViewID = ViewID.Peak_EmbattleView;
    }

    #endregion
}
