/*
 * A popup describing one celestial trial level: title, difficulty, intro text, first-clear
 * rewards, recommended heroes, the boss head with its stars, and a sweep panel. ShowInfo stores
 * the level config and trial data and rebuilds the lists through InitData. RefreshData only
 * updates the remaining attempt count and the sweep panel. The sweep panel is created lazily, then
 * reused, and appears only when the player has tickets or VIP and meets the info's sweep level.
 * The buttons call back into UIPVECelesTialIntroLogic, which holds the open view.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;

public class UIPVECelesTialIntroView : UIBaseView
{
    /// <summary>
    /// These are pool prefab paths for cells that InitData builds under the lists.
    /// </summary>
    private string m_TempStar = "Assets/UIPrefab/MainCity/Copy/PART_Star.prefab";

    private string m_MercHeadCell = "Assets/UIPrefab/MainCity/Copy/PART_MercHead.prefab";
    private string m_BossCell = "Assets/UIPrefab/MainCity/Copy/PART_BossHeadBtn.prefab";
    private string m_GoldCell = "Assets/UIPrefab/MainCity/Copy/PART_DropItemGold.prefab";


    private UnityEngine.GameObject ui;

    private UIButton m_BtnBack;
    private UIButton m_btnEnter;

    private UILabel m_LabelTitle;
    private UISprite m_Degree;
    private UILabel m_LabelBossName;
    private UILabel m_LabelIntroduce;
    private UILabel m_LabelRecommend;

    private Transform m_ListTableEnemy;
    private Transform m_ListTableHero;
    private Transform m_ListGridItems;
    private Transform emptyPanel;

    private GameObject m_SweepPanelItem;
    private SweepPanel m_SweepPanel;

    CONFIG_pve.copyLevel m_copyLevel;
    public CopyTrialService.TrialData m_TrialData ;
    /// <summary>
    /// 关卡ID
    /// </summary>
    public string m_LevelID;
    /// <summary>
    /// 地图ID
    /// </summary>
    private int m_MapID;

    public static UIPVECelesTialIntroView Show()
    {
        return UIManager.Instance.ShowView<UIPVECelesTialIntroView>(ViewID.UIPVECelesTialIntro);
    }

    protected override void InitUIView()
    {
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        ui = gameObject;
        m_BtnBack = ui.transform.Find("BtnBack").GetComponent<UIButton>();
        m_btnEnter = ui.transform.Find("offset/BtnEnter").GetComponent<UIButton>();

        m_LabelTitle = ui.transform.Find("offset/Title/LabelTitle").GetComponent<UILabel>();
        m_Degree = ui.transform.Find("offset/Title/Degree").GetComponent<UISprite>();
        m_LabelBossName = ui.transform.Find("offset/LabelBossName").GetComponent<UILabel>();
        m_LabelIntroduce = ui.transform.Find("offset/LblIntroduce").GetComponent<UILabel>();
        m_LabelRecommend = ui.transform.Find("offset/LblRecommend").GetComponent<UILabel>();

        m_ListTableEnemy = ui.transform.Find("offset/TableEnemy");
        m_ListTableHero = ui.transform.Find("offset/RecommendHeroGrid");
        m_ListGridItems = ui.transform.Find("offset/FirstPrizeGrid");

        // This placeholder node's position is copied by the sweep panel when it is created.
        emptyPanel = ui.transform.Find("SweepPanel");

        EventDelegate.Add(m_BtnBack.onClick, delegate() { UIPVECelesTialIntroLogic.CloseShow(); });
        EventDelegate.Add(m_btnEnter.onClick, delegate() { UIPVECelesTialIntroLogic.OnBtnClickEnter(); });
    }  

    #region 业务逻辑

    public void ShowInfo(CONFIG_pve.copyLevel cfg, CopyTrialService.TrialData data)
    {
        if (cfg == null)
        {
            GameUtil.ShowError("cfg is null...");
            return;
        }
        // When the same level config comes in again, nothing is rebuilt and the new data is not
        // stored, so the trial data from the earlier call stays in place.
        if (cfg.Equals(m_copyLevel))
        {
            return;
        }
        m_copyLevel = cfg;
        m_TrialData = data;
        InitData();
    }


    /// <summary>
    /// 初始化关卡进度界面
    /// </summary>
    private void InitData()
    {
        m_Degree.spriteName = m_copyLevel.degreeIcon;
        m_LabelIntroduce.text = m_copyLevel.intro;
        m_LabelRecommend.text = m_copyLevel.recommend;

        m_LevelID = m_copyLevel.levelID;
        // levelID is a string in the level config but an int key for CopyCfg.
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(int.Parse(m_LevelID));
        // Without a CopyCfg, the title and lists keep their previous contents and the sweep panel
        // is not refreshed.
        if (copyCfg == null)
        {
            GameUtil.ShowError("copy cfg is null...");
            return;
        }


        m_MapID = copyCfg.mapID;
        m_LabelTitle.text = copyCfg.name;

        // Old cells are cleared first so that reopening for another level does not stack icons.
        ClearChildren(m_ListGridItems);
        ClearChildren(m_ListTableHero);
        ClearChildren(m_ListTableEnemy);

        //显示首通奖励
        List<string[]> firstPrives = ItemUtils.GetDegreeFirstPrizeItems(m_copyLevel.firstPrize);
        // Each prize entry is read as [item id, count]; for example, {"1001","5"} shows item 1001
        // with a count of 5.
        for (int i = 0; i < firstPrives.Count; i++)
        {
            string[] prize = firstPrives[i];

            PartItemIcon temp = PartItemIcon.GetItemIcon(m_ListGridItems.transform);
            temp.bPressShowTip = true;
            temp.SetData(int.Parse(prize[0]), int.Parse(prize[1]));
        }

        UIGrid rewardGrid = m_ListGridItems.gameObject.GetComponent<UIGrid>();
        // Setting repositionNow makes the grid lay out the new children on its next update.
        rewardGrid.repositionNow = true;
      
        //显示推荐英雄
        foreach (string item in m_copyLevel.recHeroId.Split(','))
        {
            
            
            // One hero head is built per comma-separated role id. Its user data holds the id
            // string, the team and camp markers are hidden, and it gets a white quality frame.
            GameObject tmpHeroBtn = GameFramework.UIUtility.AddChildToTarget(m_ListTableHero.gameObject, 
                                                                             GameFramework.UIPoolManager.Instance.GetUIPrefab(m_MercHeadCell, ViewID.UIPVECelesTialIntro));
            tmpHeroBtn.GetComponent<tagUserData>().m_strValue = item;


            CONFIG_role.RoleCfg mCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(item);
            GameUtil.LoadHeadIcon(tmpHeroBtn.FindCom("HeadPic"), mCfg.battleIcon);
            tmpHeroBtn.transform.Find("Dui").gameObject.SetActive(false);
            tmpHeroBtn.transform.Find("camp").gameObject.SetActive(false);
            tmpHeroBtn.transform.Find("HeadBox").gameObject.GetComponent<UISprite>().spriteName = SpriteUtil.GetHeroQuality(eHeroQuality.white);
            
            string jobName = HeroMgr.GetHeroJobSpriteName(item);
            tmpHeroBtn.transform.Find("IconOfPor").GetComponent<UISprite>().spriteName = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(item).titleIcon;
        }
        m_ListTableHero.gameObject.GetComponent<UIGrid>().repositionNow = true;




        //显示Boss
        GameObject tmpEnemyBtn;
        {
            // The last id in the level's enemy list is used as the boss.
            List<string> tmpEnemyIds = CopyCfgHelper.Instance.GetCopyEnemys(copyCfg.levelID);
            tmpEnemyBtn = GameFramework.UIUtility.AddChildToTarget(m_ListTableEnemy.gameObject, GameFramework.UIPoolManager.Instance.GetUIPrefab(m_BossCell, ViewID.UIPVECelesTialIntro));
            
            Monster tmpBossCfg = battle.MonsterCfgMgr.Instance.GetById(tmpEnemyIds[tmpEnemyIds.Count - 1]);
            // With no monster config, the method returns here after the boss cell was already
            // added, which skips the boss name, the stars and the sweep panel refresh.
            if (tmpBossCfg == null)
                return;

            MonsterHeadVo tmpBossVo = new MonsterHeadVo();
            tmpBossVo.monsterCfg = tmpBossCfg;
            // isBoss is true for any monster type other than 0, and the tips listener receives
            // this flag.
            tmpBossVo.isBoss = (tmpBossCfg.type != 0);
            MonsterTipsLogic.AddTipsListener(tmpEnemyBtn.gameObject, tmpBossCfg.Id, tmpBossVo.isBoss);


            m_LabelBossName.text = tmpBossCfg.name;

            GameUtil.LoadHeadIcon(tmpEnemyBtn.FindCom("HeadPic"), tmpBossCfg.imageName);


            GameObject starParent = tmpEnemyBtn.transform.Find("Stars").gameObject;

            // One star cell is added per starLevel; for example, a starLevel of 3 adds three
            // stars.
            for (int j = 0; j < tmpBossCfg.starLevel; j++)
            {
                GameFramework.UIUtility.AddChildToTarget(starParent, GameFramework.UIPoolManager.Instance.GetUIPrefab(m_TempStar, ViewID.UIPVECelesTialIntro));
            }
            starParent.GetComponent<UIGrid>().repositionNow = true;
            m_ListTableEnemy.gameObject.GetComponent<UITable>().repositionNow = true;
        }

        refreshSweepPanel();
    }


    public void RefreshData( int copyCount )
    {
        if (ui==null || m_TrialData ==null)
        {
            return;
        }
        // Only the attempt count in the stored trial data changes; the rest of the screen stays as
        // it was built.
        m_TrialData.copyCount = copyCount;
        refreshSweepPanel();
    }

    public void refreshSweepPanel()
    {
        int itemNum = NSGameData.GameData.Instance.GetItemCountByModelId(SweepPanel.SWEEP_TICKET_ID);
        // The panel appears when the player has at least one ticket or is VIP 1 or higher; nothing
        // in this file hides a panel once it has been created.
        if (itemNum > 0 || NSGameData.GameData.MainRole.Vip >= 1)
        {
            showSweepPanel();
        }
    }

    private void showSweepPanel()
    {
        if (ui == null)
        {
            return;
        }

        CONFIG_pve.copyInfo info = CopyInfoCfgHelper.Instance.GetCopyInfoCfg(m_TrialData.infoId);
        if (info != null)
        {
            // With an info config, a main role below sweepLv gets no panel; if the config is
            // missing, this level check is skipped.
            if (NSGameData.GameData.MainRole.Level < info.sweepLv)
            {
                return;
            }       
        }

        // The prefab is loaded once and kept; the panel below is also created once per view, and
        // after that it only receives new data.
        if (m_SweepPanelItem == null)
        {
            m_SweepPanelItem = (GameObject)AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Pve/SweepPanel.prefab", typeof(GameObject));
        }
        if (m_SweepPanel == null)
        {
            GameObject panel = UIUtility.AddChildToTarget(ui, m_SweepPanelItem);
            panel.transform.localPosition = emptyPanel.localPosition;
            m_SweepPanel = new SweepPanel(panel);
        }

        // Each refresh passes the current attempt count and level id, and SetData rereads the
        // ticket count as well.
        m_SweepPanel.SetData(m_TrialData.copyCount, m_copyLevel.levelID);      
       
    }

    /// <summary>
    /// Item icons go back to the common pool they came from; other cells are taken off and
    /// destroyed, so the grid lays out only the new ones.
    /// </summary>
    private void ClearChildren(Transform parent)
    {
        // The loop runs from the last child down because each detach removes a child from the list
        // and shifts the indices that come after it.
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            Transform child = parent.GetChild(i);
            child.parent = null;
            PartItemIcon icon = child.GetComponent<PartItemIcon>();
            if (icon != null)
            {
                icon.GC();
            }
            else
            {
                Destroy(child.gameObject);
            }
        }
    }

    #endregion
}
