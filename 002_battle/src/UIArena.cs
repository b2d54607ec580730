/*
 * Drives the arena screen: the player's place, remaining challenge count, fight cooldown, total
 * fighting power, and up to three opponents shown both as list entries and as 3D models. Data
 * comes in through the static Show, which packs it into ViewData for InitData, or later through
 * UpdateData. OnShowView and ResetView then call Refresh, which rebuilds the enemy entries, models
 * and names before the labels. Name labels and stand sprites are placed by projecting each model
 * point through the model camera to screen space and back through another camera. The record,
 * adjust and reset buttons call handlers that outside code supplies through the setters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using NSGameData;

public class UIArena : UIBaseView
{
    /// <summary>
    /// Each created model is named with this prefix plus its slot index, for example "model_1" for
    /// the second opponent.
    /// </summary>
    private const string modelNamePrefix = "model_";

    private UIButton m_BtnBack;
    private UILabel m_LblPlace;
    private UILabel m_LblRemainCnt;
    private UILabel m_LblCdTime;
    private UIButton m_BtnReset;
    private UIButton m_BtnRank;
    private UIButton m_BtnHistoryReward;
    private UIButton m_BtnRule;
    private UIButton m_BtnRecord;
    private UIButton m_BtnExchange;
    private UIButton m_BtnAdjust;
    private Transform standUITrans1;
    private Transform standUITrans2;
    private Transform standUITrans3;
    private Transform nameLabel1;
    private Transform nameLabel2;
    private Transform nameLabel3;
    private UIButton m_BtnScore;

    private UILabel m_LblFighting;
    private GameObject modelRoot;
    private Camera m_ModelCamera;
    private Camera m_BgCamera;
    private Camera m_GameMainCamera;
    private UILabel diamondLabel;
    private Transform m_EnemyGrid;
    /// <summary>
    /// Three anchor objects under the 3D background; created models are parented to them, and
    /// dragging rotates the anchor rather than the model.
    /// </summary>
    private GameObject[] modelPointArr;
    /// <summary>
    /// Rotation of each anchor captured at bind time, before any drag, so resetAngles can restore
    /// it.
    /// </summary>
    private Vector3[] angleArr;

    /// <summary>
    /// Kept so refreshHeros and CaculateFightNum can total the player's heroes; it must be non-null
    /// before those run.
    /// </summary>
    private List<ArenaService.HeroData> m_ArenaHeroList = null;
    /// <summary>
    /// Opponent list that drives the enemy entries, the 3D models and the name labels, all in the
    /// same index order.
    /// </summary>
    private List<ArenaService.ArenaInfo> m_ArenaInfoList = null;

    private int m_place;
    private int m_maxPlace;
    /// <summary>
    /// A count of remaining challenges, not a time: it is shown as "remain/total" and a value of 0
    /// or less blocks a fight.
    /// </summary>
    private int m_remainTime;
    private int m_fighting;
    /// <summary>
    /// Any value above 0 means the cooldown is still running, which blocks ArenaFightPrepare and
    /// shows cooldown text.
    /// </summary>
    private int m_nextFightTime;

    /// <summary>
    /// Button lambdas call these directly, so each must be set through its setter before its button
    /// can be clicked.
    /// </summary>
    private Action recordHandler;
    private Action adjustHandler;
    private Action resetHandler;
    private Action cancel;

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        Mix3DUIMode = true;
    }

    protected override void OnBindViewElements()
    {
        var goRoot = this.gameObject;

        m_BtnBack = goRoot.FindThenScript<UIButton>("BtnBack");

        m_LblPlace = goRoot.FindThenScript<UILabel>("BtnLeft/Power");
        m_LblRemainCnt = goRoot.FindThenScript<UILabel>("BtnLeft/RemainCnt");
        m_LblCdTime = goRoot.FindThenScript<UILabel>("BtnLeft/CdTime");

        m_BtnReset = goRoot.FindThenScript<UIButton>("BtnLeft/BtnReset");
        m_BtnRank = goRoot.FindThenScript<UIButton>("BtnLeft/btns/BtnRank");
        m_BtnHistoryReward = goRoot.FindThenScript<UIButton>("BtnLeft/btns/Jianli");
        m_BtnRule = goRoot.FindThenScript<UIButton>("BtnLeft/btns/BtnRule");
        m_BtnRecord = goRoot.FindThenScript<UIButton>("BtnLeft/btns/BtnRecord");
        m_BtnExchange = goRoot.FindThenScript<UIButton>("BtnLeft/btns/BtnExchange");

        m_BtnAdjust = goRoot.FindThenScript<UIButton>("BtnAdjust");

        diamondLabel = goRoot.FindThenScript<UILabel>("BtnLeft/ZhuangShi/Label");

        m_LblFighting = goRoot.FindThenScript<UILabel>("TotalFighting/Fighting");

        m_BtnScore = goRoot.FindThenScript<UIButton>("BtnLeft/btns/JiFen");
        // The score button sends its request straight to the server instead of going through an
        // outside handler.
        m_BtnScore.SetClickEvent(() =>
        {
            NetMsg_Arena.SendArenaScore();
        });
        

        // Every later lookup here (model camera, model points, stand sprites, background camera)
        // searches inside this background root.
        modelRoot = Add3DModelToBackGround("Assets/UIPrefab/MainCity/Arena/Part_ModelBG.prefab");
        m_ModelCamera = modelRoot.FindCom("ModelCamera").GetComponent<Camera>();

        modelPointArr = new GameObject[3];
        angleArr = new Vector3[3];

        // Fills a slot only when its index is within the three-slot arrays; a missing child leaves
        // that slot null, and resetAngles skips null slots.
        Action<string, int> assignModel = (name, index) =>
        {
            if (index >= modelPointArr.Length)
                return;

            var go = modelRoot.FindCom(name);
            if (go != null)
            {
                modelPointArr[index] = go;
                angleArr[index] = go.transform.eulerAngles;
            }
        };
        assignModel("ModelPoint_0", 0);
        assignModel("ModelPoint_1", 1);
        assignModel("ModelPoint_2", 2);

        // Stand sprites live in the 3D background and are seen by the background camera, but name
        // labels live under this UI view; that is why the two are placed through different
        // cameras.
        standUITrans1 = modelRoot.transform.Find("Bg/BG (1)/Sprite1");
        standUITrans2 = modelRoot.transform.Find("Bg/BG (1)/Sprite2");
        standUITrans3 = modelRoot.transform.Find("Bg/BG (1)/Sprite3");
        nameLabel1 = transform.Find("MingZi/Label1");
        nameLabel2 = transform.Find("MingZi/Label2");
        nameLabel3 = transform.Find("MingZi/Label3");

        m_BgCamera = modelRoot.transform.Find("Bg/BgCamera").GetComponent<Camera>();
        m_EnemyGrid = goRoot.FindCom("TiaoZhan").transform;
        {
            UIUtility.SetButtonEventDelegate(m_BtnBack, () =>
            {
                uiManager.CloseView(ViewID.CareerArena);
            }, true);
        }
        {
            // The lambda reads resetHandler when clicked, not when bound, so a handler set after
            // binding still takes effect.
            UIUtility.SetButtonEventDelegate(m_BtnReset, () => resetHandler(), true);
        }
        {
            UIUtility.SetButtonEventDelegate(m_BtnRank, () => RankingUtils.OpenRankingByCareer(), true);
        }
        {
            UIUtility.SetButtonEventDelegate(m_BtnHistoryReward, () => ArenaMgr.instance.ReqArenaHistoryRankRewardView(), true);
        }
        {
            UIUtility.SetButtonEventDelegate(m_BtnRule, () => ShowArenaRuleView(), true);
        }
        {
            UIUtility.SetButtonEventDelegate(m_BtnRecord, () => recordHandler(), true);
        }
        {
            UIUtility.SetButtonEventDelegate(m_BtnExchange, () => StoreMgr.instance.ShowStoreView(eStoreType.ArenaStore, true), true);
        }
        {
            UIUtility.SetButtonEventDelegate(m_BtnAdjust, () => adjustHandler(), true);
        }
    }

    /// <summary>
    /// Refresh runs first to fill the data and rebuild the models, then names and stands are placed
    /// from the model point positions for the current aspect ratio.
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();
        Refresh();
        SetPlayerNameLabelPosAccordResolution();
        SetStandUIPosAccordResolution();
    }

    /// <summary>
    /// Only the 4:3 aspect changes the model camera's size here, before the base class builds the
    /// background; this needs m_ModelCamera to be bound already.
    /// </summary>
    protected override GameObject Init3DBackGround()
    {
        SetCameraAccordResolution();

        return base.Init3DBackGround();
    }

    /// <summary>
    /// Restores the anchor rotations and returns the spawned models to the pool before the base
    /// hide runs.
    /// </summary>
    protected override void OnHideView(Action callbackAction)
    {
        resetAngles();
        deleteModel();
        cancel = cancel.DoOnceNull();
        base.OnHideView(callbackAction);
    }

    /// <summary>
    /// Goes through the direct children of the background root whose names start with
    /// "ModelPoint_", ignoring case, and returns every child of each to the model pool. It
    /// therefore removes whatever CreateModel attached there.
    /// </summary>
    private void deleteModel()
    {
        if (modelRoot == null)
            return;

        modelRoot.GetAllChild().ForEach(ch =>
        {
            if (ch.name.StartsWith("ModelPoint_", true, null))
            {
                ch.GetAllChild().ForEach(go =>
                {
                    GameFramework.Pools.DeleteFromModelPool(go);
                });
            }
        });
    }

    protected override void InitUIView()
    {
        base.InitUIView();
    }

    private void SetCameraAccordResolution()
    {
        if (DeviceInfo.LocalScreenScale == DeviceInfo.eScreenScale.Scale_4v3)
        {
            m_ModelCamera.orthographicSize = 2.0f;
        }
    }

    /// <summary>
    /// The offset is added to the model point in world space before projecting. An aspect not
    /// listed keeps a zero offset; 4:3, for example, places the stand 0.4 units below the point.
    /// </summary>
    private void SetStandUIPosAccordResolution()
    {
        Vector3 posOffset = new Vector3(0f, 0f, 0f);
        switch (DeviceInfo.LocalScreenScale)
        {
            case DeviceInfo.eScreenScale.Scale_3v2:
                posOffset = new Vector3(0f, -0.3f, 0f);
                break;
            case DeviceInfo.eScreenScale.Scale_16v10:
                posOffset = new Vector3(-0.05f, -0.3f, 0f);
                break;
            case DeviceInfo.eScreenScale.Scale_16v9:
                posOffset = new Vector3(0f, -0.3f, 0f);
                break;
            case DeviceInfo.eScreenScale.Scale_4v3:
                posOffset = new Vector3(0f, -0.4f, 0f);
                break;
        }
        // Reads all three model points without a null check, so each ModelPoint child must exist
        // in the prefab.
        SetStandUIPosXAccordModel(standUITrans1, modelPointArr[0].transform, posOffset);
        SetStandUIPosXAccordModel(standUITrans2, modelPointArr[1].transform, posOffset);
        SetStandUIPosXAccordModel(standUITrans3, modelPointArr[2].transform, posOffset);
    }

    private void SetPlayerNameLabelPosAccordResolution()
    {
        // The default offset puts the name about 1.8 units above the model point and a little
        // left; only 3:2 (1.85 high) and 16:9 (no left shift) differ from it.
        Vector3 posOffset = new Vector3(-0.1f, 1.8f, 0);
        switch (DeviceInfo.LocalScreenScale)
        {
            case DeviceInfo.eScreenScale.Scale_3v2:
                posOffset = new Vector3(-0.1f, 1.85f, 0);
                break;
            case DeviceInfo.eScreenScale.Scale_16v10:
                posOffset = new Vector3(-0.1f, 1.8f, 0);
                break;
            case DeviceInfo.eScreenScale.Scale_16v9:
                posOffset = new Vector3(0f, 1.8f, 0f);
                break;
            case DeviceInfo.eScreenScale.Scale_4v3:
                posOffset = new Vector3(-0.1f, 1.8f, 0);
                break;
        }
        // Looks up the UI camera by path from the scene root; if the camera or its component is
        // missing, the labels stay where they are.
        Transform cameraTrans = this.transform.root.Find("UI Root/Camera");
        if (cameraTrans != null)
        {
            m_GameMainCamera = cameraTrans.GetComponent<Camera>();
            if (m_GameMainCamera != null)
            {
                SetNameUIPosAccordModel(nameLabel1, modelPointArr[0].transform, posOffset);
                SetNameUIPosAccordModel(nameLabel2, modelPointArr[1].transform, posOffset);
                SetNameUIPosAccordModel(nameLabel3, modelPointArr[2].transform, posOffset);
            }
        }
    }

    /// <summary>
    /// Projects the offset model point to screen space with the model camera, then back into world
    /// space with the background camera. Only x and y are copied, so the sprite keeps its own z
    /// depth, even though the name suggests only x.
    /// </summary>
    private void SetStandUIPosXAccordModel(Transform standUI, Transform model, Vector3 posOffset)
    {
        Vector3 nameLablePos = m_ModelCamera.WorldToScreenPoint(model.position + posOffset);
        nameLablePos = m_BgCamera.ScreenToWorldPoint(nameLablePos);
        standUI.position = new Vector3(nameLablePos.x, nameLablePos.y, standUI.position.z);
    }

    /// <summary>
    /// Same projection as for the stand sprites, but back through the UI camera so the label sits
    /// over the model on screen; the label keeps its z.
    /// </summary>
    private void SetNameUIPosAccordModel(Transform nameLabel, Transform model, Vector3 posOffset)
    {
        Vector3 nameLablePos = m_ModelCamera.WorldToScreenPoint(model.position + posOffset);
        nameLablePos = m_GameMainCamera.ScreenToWorldPoint(nameLablePos);
        nameLabel.position = new Vector3(nameLablePos.x, nameLablePos.y, nameLabel.position.z);
    }

    /// <summary>
    /// Old models go first so the pool is not left with duplicates, and the angles are restored
    /// last so new models face each point's starting direction.
    /// </summary>
    private void refreshModel()
    {
        deleteModel();
        CreateModel();
        resetAngles();
    }

    /// <summary>
    /// Creates at most one model per anchor and stops at the first index past the anchors or the
    /// opponent list. With two opponents, indices 0 and 1 get models, the loop breaks at 2 and the
    /// third anchor stays empty.
    /// </summary>
    private void CreateModel()
    {
        if (this.modelRoot == null)
            return;

        for (var index = 0; index < 3; index++)
        {
            if (index >= modelPointArr.Length || m_ArenaInfoList == null || index >= m_ArenaInfoList.Count)
            {
                break;
            }
            var point = modelPointArr[index];
            var info = m_ArenaInfoList[index];
            var modelId = info == null ? 0 : info.modelId;
            var model = ModelCreater.CreateRoleAndPetModelWithDefault(info.fashionUsage, modelId, point, (eCareerType)info.career, (eSex)info.sex, ID);
            ModelCreater.CreateMagicModel(model, (int)info.magicModelId);
            model.name = modelNamePrefix + index;
            GameUtil.SetMainRoleAnimation(model, eMainHeroState.IDLE);
            // info is declared inside the loop, so each model's click handler captures its own
            // opponent.
            model.SetOnClick(go =>
            {
                modelOnClick(info);
            });
            // Dragging passes the model itself; OnDragRole rotates its parent, the anchor.
            model.SetOnDrag((go, delta) => OnDragRole(go, delta));
        }
    }

    /// <summary>
    /// Asks the ranking service to open the hero info view for this opponent, using the overall
    /// fighting ranking type.
    /// </summary>
    private void modelOnClick(ArenaService.ArenaInfo info)
    {
        NetMsg_Ranking.sendMainMsg(RankService.ERankRequestType.OPEN_HERO_INFO_VIEW, (int)eRankingType.FIGHTING_ALL, info.userId);
    }

    /// <summary>
    /// Walks from the last slot down to the first, restoring each non-null anchor to its saved
    /// angles; the length check keeps index-1 inside angleArr.
    /// </summary>
    private void resetAngles()
    {
        for (var index = modelPointArr.Length; index > 0; index--)
        {
            if (index <= angleArr.Length)
            {
                var go = modelPointArr[index - 1];
                if (go != null)
                    go.transform.eulerAngles = angleArr[index - 1];
            }
        }

    }
    /// <summary>
    /// Each drag event turns the anchor a fixed 5 degrees around y, whatever the drag distance. A
    /// leftward drag (negative x) adds 5; any other delta, including 0, subtracts 5.
    /// </summary>
    private void OnDragRole(GameObject go, Vector2 delta)
    {
        if (delta.x < 0)
        {
            go.transform.parent.transform.Rotate(new Vector3(0, 5, 0));
        }
        else
        {
            go.transform.parent.Rotate(new Vector3(0, -5, 0));
        }
    }
    public void SetRecordHandler(Action func)
    {
        recordHandler = func;
    }

    public void SetAdjustHandler(Action func)
    {
        adjustHandler = func;
    }

    public void SetResetHandler(Action func)
    {
        resetHandler = func;
    }

    /// <summary>
    /// The rules view receives the current and best place along with the configured description and
    /// rule list.
    /// </summary>
    private void ShowArenaRuleView()
    {
        var arenaCfgHp = ArenaCfgHelper.Instance;

        var describeText = arenaCfgHp.GetArenaInfoConfig().describe;
        var ruleCfgList = arenaCfgHp.GetArenaRuleCfgList();
        UIArenaRules.ShowByRuleInfo(m_place, m_maxPlace, describeText, ruleCfgList);
    }

    /// <summary>
    /// The seven values are packed in the fixed order that InitData reads back by index, so the two
    /// must change together. forceResetView makes the manager reset the view on show. The returned
    /// view is null if the view found is not a UIArena.
    /// </summary>
    public static UIArena Show(int place, int maxPlace, int remainTime, int fighting, int nextFightTime, List<ArenaService.HeroData> heroList = null, List<ArenaService.ArenaInfo> enemyList = null, UIActiveEvent activeEvent = null)
    {
        var vd = new ViewData();
        vd.forceResetView = true;
        vd.data = new object[] { place, maxPlace, remainTime, fighting, nextFightTime, heroList, enemyList };
        UIManager.Instance.ShowView<UIArena>(ViewID.CareerArena, vd, activeEvent);
        return uiManager.GetView(ViewID.CareerArena) as UIArena;
    }

    /// <summary>
    /// Enemies are refreshed before the labels; refreshEnemy stores the list again, so the same
    /// list also feeds the models and names.
    /// </summary>
    public void Refresh()
    {
        refreshEnemy(m_ArenaInfoList);
        RefreshLabels();
        RefreshUICDTime(m_nextFightTime);
    }

    protected override void ResetView()
    {
        Refresh();
    }

    /// <summary>
    /// Outside code updates the reset button's look and the diamond cost label together after the
    /// arena state changes.
    /// </summary>
    public void RefreshOprationBtnAndConsumeLabel(Arena.ResetBtnType type, int cost = 0)
    {
        RefreshResetBtn(type);
        RefreshDiamondLabel(cost);
    }

    private void RefreshDiamondLabel(int value = 0)
    {
        diamondLabel.text = value.ToString();
    }

    /// <summary>
    /// Adds a UILabel to the button's Label child if none is found. Each of the three types sets a
    /// sprite and localized text; any other type leaves the button unchanged.
    /// </summary>
    private void RefreshResetBtn(Arena.ResetBtnType type)
    {
        var lbl = m_BtnReset.gameObject.FindCom("Label");
        var btnLabel = lbl.FindThenScript<UILabel>(String.Empty);
        if (btnLabel == null)
            btnLabel = lbl.AddComponent<UILabel>();
        if (type == Arena.ResetBtnType.BuyTimes)
        {
            m_BtnReset.normalSprite = "btn_04";
            btnLabel.text = CodeChineseHelper.instance.GetCfg("334").Text;
        }
        else if (type == Arena.ResetBtnType.ChangeEnemy)
        {
            m_BtnReset.normalSprite = "btn_07";
            btnLabel.text = CodeChineseHelper.instance.GetCfg("335").Text;
        }
        else if (type == Arena.ResetBtnType.ResetCDTime)
        {
            m_BtnReset.normalSprite = "btn_04";
            btnLabel.text = CodeChineseHelper.instance.GetCfg("336").Text;
        }
    }

    /// <summary>
    /// A negative total means "use the configured count", and a missing config shows 0. For
    /// example, remain 3 with a configured count of 5 shows "3/5".
    /// </summary>
    public void RefreshChallengeTimesLabel(int remainTime, int totalTime = -1)
    {
        m_remainTime = remainTime;
        if (totalTime < 0)
        {
            var arenaInfoCfg = ArenaCfgHelper.Instance.GetArenaInfoConfig();
            totalTime = arenaInfoCfg != null ? arenaInfoCfg.count : 0;
        }
        m_LblRemainCnt.text = m_remainTime + "/" + totalTime;
    }

    private void RefreshLabels()
    {
        // The place is written through a localized format template that has the number filled in;
        // AddEnemyItem uses the same template for each opponent.
        m_LblFighting.text = m_fighting.ToString();

        //remainTimes
        var arenaInfoCfg = ArenaCfgHelper.Instance.GetArenaInfoConfig();
        var totalTime = arenaInfoCfg != null ? arenaInfoCfg.count : 0;
        m_LblRemainCnt.text = m_remainTime + "/" + totalTime;

        //place
        m_LblPlace.text = String.Format(CodeChineseHelper.instance.GetCfg("337").Text, m_place.ToString());
    }

    /// <summary>
    /// Clears the opponent and hero lists so a destroyed view holds no data; returning the models
    /// to the pool happens on hide, not here.
    /// </summary>
    protected override void ViewWillDestroy()
    {
        resetAngles();
        cancel = cancel.DoOnceNull();
        m_ArenaHeroList = null;
        m_ArenaInfoList = null;
        base.ViewWillDestroy();
    }

    /// <summary>
    /// Values are unboxed by position, so a wrong type or order in Show throws an exception. The
    /// two lists use "as" and become null when absent, and CreateModel and refreshEnemyItem treat
    /// null as empty.
    /// </summary>
    protected override void InitData(ViewData viewData)
    {
        var datas = viewData == null ? null : viewData.data as object[];
        if (datas == null)
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "Arena data lost!");
            return;
        }
        m_place = (int)datas[0];
        m_maxPlace = (int)datas[1];
        m_remainTime = (int)datas[2];
        m_fighting = (int)datas[3];
        m_nextFightTime = (int)datas[4];
        m_ArenaHeroList = datas[5] as List<ArenaService.HeroData>;
        m_ArenaInfoList = datas[6] as List<ArenaService.ArenaInfo>;
    }

    /// <summary>
    /// Only stores the values; nothing on screen changes until Refresh or a show or reset runs.
    /// </summary>
    public void UpdateData(int place, int maxPlace, int remainTime, int fighting, int nextFightTime, List<ArenaService.HeroData> heroList = null, List<ArenaService.ArenaInfo> enemyList = null)
    {
        m_place = place;
        m_maxPlace = maxPlace;
        m_remainTime = remainTime;
        m_fighting = fighting;
        m_nextFightTime = nextFightTime;
        m_ArenaHeroList = heroList;
        m_ArenaInfoList = enemyList;
    }

    /// <summary>
    /// Total power is the main role's fighting value plus each hero's. For example, 1000 plus
    /// heroes of 200 and 300 gives 1500.
    /// </summary>
    private void CaculateFightNum()
    {
        m_fighting = GameData.GetAttrDatabyDataHolder(GameData.MainRole.UUID).Fighting;
        foreach (var hero in m_ArenaHeroList)
        {
            m_fighting += hero.fighting;
        }
    }

    /// <summary>
    /// Stores the time as well as showing it, so the cooldown check in ArenaFightPrepare sees the
    /// latest value; 0 or less shows the literal "naught".
    /// </summary>
    public void RefreshUICDTime(int time)
    {
        m_nextFightTime = time;
        //UI时间走动
        string CDMessage = m_nextFightTime > 0 ? TimeUtil.GetCDTime(m_nextFightTime, eCDTime.Short) : "naught";

        m_LblCdTime.text = CDMessage;
    }

    /// <summary>
    /// refreshEnemyItem has to run first because it assigns m_ArenaInfoList, which CreateModel
    /// reads.
    /// </summary>
    public void refreshEnemy(List<ArenaService.ArenaInfo> list)
    {
        refreshEnemyItem(list);
        refreshModel();
        RefreshEnemyName(list);
    }

    /// <summary>
    /// Matches the labels named Label1 to LabelN against the list by position and clears any label
    /// past the end of the list, so slots left over from a previous list show nothing.
    /// </summary>
    private void RefreshEnemyName(List<ArenaService.ArenaInfo> list)
    {
        var goMingZi = gameObject.FindCom("MingZi");
        if (goMingZi == null)
        {
            return;
        }
        var total = list == null ? 0 : list.Count;
        var childCount = goMingZi.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            var goName = GameObjectExtension.FindThenScript<UILabel>(goMingZi, "Label" + (i + 1));
            if (goName != null)
            {
                goName.text = total <= i ? string.Empty : list[i].name;
            }
        }
    }

    /// <summary>
    /// The first count grid children are filled and shown and the rest are hidden; opponents beyond
    /// the number of grid children get no entry.
    /// </summary>
    public void refreshEnemyItem(List<ArenaService.ArenaInfo> list)
    {
        m_ArenaInfoList = list;
        var count = m_ArenaInfoList == null ? 0 : m_ArenaInfoList.Count;
        for (int i = m_EnemyGrid.childCount - 1; i >= 0; i--)
        {
            var item = m_EnemyGrid.GetChild(i).gameObject;
            if (i < count)
            {
                var itemData = m_ArenaInfoList[i];
                AddEnemyItem(itemData, item);
                item.SetVisible(true);
            }
            else
            {
                item.SetVisible(false);
            }
        }
    }

    /// <summary>
    /// Fills the place and fighting labels and binds the entry's button to start fight preparation
    /// against this opponent.
    /// </summary>
    private void AddEnemyItem(ArenaService.ArenaInfo arenaInfo, GameObject item)
    {
        int diff = m_fighting - arenaInfo.fighting;
        //排名
        GameObjectExtension.FindThenScript<UILabel>(item, "PaiHang").text = string.Format(CodeChineseHelper.instance.GetCfg("337").Text, arenaInfo.place.ToString());
        //战斗力
        GameObjectExtension.FindThenScript<UILabel>(item, "ZhanDouLi/Label").text = arenaInfo.fighting.ToString();
        // 查看
        GameObjectExtension.SetClickEvent(GameObjectExtension.FindThenScript<UIButton>(item, "Button"), () =>
        {
            ArenaFightPrepare(arenaInfo);
        });
    }

    /// <summary>
    /// Clears and refills the stored list, so m_ArenaHeroList must already be non-null; the
    /// fighting total and its label are then recomputed.
    /// </summary>
    public void refreshHeros(List<ArenaService.HeroData> heros)
    {
        m_fighting = GameData.GetAttrDatabyDataHolder(GameData.MainRole.UUID).Fighting;
        m_ArenaHeroList.Clear();
        foreach (var hero in heros)
        {
            m_ArenaHeroList.Add(hero);
        }
        CaculateFightNum();

        m_LblFighting.text = m_fighting.ToString();
    }

    private void ArenaFightPrepare(ArenaService.ArenaInfo arenaInfo)
    {
        // Checks the remaining challenges first and the cooldown second, showing a tip and
        // stopping at the first that fails.
        if (m_remainTime <= 0)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("338").Text);
            return;
        }
        if (m_nextFightTime > 0)
        {
            UIMsgTips.Show(CodeChineseHelper.instance.GetCfg("339").Text);
            return;
        }

        //if fashion ( gender/career is "0", so the arena item will be null) then set gender/career from arenaInfo
        if (arenaInfo.fashionUsage != null)
        {
            arenaInfo.fashionUsage.gender = arenaInfo.sex;
            arenaInfo.fashionUsage.career = arenaInfo.career;
        }

        ArenaMgr.instance.ReqMsgArenaFightPrepare(arenaInfo.userId, arenaInfo.fashionUsage);

    }

    /// <summary>
    /// Routes each of three red-point types to the HotPoint child of its button; any other type is
    /// ignored.
    /// </summary>
    public void SetRedPointState(CONFIG_RedPoint.RedPointMap.RedPointType type, bool isShow)
    {
        //这里前端个性化处理红点显示
        if (type == CONFIG_RedPoint.RedPointMap.RedPointType.ARENA_WINDOW_BATTLE_LOG)
        {
            m_BtnRecord.gameObject.FindCom("HotPoint").SetVisible(isShow);
        }
        else if (type == CONFIG_RedPoint.RedPointMap.RedPointType.ARENA_WINDOW_SUM_POINT)
        {
            m_BtnScore.gameObject.FindCom("HotPoint").SetVisible(isShow);
        }
        else if (type == CONFIG_RedPoint.RedPointMap.RedPointType.ARENA_WINDOW_RANK_REWARD_POINT)
        {
            m_BtnHistoryReward.gameObject.FindCom("HotPoint").SetVisible(isShow);
        }
    }
}
