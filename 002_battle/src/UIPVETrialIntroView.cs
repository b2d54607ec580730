/*
 * Shows the details of one trial level in a popup: title, difficulty icon, intro, recommended
 * power, drop items, enemy heads and, when allowed, a sweep panel. ShowInfo stores the level
 * config and trial data and rebuilds all content. RefreshData later updates only the attempt count
 * and the sweep panel. The enter button checks remaining attempts and battle power before opening
 * the embattle view for this level. The sweep and enter paths both read m_TrialData, so they rely
 * on ShowInfo having stored it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameFramework;

public class UIPVETrialIntroView : UIBaseView
{
    private GameObject recommendFightRoot;
    private UILabel recommendFightPower;

    private GameObject ui;
    private UIButton m_BtnBack;
    private UIButton m_btnEnter;
    private UILabel m_LabelTitle;
    private UISprite m_Degree;
    private UILabel m_LabelIntroduce;
    private UILabel m_LabelRecommend;
    private Transform m_ListTableEnemy;
    private Transform m_ListGridItems;

    private string m_TempStar;

    private string m_EnemyCell;
    private string m_BossCell;

    private string m_GoldCell;

    private Transform emptyPanel;
    private GameObject m_SweepPanelItem;
    private SweepPanel m_SweepPanel;

    CONFIG_pve.copyLevel m_copyLevel;
    CopyTrialService.TrialData m_TrialData;
    private string m_LevelID;
    private int m_MapID;

    /// <summary>
    /// The callback receives the view cast to UIPVETrialIntroView.
    /// </summary>
    public static UIPVETrialIntroView Show(Action<UIPVETrialIntroView> recoverEvent)
    {
        var uiview = UIManager.Instance.ShowView<UIPVETrialIntroView>(ViewID.UIPVETrialIntro, (baseView) =>
        {
            recoverEvent(baseView as UIPVETrialIntroView);
        });
        return uiview;
    }

    protected override void InitUIView()
    {

    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
        ColliderEvent = null;
    }
    protected override void OnBindViewElements()
    {
        recommendFightRoot = transform.FindCom("offset/RecommendFight");
        recommendFightPower = recommendFightRoot.FindThenScript<UILabel>("number");
        // Hidden until SetRecommendedFightPower finds a positive recommended power.
        recommendFightRoot.FastVisible(false);

        ui = gameObject;
        m_BtnBack = ui.transform.Find("BtnBack").GetComponent<UIButton>();
        m_btnEnter = ui.transform.Find("offset/BtnEnter").GetComponent<UIButton>();
        m_LabelTitle = ui.transform.Find("offset/Title/LabelTitle").GetComponent<UILabel>();
        m_Degree = ui.transform.Find("offset/Title/Degree").GetComponent<UISprite>();

        m_LabelIntroduce = ui.transform.Find("offset/Info/LblIntroduce").GetComponent<UILabel>();
        m_LabelRecommend = ui.transform.Find("offset/Info/LblRecommend").GetComponent<UILabel>();
        m_ListTableEnemy = ui.transform.Find("offset/TableEnemy");
        m_ListGridItems = ui.transform.Find("offset/ItemGrid");

        // Placeholder whose local position is reused for the sweep panel.
        emptyPanel = ui.transform.Find("offset/SweepPanel");

        m_TempStar = "Assets/UIPrefab/MainCity/Copy/PART_Star.prefab";
        m_EnemyCell = "Assets/UIPrefab/MainCity/Copy/PART_EnemyHeadBtn.prefab";
        m_BossCell = "Assets/UIPrefab/MainCity/Copy/PART_BossHeadBtn.prefab";

        m_GoldCell = "Assets/UIPrefab/MainCity/Copy/PART_DropItemGold.prefab";

        EventDelegate.Add(m_BtnBack.onClick, () => { PVETrialIntroLogic.CloseShow(); });
        EventDelegate.Add(m_btnEnter.onClick, () => { OnBtnClickEnter(); });
    }

    public void ShowInfo(CONFIG_pve.copyLevel cfg, CopyTrialService.TrialData data)
    {
        // A null level config is reported, and the previous content stays as it was.
        if (cfg == null)
        {
            GameUtil.ShowError("cfg is null...");
            return;
        }
        m_copyLevel = cfg;
        m_TrialData = data;

        InitData();
    }

    void InitData()
    {
        // Old enemy and item cells are removed first, so calling ShowInfo again does not stack
        // cells.
        GameUtil.DeleteAllChild(m_ListTableEnemy.transform);
        GameUtil.DeleteAllChild(m_ListGridItems.transform);

        m_Degree.spriteName = m_copyLevel.degreeIcon;
        m_LabelIntroduce.text = m_copyLevel.intro;
        m_LabelRecommend.text = m_copyLevel.recommend;
        m_LevelID = m_copyLevel.levelID;
        // levelID must be an integer string, since int.Parse throws otherwise. If no copy config
        // exists, the intro labels are already updated but the title, items and enemies are not.
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(int.Parse(m_LevelID));

        if (copyCfg == null)
        {
            GameUtil.ShowError("copy cfg is null...");
            return;
        }
        SetRecommendedFightPower(copyCfg);

        m_MapID = copyCfg.mapID;

        m_LabelTitle.text = copyCfg.name;

        List<string[]> itemIDs = CopyCfgHelper.Instance.GetCopyItems(int.Parse(m_LevelID));

        for (int i = 0; i < itemIDs.Count; i++)
        {
            string[] ss = itemIDs[i];
            // Field 0 of each row is the item id, and rows with id 0 are skipped.
            int itemId = int.Parse(ss[0]);
            if (itemId == 0) { continue; }

            GameObject goItem = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/Common/Part_Item.prefab", ViewID.UIPVETrialIntro);
            UIUtility.AddChildToTarget(m_ListGridItems.gameObject, goItem);
            ItemNameSpace.ItemSlot slot = goItem.AddComponent<ItemNameSpace.ItemSlot>();
            ItemNameSpace.ItemShowInfo itemshowInfo = new ItemNameSpace.ItemShowInfo(true, ItemNameSpace.SlotSelectType.Green_TickOff, ItemNameSpace.SlotShowType.BASIC);
            slot.UpdateWithData(itemId, itemshowInfo, null);
        }
        m_ListGridItems.gameObject.GetComponent<UIGrid>().repositionNow = true;

        List<string> monsterIds = CopyCfgHelper.Instance.GetCopyEnemys(copyCfg.levelID);
        for (int i = 0; i < monsterIds.Count; i++)
        {
            GameObject goMonster;

            //最后一个就是boss
            if (i == monsterIds.Count - 1)
            {
                // The last id in the list gets the boss cell with HeadPic1 shown; earlier ids use
                // the enemy cell scaled to 0.8.
                goMonster = UIPoolManager.Instance.GetUIPrefab(m_BossCell, ViewID.UIPVETrialIntro);
                UIUtility.AddChildToTarget(m_ListTableEnemy.gameObject, goMonster);
                goMonster.transform.Find("HeadPic1").gameObject.SetActive(true);
            }
            else
            {
                goMonster = UIPoolManager.Instance.GetUIPrefab(m_EnemyCell, ViewID.UIPVETrialIntro);
                UIUtility.AddChildToTarget(m_ListTableEnemy.gameObject, goMonster);
                goMonster.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            }
            Monster monsterCfg = global::battle.MonsterCfgMgr.Instance.GetById(monsterIds[i]);
            // A missing monster config leaves its already-added cell without quality frame, icon,
            // stars or tips.
            if (monsterCfg == null) continue;

            goMonster.FindCom("HeadExtBox").GetComponent<UISprite>().spriteName = SpriteUtil.GetMonsterQuality(monsterCfg.qualityId);
            GameUtil.LoadHeadIcon(goMonster.FindCom("HeadPic"), monsterCfg.imageName);
            //stars
            GameObject starBox = goMonster.transform.Find("Stars").gameObject;

            UIGrid starsGrid = starBox.GetComponent<UIGrid>();
            PartStar.UpdateStarShow(starsGrid, monsterCfg.starLevel, monsterCfg.starLevel, EStarSizeType.STAR_MIDDLE);

            MonsterHeadVo monsterHeadVo = new MonsterHeadVo();
            monsterHeadVo.monsterCfg = monsterCfg;
            // isBoss comes from the monster type, not from its position, so the last cell can
            // still get normal tips.
            monsterHeadVo.isBoss = monsterCfg.type != MonsterType.SIGN_NROMAL;

            MonsterTipsLogic.AddTipsListener(goMonster.gameObject, monsterCfg.Id, monsterHeadVo.isBoss);
        }
        // The table is repositioned once all cells exist.
        m_ListTableEnemy.gameObject.GetComponent<UITable>().repositionNow = true;
        refreshSweepPanel();
    }

    /// <summary>
    /// Colors the recommended value by where the player's total fighting power falls: white within
    /// minPower to maxPower, green above maxPower, red below minPower. With min 1000, max 2000 and
    /// power 2500 it is green. Missing user data counts as 0.
    /// </summary>
    void SetRecommendedFightPower(CopyCfg curCfg)
    {
        if (curCfg.recommendedPower <= 0)
        {
            recommendFightRoot.FastVisible(false);
            return;
        }

        recommendFightRoot.FastVisible(true);

        recommendFightPower.text = curCfg.recommendedPower.ToString();
        var userTmpGameData = UserTmpGameDataHolder.Instance.get();
        int fightingAll = userTmpGameData == null ? 0 : userTmpGameData.FightingAll;
        if (curCfg.minPower <= fightingAll && fightingAll <= curCfg.maxPower)
        {
            recommendFightPower.color = Color.white;
            return;
        }
        if (curCfg.maxPower < fightingAll)
        {
            recommendFightPower.color = Color.green;
            return;
        }
        if (fightingAll < curCfg.minPower)
        {
            recommendFightPower.color = Color.red;
            return;
        }

    }

    /// <summary>
    /// Does nothing until the view is bound and trial data exists.
    /// </summary>
    public void RefreshData(int copyCount)
    {
        if (ui == null || m_TrialData == null)
        {
            return;
        }
        m_TrialData.copyCount = copyCount;
        refreshSweepPanel();
    }

    /// <summary>
    /// Shows the sweep panel when the player holds at least one sweep ticket or has VIP 1 or
    /// higher. Otherwise nothing changes, and a panel that is already shown stays.
    /// </summary>
    public void refreshSweepPanel()
    {
        //检查扫荡卷
        int num = NSGameData.GameData.Instance.GetItemCountByModelId(SweepPanel.SWEEP_TICKET_ID);
        if (num > 0)
        {
            showSweepPanel();
        }
        else
        {
            if (NSGameData.GameData.MainRole.Vip >= 1)
            {
                showSweepPanel();
            }
            else
            {
                return;
            }
        }
    }

    private void showSweepPanel()
    {
        if (ui == null)
        {
            return;
        }

        //通关才能扫荡
        if (m_TrialData.passStar == 0)
        {
            return;
        }

        // When the copy info config is missing, the level check is skipped.
        CONFIG_pve.copyInfo configInfo = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_TrialData.infoId);
        if (configInfo != null)
        {
            if (NSGameData.GameData.MainRole.Level < configInfo.sweepLv)
            {
                return;
            }
        }

        // Created once per view and placed at emptyPanel's position; later calls reuse it and only
        // refresh its count and level.
        if (m_SweepPanel == null)
        {
            GameObject go1 = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/Pve/SweepPanel.prefab", ViewID.UIPVETrialIntro);
            UIUtility.AddChildToTarget(ui, go1);
            go1.transform.localPosition = emptyPanel.localPosition;
            m_SweepPanel = new SweepPanel(go1);
        }

        m_SweepPanel.SetData(m_TrialData.copyCount, m_copyLevel.levelID);
    }

    private void OnBtnClickEnter()
    {
        // With no attempts left, text 54 is shown and entry stops.
        if (m_TrialData.copyCount <= 0)
        {
            UIMsgTips.ShowText(ChineseCfgHelper.instance.GetString("54"));
            return;
        }

        int copyCfgId = int.Parse(m_LevelID);
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyCfgId);
        Action continueCallback = () =>
        {
            TRIALEmbattleLogic.ShowView(copyCfgId, m_TrialData);
        };
        // The continue callback is also handed to CheckBattlePower; here it runs only when that
        // call returns true.
        if (CopyLevelDetailsLogic.CheckBattlePower(copyCfg, continueCallback))
        {
            continueCallback();
        }
    }
}
