/*
 * Boots a local battle sandbox from inspector fields. Awake registers the managers with AppFacade
 * and records the static instance. Start initialises the UI thread helpers and reloads all
 * configs, then runs InitWithMode in the reload callback. Both modes set battle data from the copy
 * config, fill BattleInfo and add the main role with a magic skill to team 0, and the heroes too
 * when hasEnemy is set. Edit then loads only the battle scene, while Run goes through EnterBattle
 * with the object preloader. Context-menu commands switch mode from the MainCitynew scene or end a
 * running battle back to the main city.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using MultiTasks;
using InterLayer;
using NSGameData;
using CONFIG_role;
using CONFIG_battle;
using battle;
using UnityEngine;
using UnityEngine.SceneManagement;
using DataSyn;
using LitJson;
using EquipService;

class PlotCopyData : MonoBehaviour
{
    public enum EditorMode
    {
        Edit,
        Run
    }

    private static PlotCopyData instance;

    /// <summary>
    /// Reports true when no PlotCopyData instance exists, otherwise the instance's needBattleEvent
    /// flag.
    /// </summary>
    public static bool NeedBattleDebugEvent
    {
        get
        {
            if (instance == null)
                return true;
            else
                return instance.needBattleEvent;
        }
    }

    public EditorMode mode;
    public int copyId = 110101;
    public string mainRoleId = "100001_1";
    public List<string> heroList = new List<string>();
    public int magicId = 603001;
    public int magicLevel = 1;
    public int battleTime = 90;
    public bool hasEnemy = true;
    /// <summary>
    /// Inverted into BattleInfo.NoNeedShowBattleResult: true here means the result is shown.
    /// </summary>
    public bool needBattleResult;
    public bool needBattleEvent;

    private void Awake()
    {
        AppFacade.Instance.AddManager<AssetManager>("AssetManager");
        AppFacade.Instance.AddManager<UIManager>("ViewManager");
        AppFacade.Instance.AddManager<SoundManager>("SoundManager");
        AppFacade.Instance.AddManager<ThreadManager>("ThreadManager");
        AppFacade.Instance.AddManager<UIPoolManager>("UIPoolManager");
        AppFacade.Instance.AddManager<TimerManager>("TimeManager");
        AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
        // The static instance is set last in Awake; if several objects carry this component, the
        // last one to wake wins.
        instance = this;
    }

    private void Start()
    {
        UIThreadEventMgr.InitInUIThread(() => { return this; });
        UnScaleUIThreadTimer.Init(gameObject);
        // InitWithMode runs only in the reload callback, so config lookups happen after the reload
        // completes.
        ConfigMgr.instance.ReLoadAll(() =>
        {
            this.InitWithMode();
        });
    }

    private void InitBattleData()
    {
        // Run-mode path: EnterBattle receives copyCfg.levelID, not copyId, and looks up a second
        // CopyCfg by that value to choose the scene.
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        BattleDataMgr.Instance.SetBattleData(copyCfg, 0);
        InitBaseData(copyCfg);
        InitMainRole();
        if(hasEnemy)
        InitHeros();
        EnterBattle(copyCfg.levelID, GameSceneType.MainCity);
    }

    private void EnterBattle(int copyId, GameSceneType type)
    {
        // Saves the shown views under the given scene type, stops the music and initialises the
        // preloader, then loads the scene with BattleObjectPreLoader.Load as its last callback.
        UIManager.Instance.SaveCurrentShowViews(type);
        SoundManager.Instance.StopBgSound();
        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
        BattleObjectPreLoader.InitPreLoader();
        InterLayer.LoadSceneLogic.Show(copyCfg.battleSceneID, true, null, null, BattleObjectPreLoader.Load);
    }

    private void InitBaseData(CopyCfg cfg)
    {
        // The loop runs once, adding item 1 with count 1; it appends to m_ItemList without
        // clearing it, while m_UpHeroID is replaced.
        for (int i = 0; i < 1; i++)
        {
            TagItemInfo item = new TagItemInfo();
            item.itemID = 1 + i;
            item.itemNum = 1;
            BattleInfo.Instance.m_ItemList.Add(item);
        }
        BattleInfo.Instance.m_UpHeroID = new List<string>();
        BattleInfo.Instance.CopyID = copyId;
        BattleInfo.Instance.SceneType = BattleSceneType.PVE_NORMAL_LOCAL;
        BattleInfo.Instance.BattleTime = battleTime;
        BattleInfo.Instance.NoNeedShowBattleResult = needBattleResult ? false : true;
    }

    private void InitMainRole()
    {
        // Builds the magic's attribute list: id 2 takes magicLevel as text, ids 3 and 1 fixed
        // values.
        List<EquipAttrData> magicSkillAttrList = new List<EquipAttrData>();
        EquipAttrData attrData2_Typeid2 = new EquipAttrData();
        attrData2_Typeid2.AttrId = 2;
        attrData2_Typeid2.AttValue = magicLevel.ToString();
        magicSkillAttrList.Add(attrData2_Typeid2);
        EquipAttrData attrData3 = new EquipAttrData();
        attrData3.AttrId = 3;
        attrData3.AttValue = "1";
        magicSkillAttrList.Add(attrData3);
        EquipAttrData attrData1 = new EquipAttrData();
        attrData1.AttrId = 1;
        attrData1.AttValue = "0";
        magicSkillAttrList.Add(attrData1);
        tagMagicData magicData = new tagMagicData(magicId, magicSkillAttrList); 
        // The main role comes from the mainRoleId template, is flagged true and takes slot 0 of
        // team 0.
        RoleCfg cfg = RoleCfgHelper.instance.GetByTemplateID(mainRoleId);
        battle.BattleRoleData roleData = new battle.BattleRoleData(cfg, true, 0, battle.FightForceFactory.CreateRoleFightForce(cfg), magicData);
        BattleRoleControl.Instance.AddRoleDataToOurTeam(0, roleData);
        CONFIG_battle.skillEffect effect = battle.SkillEffectCfgMgr.Instance.GetById(magicData.m_sMaigcSkillId);
    }

    private void InitHeros()
    {
        // Empty ids and unknown templates are skipped, but the slot stays 1 + list index, so ["",
        // "x"] puts x in slot 2; heroes join team 0 as well.
        for (int i = 0, count = this.heroList.Count; i < count; i++)
        {
            string heroId = this.heroList[i];
            if (string.IsNullOrEmpty(heroId))
            {
                continue;
            }
            RoleCfg cfg = RoleCfgHelper.instance.GetByTemplateID(heroId);
            if (cfg == null)
            {
                continue;
            }
            battle.BattleRoleData roleData = new battle.BattleRoleData(cfg, false, 1 + i, battle.FightForceFactory.CreateRoleFightForce(cfg), null);
            BattleRoleControl.Instance.AddRoleDataToOurTeam(0, roleData);
        }
    }

    private void InitWithMode()
    {
        if(this.mode == EditorMode.Edit)
        {
            CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(copyId);
            // Edit mode passes copyCfg to SetBattleData and InitBaseData even when it is null, and
            // loads the scene with an empty callback and no preload step.
            string sceneId = copyCfg != null ? copyCfg.battleSceneID : "200101";        //特殊处理,防止未保存新地图副本界面也可以编辑
            BattleDataMgr.Instance.SetBattleData(copyCfg, 0);
            InitBaseData(copyCfg);
            InitMainRole();
            if (hasEnemy)
                InitHeros();
            LoadSceneLogic.Show(sceneId, true, () => { }, null, null);
        }
        else
        {
            this.InitBattleData();
        }
    }

    [ContextMenu("Switch To Run")]
    public void SwitchToRun()
    {
        // Runs only in the MainCitynew scene and only when the mode changes; it reruns the whole
        // init, adding the roles and the item again.
        if (!SceneManager.GetActiveScene().name.Equals("MainCitynew"))
            return;
        if (this.mode == EditorMode.Run)
            return;

        this.mode = EditorMode.Run;
        this.InitWithMode();
    }

    [ContextMenu("Switch To Edit")]
    public void SwitchToEdit()
    {
        if (!SceneManager.GetActiveScene().name.Equals("MainCitynew"))
            return;

        if (this.mode == EditorMode.Edit)
            return;

        this.mode = EditorMode.Edit;
        this.InitWithMode();
    }

    [ContextMenu("Switch Run To Battle End")]
    public void SwitchToBattleEnd()
    {
        // Works only outside MainCitynew: it interrupts the battle, clears drop boxes, exits the
        // battle UI, stops the music and returns to the main scene.
        if (SceneManager.GetActiveScene().name.Equals("MainCitynew"))
            return;
        BattleEventControl.InterruptBattle();

        DropBoxMgr.instance.DestroyAllBox();
        UIBattleMgr.instance.ExitGame();
        SoundManager.Instance.StopBgSound();
        MainCityOpenWindow.BackMainSceen(null);
    }
}
