/*
 * Builds a queue of battle preload steps and runs one step per Load call, which spreads the
 * loading over several frames and reports progress. InitPreLoader fills the shared static step
 * list in a fixed order: config tables, unit data, shared scene objects, our team, the enemies,
 * then HUD and common effects. Each step turns model ids and skill effect names into prefab paths
 * and asks Pools to preload them into BATTLE_POOL. When the list runs out, or LoadFinish is
 * called, the step object is released and Load keeps returning 1.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using CONFIG_battle;
using battle;

public class BattleObjectPreLoader
{
    #region const value

    public const string Key_Unit = "Assets/Model/Charactor/Prefab/Unit.prefab";
    /// <summary>
    /// 无阴影 模型路径
    /// </summary>
    public const string Key_Unit_NoShadow = "Assets/Model/Charactor/Prefab/Unit_NoShadow.prefab";
    /// <summary>
    /// Boss光效，BOSS血条下面的光效
    /// </summary>
    public const string Boss_Flag = "Assets/Effect/Prefab/Common/fx_boss_diquan.prefab";
    /// <summary>
    /// 战斗跑动时人物屁股后面的尘土的那个效果
    /// </summary>
    public const string Run_Effect = "Assets/Effect/Prefab/Common/fx_Run.prefab";

    public const string OverlayEffect = "Assets/Effect/Prefab/Overlay.prefab";

    public const string Zero_Unit = "Assets/Model/Charactor/Prefab/000000.prefab";
    #endregion

    /// <summary>
    /// Holds the ordered loading actions and a cursor. m_LoadIndex counts the actions already run
    /// and only grows, so each action runs at most once.
    /// </summary>
    private class LoadStep
    {
        private int m_LoadIndex = 0;                                 

        public List<System.Action> m_LoadingActionList = new List<System.Action>();                                                                  
        public bool LoadNext()
        {
            // Runs the action at the cursor and then advances. It returns false once every action
            // has run, which Load treats as completion.
            if (m_LoadIndex < m_LoadingActionList.Count)
            {

                m_LoadingActionList[m_LoadIndex].Invoke();


                // The cursor moves only after Invoke returns, so an action that throws keeps the
                // same index.
                m_LoadIndex++;

                return true;
            }
            return false;
        }


        public void AddLoadEvent(System.Action loadEvent)
        {
            m_LoadingActionList.Add(loadEvent);
        }

        public float GetLoadProcess()
        {
            // Integer math truncates to a whole percent: with 6 actions and 2 done, 2*100/6 = 33,
            // which gives 0.33. Load calls this only after LoadNext succeeded, so Count is at
            // least 1 here.
            int ret = m_LoadIndex * 100 / m_LoadingActionList.Count;

            return ret / 100f;
        }

        public void Release()
        {
            m_LoadingActionList.Clear();
            // After Release the list is null, so this object must not be used again. Both callers
            // drop their reference right after.
            m_LoadingActionList = null;
        }
    }

    //预加载数据
    private static LoadStep m_LoadStep = null;

    #region interfaces

    public BattleObjectPreLoader() { }

    static BattleObjectPreLoader() { }

    /// <summary>
    /// 第一次调用预加载方法时,调用此方法
    /// </summary>
    public static void InitPreLoader()
    {
        // Replaces any previous step list and discards its unfinished actions. The steps below run
        // in the order they are added, one per Load call.
        m_LoadStep = new LoadStep();

        //初始化配置表
        m_LoadStep.AddLoadEvent(new System.Action(preInitCfg));

        //初始化一些战斗玩家单位的数据
        m_LoadStep.AddLoadEvent(new System.Action(preInitBattleUnitDatas));


        //预加载战斗用到的场景物体
        m_LoadStep.AddLoadEvent(new System.Action(preloadBattleObject));


        //预加载战斗玩家用到的模型，特效
        m_LoadStep.AddLoadEvent(new System.Action(preLoadBattlePlayers));


        //预加载战斗敌方单位用到的模型，特效
        m_LoadStep.AddLoadEvent(new System.Action(preLoadBattleEnemy));


        //预加载一些战斗中用到的小的特效
        m_LoadStep.AddLoadEvent(new System.Action(preloadEtc));


    }

    /// <summary>
    /// 这个函数每帧调用
    /// </summary>
    /// <returns>返回加载完的进度值 1表示完成</returns>
    public static float Load()
    {
        // Before InitPreLoader, or after completion, there is nothing to load, so progress is
        // reported as done.
        if (m_LoadStep == null)
        {
            return 1f;
        }

        //没有下一加载步骤了
        if (!m_LoadStep.LoadNext())
        {
            // LoadNext returned false, so every step has run. The step object is released and
            // cleared, and later calls take the null branch above.
            m_LoadStep.Release();
            m_LoadStep = null;
            return 1f;
        }

        // Progress counts finished steps, not work done. With six steps the sixth call already
        // returns 1, and the seventh call releases.
        return m_LoadStep.GetLoadProcess();
    }

    /// <summary>
    /// Cuts loading short: any steps not yet run are dropped without running.
    /// </summary>
    public static void LoadFinish()
    {
        if (m_LoadStep != null)
        {
            m_LoadStep.Release();
            m_LoadStep = null;
        }
    }

    #endregion

    #region 预加载具体执行函数

    /// <summary>
    /// 所有战斗需要用到的配置表
    /// </summary>
    static void preInitCfg()
    {
        CONFIG_battle.monsterAI.Load();
        CONFIG_battle.skillEffect.Load();
        CONFIG_battle.ListenerCfg.Load();
        CONFIG_battle.magicCfg.Load();
    }

    /// <summary>
    /// 预加载 玩家和怪物的协议解析
    /// </summary>
    private static void preInitBattleUnitDatas()
    {
    }

    /// <summary>
    /// 预加载战斗场景的一些物体
    /// </summary>
    private static void preloadBattleObject()
    {
        // Ten generic units, one overlay effect and ten of the Zero_Unit prefab are pooled
        // whatever the team makeup.
        Pools.Preload(PoolType.BATTLE_POOL, Key_Unit, 10);

        Pools.Preload(PoolType.BATTLE_POOL, OverlayEffect, 1);

        Pools.Preload(PoolType.BATTLE_POOL, Zero_Unit, 10);
    }

    /// <summary>
    /// 预加载战斗中玩家用到的数据
    /// </summary>
    private static void preLoadBattlePlayers()
    {
        //玩家阵容
        List<BattleRoleData> a_RoleDataList = BattleRoleControl.Instance.GetOurTeamAllRoleData();


        //预加载模型 打开
        for (int a_Index = 0; a_Index < a_RoleDataList.Count; a_Index++)
        {
            BattleRoleData a_Data = a_RoleDataList[a_Index];

            preloadUnitByRoleData(a_Data);
        }

        // The pet model comes from the fashion currently in use. An id of zero or below means no
        // pet model is preloaded.
        int petModelId = FashionHelperExt.GetPetModelId(FashionMgr.GetFashionUsed());
        if (petModelId > 0)
        {
            preloadUnitPrefab(petModelId);
        }

        // Pools one run-dust effect per role on our team.
        Pools.Preload(PoolType.BATTLE_POOL, Run_Effect, a_RoleDataList.Count);
    }

    /// <summary>
    /// 预加载战斗中副本的怪物模型等
    /// </summary>
    private static void preLoadBattleEnemy()
    {
        //记录BOSS的个数 个数决定了 底座光效的数量
        int a_EnemyBossNum = 0;

        //敌方阵容 预加载数据
        List<BattleRoleData> a_EnemyRoleDataList = BattleRoleControl.Instance.GetEnemyTeamAllRoleData();
        // Each enemy role is preloaded like a player. It counts as a boss only when the monster
        // table has its UUID and that entry's type is non-zero.
        for (int a_Index = 0; a_Index < a_EnemyRoleDataList.Count; a_Index++)
        {
            BattleRoleData a_Data = a_EnemyRoleDataList[a_Index];

            preloadUnitByRoleData(a_Data);

            if (MonsterHelper.instance.ContainsKey(a_Data.UUID))
            {
                Monster a_Monster = MonsterHelper.instance.GetCfg(a_Data.UUID);
                if (a_Monster.type != 0)
                {
                    a_EnemyBossNum++;
                }
            }
        }

        // With no enemy role data, the monster list from BattleMonsterControl is used instead,
        // after InitData fills it. The same type check counts bosses there.
        if (a_EnemyRoleDataList.Count <= 0)
        {
            BattleMonsterControl.Instance.InitData();

            List<BattleMonsterData> monsterList = BattleMonsterControl.Instance.GetAllMonster();
            for (int i = 0; i < monsterList.Count; i++)
            {
                //scenarios和robot协议中的怪物数据要区分开处理
                //使用的其实是和robot中怪物相同的数据结构
                preloadMonsterByCfg(monsterList[i].monster);

                if (monsterList[i].monster.type != 0)
                {
                    a_EnemyBossNum++;
                }
            }
        }

        //预加载BOSS光效
        if (a_EnemyBossNum > 0)
        {
            // Pools one boss ground effect per boss, so two bosses pool two copies.
            Pools.Preload(PoolType.BATTLE_POOL, Boss_Flag, a_EnemyBossNum);
        }


    }

    /// <summary>
    /// 预加载一些小的特效 用到的物体，比如暴击，闪屏，武侠之心等，状态，比如中毒冰冻等
    /// </summary>
    private static void preloadEtc()
    {

        //主角头顶的气血和名字面板
        Pools.Preload(PoolType.BATTLE_POOL, "Assets/UIPrefab/Battle/HUD/TopTextLevel1.prefab");

        //怪物头顶的气

        //血和名字面板
        Pools.Preload(PoolType.BATTLE_POOL, "Assets/UIPrefab/Battle/HUD/TopTextLevel2.prefab");

        //怪物和玩家的血条
        Pools.Preload(PoolType.BATTLE_POOL, "Assets/UIPrefab/Battle/HUD/HUDRedBar.prefab");
        Pools.Preload(PoolType.BATTLE_POOL, "Assets/UIPrefab/Battle/HUD/HUDGreenBar.prefab");

        //武侠之心每次增长配起来的粒子
        Pools.Preload(PoolType.BATTLE_POOL, "Assets/Effect/Prefab/Common/fx_magic_power_receive.prefab");
        Pools.Preload(PoolType.BATTLE_POOL, "Assets/Effect/Prefab/Common/fx_magic_power_receive_end.prefab");

        //武侠之心10格集满之后的闪光效果
        Pools.Preload(PoolType.BATTLE_POOL, "Assets/Effect/Prefab/Common/Flash_Pre.prefab");

        //战斗中单位的出现光效
        Pools.Preload(PoolType.BATTLE_POOL, "Assets/Effect/Prefab/Common/fx_unit_show.prefab", 5);

        //战斗胜利相机固定位置的Prefab
        Pools.Preload(PoolType.BATTLE_POOL, "Assets/Model/BattleCamera/Prefab/BattleEndCamera.prefab");

        Pools.Preload(PoolType.BATTLE_POOL, "Assets/Model/BattleCamera/Prefab/BattleEndCameraBoss.prefab");

        Pools.Preload(PoolType.BATTLE_POOL, "Assets/Model/BattleCamera/Prefab/BattleEndCameraArena.prefab");
    }

    /// <summary>
    /// 预加载玩家模型
    /// </summary>
    private static void preloadUnitByRoleData(BattleRoleData unitData)
    {
        if (unitData == null)
            return;

        // A fashion suit model id above zero overrides the role's base ModelID. For example, suit
        // 2005 over base 1007 preloads Assets/Model/Charactor/Prefab/2005.prefab.
        int modelId = unitData.FashionData.Suit.modelId > 0 ? unitData.FashionData.Suit.modelId : unitData.ModelID;

        preloadUnitPrefab(modelId);

        // Magic effects are preloaded before the low-setting check below, so they load at any
        // quality level.
        preloadMagic(unitData.MagicData);

        //低画质下不预加载技能
        if (BattleInfo.Instance.LowSetting == true)
            return;


        preloadUnitSkillEffect(unitData);
    }

    private static void preloadMagic(ArmyMagic magicData)
    {
        // Missing magic data, item config or skill config ends this step quietly. An unknown skill
        // also logs an error.
        if (null == magicData) return;

        var cfg =  ItemCfgHelper.instance.GetConfig(magicData.ModelId) as MagicCfg;
        if (null == cfg) return;

        var skillCfg = PlayerCreator.GetSkillCfg(cfg.skillId, magicData.Level);
        if (null == skillCfg)
        {
            UnityEngine.Debug.LogError(string.Format("[法宝技能ID错误！请检查Magic配置表！]"));
            return;
        }

        // int.Parse throws on text that is not an integer, so both effect id fields must hold
        // plain numbers. The parsed value is turned back into a string for the lookup, and the
        // magic's ModelId is used as the effect folder.
        var skillEffectId = int.Parse(skillCfg.skillEffectId);
        preloadSkillEffect(SkillEffectCfgMgr.Instance.GetById(skillEffectId.ToString()), magicData.ModelId);

        skillEffectId = int.Parse(skillCfg.skillEffectId2);
        preloadSkillEffect(SkillEffectCfgMgr.Instance.GetById(skillEffectId.ToString()), magicData.ModelId);
    }

    #region 预加载技能的效果
    /// <summary>
    /// 预加载玩家技能 的 特效 不需要预加载声音
    /// 只需要预加载站立要播放的技能
    /// </summary>
    private static void preloadUnitSkillEffect(BattleRoleData playerData)
    {

        if (playerData == null)
            return;

        SkillCfg a_SkillConfig = null;
        string skillEffectId;
        List<SkillItem> a_SkillItems = playerData.SkillItems;
        // Null entries, skills at level 0 or below, and skills with no config are skipped. Each
        // remaining skill preloads exactly one effect.
        for (int i = 0; i < a_SkillItems.Count; i++)
        {
            var one = a_SkillItems[i];
            if (null == one || one.Level <= 0)
            {
                continue;
            }
            a_SkillConfig = SkillCfgHelper.instance.GetCfg(one.SkillId);
            if (a_SkillConfig == null)
            {
                continue;
            }

            //获得技能id
            if (CameraEffectLogic.Get())
            {
                // When CameraEffectLogic.Get() is true the first effect id is used; otherwise
                // skillEffectId2 is used.
                skillEffectId = a_SkillConfig.skillEffectId;
            }
            else
            {
                skillEffectId = a_SkillConfig.skillEffectId2;
            }

            //预加载
            preloadSkillEffect(SkillEffectCfgMgr.Instance.GetById(skillEffectId), playerData.ModelID);


        }

    }
    /// <summary>
    /// 预加载技能的特效，
    /// 只加载特效
    /// </summary>
    static void preloadSkillEffect(CONFIG_battle.skillEffect effect, int modelId)
    {
        // A null effect preloads nothing, which lets callers pass lookup results straight in.
        if (effect == null)
            return;

        // Each name field is a comma list. Passing a single null leaves replaceStr null, so names
        // are used as written. For example, "fx_a,Common/fx_b" with model 1007 pools
        // Assets/Effect/Prefab/1007/fx_a.prefab and Assets/Effect/Prefab/Common/fx_b.prefab.
        preloadFilesToPool(modelId, effect.EffectBeginName.Split(new char[] { ',' }), null);
        preloadFilesToPool(modelId, effect.EffectFlyName.Split(new char[] { ',' }), null);
        //Attention T:，A:
        preloadFilesToPool(modelId, effect.EffectEndName.Split(new char[] { ',' }), "T:", "A:");
        preloadFilesToPool(modelId, effect.HitEffectName.Split(new char[] { ',' }), null);
        // As with the end list, the T: and A: markers are removed first, so T:fx_loop becomes
        // fx_loop.
        preloadFilesToPool(modelId, effect.EffectLoopName.Split(new char[] { ',' }), "T:", "A:");
        preloadFilesToPool(modelId, effect.EffectLoopReleaseName.Split(new char[] { ',' }), null);

    }

    /// <summary>
    /// 预加载技能 用到的声音
    /// </summary>
    static void preloadSkillSound(CONFIG_battle.skillEffect effect)
    {
        // Only non-empty sound names are preloaded. The effect itself is dereferenced without a
        // check, so it must not be null.
        if (!string.IsNullOrEmpty(effect.Voice))
        {
            SoundManager.Instance.PreloadProtoSound(effect.Voice);
        }
        if (!string.IsNullOrEmpty(effect.BeginEffectSound))
        {
            SoundManager.Instance.PreloadProtoSound(effect.BeginEffectSound);
        }
        if (!string.IsNullOrEmpty(effect.EffectSound))
        {
            SoundManager.Instance.PreloadProtoSound(effect.EffectSound);
        }
        if (!string.IsNullOrEmpty(effect.EndEffectSound))
        {
            SoundManager.Instance.PreloadProtoSound(effect.EndEffectSound);
        }
    }

    private static string getModelFullEffectPath(int modelId, string effectName)
    {
        // An empty name maps to a null address.
        if (string.IsNullOrEmpty(effectName))
            return null;

        string a_FullEffectName = null;
        // A name containing Common anywhere, not only as a prefix, is treated as a shared effect
        // directly under Prefab, without the model folder.
        if (effectName.Contains("Common"))
        {
            //Prefab/Common/Common/fx_skill_flysword_move.prefab
            a_FullEffectName = string.Format("Assets/Effect/Prefab/{0}.prefab", effectName);
        }
        else
        {
            //Prefab/1007/fx_skill_flysword_move.prefab
            a_FullEffectName = string.Format("Assets/Effect/Prefab/{0}/{1}.prefab", modelId, effectName);
        }

        return a_FullEffectName;
    }

    private static void preloadFilesToPool(int modelId, string[] files, params string[] replaceStr)
    {
        string address;
        for (int i = 0; i < files.Length; i++)
        {
            string filePath = files[i];
            if (replaceStr != null)
            {
                // Each marker is removed everywhere in the name, in order, so "A:T:fx" becomes
                // "fx".
                for (int index = 0; index < replaceStr.Length; index++)
                {
                    filePath = filePath.Replace(replaceStr[index], string.Empty);
                }
            }

            address = getModelFullEffectPath(modelId, filePath);
            // One pooled copy per name. A name that appears in several lists is sent again each
            // time.
            Pools.Preload(PoolType.BATTLE_POOL, address, 1);
        }
    }

    private static skillEffect getSkillEffectFromSkillId(string skillId)
    {
        if (string.IsNullOrEmpty(skillId)) return null;

        // Only the text before the first underscore is the effect id, so 1001_2 looks up 1001.
        var arr = skillId.Split('_');
        if (null == arr || arr.Length < 1) return null;

        return SkillEffectCfgMgr.Instance.GetById(arr[0]);
    }

    private static void preloadMonsterByCfg(Monster cfg)
    {
        if (cfg == null)
            return;

        // The monster's modeId names both the prefab and the effect folder. At low setting only
        // the prefab is preloaded.
        preloadUnitPrefab(cfg.modeId);

        if (BattleInfo.Instance.LowSetting == true)
            return;

        //怪物 普通攻击 技能1  技能2  技能3
        preloadSkillEffect(getSkillEffectFromSkillId(cfg.Normal), cfg.modeId);
        // Enter and Die are converted with ToString and then cut at the first underscore, like the
        // string fields.
        var skillId = cfg.Enter;
        preloadSkillEffect(getSkillEffectFromSkillId(skillId.ToString()), cfg.modeId);
        preloadSkillEffect(getSkillEffectFromSkillId(cfg.Die.ToString()), cfg.modeId);
        preloadSkillEffect(getSkillEffectFromSkillId(cfg.Skill02), cfg.modeId);
        preloadSkillEffect(getSkillEffectFromSkillId(cfg.Skill03), cfg.modeId);

    }

    #endregion

    private static void preloadUnitPrefab(int modelId)
    {
        // Character prefabs are named by model id alone, so 1007 maps to
        // Assets/Model/Charactor/Prefab/1007.prefab.
        Pools.Preload(PoolType.BATTLE_POOL, string.Format("Assets/Model/Charactor/Prefab/{0}.prefab", modelId), 1);
    }
    #endregion
}
