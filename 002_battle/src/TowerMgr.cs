/*
 * Keeps the client-side state of the tower mode: the last server tower data, enemy armies cached
 * by tower node id, and the main role's magic ratio at death. SetTowerData stores server data and
 * caches its enemy. getTowerPlayerData turns the stored hero change list into current and max life
 * and energy per UUID for the lineup screen, and getCurrPlayerArmy applies such values to a built
 * army. After a battle, getPlayerHeroChange and getEnemyHeroChange turn hurt values into change
 * entries: the main role is keyed by UUID, and heroes by model id string, the same keys
 * getTowerPlayerData looks up. A logout event clears most cached state.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GameFramework;
using TowerService;

public class TowerMgr {

    /// <summary>
    /// This is set to -1 on logout; no other code in this class reads or writes it.
    /// </summary>
    public int cloudId = -1;
    /// <summary>
    /// Collects the delegates returned by each event registration so the finalizer can handle them
    /// together.
    /// </summary>
    private System.Action cancel;
    private int angelArrayHeroLevel;
    /// <summary>
    /// The MEMBER_DEAD handler writes this when the player's own main role dies.
    /// GetMainRoleDieMagicPer reads it and ResetMainRoleDieMagicPer zeroes it; it starts at 0.
    /// </summary>
    private float mainRoleMagicPer;

    /// <summary>
    /// 当前选中的对战塔节点id
    /// </summary>
    public int selectTowerId;

    /// <summary>
    /// 爬塔的对战玩家缓存
    /// </summary>
    private Dictionary<int, ArmyInfo> towerPlayerDic = new Dictionary<int, ArmyInfo>();

    public TowerMgr()
    {
        // On logout the server data, enemy cache, selected node and cloudId are cleared. Unlike
        // reset, this leaves currEnemyArmyInfo and mainRoleMagicPer untouched.
        cancel += UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnLogout.ToString(), (string typ, object arg) =>
        {
            if (typ.Equals(Main.GameMainEvent.OnLogout.ToString()))
            {
                m_towerData = null;
                towerPlayerDic.Clear();
                selectTowerId = 0;
                cloudId = -1;
            }
        });
        // The ratio is updated only when the dying character is in the player camp and is the
        // player's own main role; null or non-Character arguments are ignored.
        cancel += UIEventSystem.UIEventMgr.Register(battle.BattleEvent.MEMBER_DEAD.ToString(), (string eve, object obj) =>
        {
            if (obj == null)
            {
                return;
            }
            battle.Character member = obj as battle.Character;
            if (null == member)
            {
                return;
            }
            {
                if (member.m_playerCamp == BattleCommon.ePlayerCamp.ePlayerCamp_Player && member.m_playerType == BattleCommon.ePlayerType.ePlayerType_Me)
                {
                    mainRoleMagicPer = member.fightForceControl.Data.MagicPercent;
                }
            }
        });
        // This uses the same threshold rule as the lineup logic: the AngelArrayLevel config value,
        // or 20 when the entry is missing. Heroes below it are left out of getTowerPlayerData.
        PublicDataCfg configPublicData = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetConfig((int)PublicDataCfgHelper.ePublicDataType.AngelArrayLevel);
        if (configPublicData == null)
        {
            angelArrayHeroLevel = 20;

        }
        else
        {
            angelArrayHeroLevel = configPublicData.value;
        }
    }
    
    private static TowerMgr m_Instance = SingletonPool.Get<TowerMgr>();

    public static TowerMgr instance
    {
        get
        {
            return m_Instance;
        }
    }

    ~TowerMgr()
    {
        cancel = cancel.DoOnceNull();
    }
    /// <summary>
    /// 塔的服务器数据
    /// </summary>
    TowerService.TagTowerData m_towerData;

    /// <summary>
    /// 当前敌人
    /// </summary>
    private ArmyInfo currEnemyArmyInfo;

    /// <summary>
    /// 把服务器的数据转化为本地数据
    /// </summary>
    /// <param name="data"></param>
    public void SetTowerData(TowerService.TagTowerData data)
    {
        // On null input, an error text from code config "130" is shown and the previously stored
        // data stays in place.
        if (data != null)
        {
            string enemyData = data.enemyArmyInfo;

            // A non-empty enemy JSON is parsed and cached under enemyTowerID before the data is
            // stored; through addTagEnenmyData this also sets selectTowerId.
            if (!string.IsNullOrEmpty(enemyData))
            {
                ArmyInfo enemyArmyInfo = ArmyInfo.fromJson(enemyData);
                addTagEnenmyData(data.enemyTowerID, enemyArmyInfo);
            }

            m_towerData = data;
        }
        else
        {
            GameUtil.ShowError(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("130").Text);
        }
    }

    /// <summary>
    /// 获取最近的当前塔节点的数据
    ///乘机在战斗界面中调用
    /// </summary>
    /// <returns></returns>
    public TowerService.TagTowerData getTowerData()
    {
        // Returns null until SetTowerData has stored data, and again after reset or logout.
        if (m_towerData == null)
        {
            return null;
        }
        return m_towerData;
    }

    public ArmyInfo getTowerPlayerById(int TowerId)
    {
        // Unlike getEnemyData, a missing tower id gives null here instead of an exception.
        if (towerPlayerDic.ContainsKey(TowerId))
        {
            return towerPlayerDic[TowerId];
        }
        return null;
    }

    /// <summary>
    /// 获取一个敌方的
    /// </summary>
    /// <returns></returns>
    public ArmyInfo getEnemyData(int towerId)
    {
        // The tower id must already be cached, because the dictionary indexer throws
        // KeyNotFoundException otherwise. The army found also becomes the one getCurrEnemyData
        // returns.
        currEnemyArmyInfo = towerPlayerDic[towerId];
        return currEnemyArmyInfo;
    }

    /// <summary>
    /// 获取当前的敌方玩家数据
    /// </summary>
    /// <returns></returns>
    public ArmyInfo getCurrEnemyData()
    {
        // Holds whatever getEnemyData last found, or null after reset.
        return currEnemyArmyInfo;
    }




    /// <summary>
    /// 更新自己的兵，并且修改其属性加成
    /// </summary>
    /// <param name="roleList"></param>
    public ArmyInfo getCurrPlayerArmy(List<tagRoleData> roleList, Dictionary<string, CurAttrData> playerCurrAttiDic)
    {
        // Without an attribute dictionary, the freshly built army is returned unchanged.
        ArmyInfo currPlayerArmy = ArmyInfoHelper.buildArmy(roleList);
        if (playerCurrAttiDic == null)
        {
            return currPlayerArmy;
        }
        // The main role's values are matched by its role base id and are replaced only when the
        // dictionary holds that id.
        string playerUserId = currPlayerArmy.Player.RoleBaseInfo.Id;//本属性生成 需打龙石主角属性才能生成
        if (playerCurrAttiDic.ContainsKey(playerUserId))
        {
            CurAttrData playerAttrData = playerCurrAttiDic[playerUserId];
            currPlayerArmy.Player.CurAttrData = playerAttrData;
        }
        //更新myHero
        List<ArmyHero> myHeroList = currPlayerArmy.HeroList;
        // A hero without a stored entry gets full life from its own attribute data and zero
        // energy. For example, a hero with Life 5000 and no entry gets CurLife 5000, MaxLife 5000
        // and CurEnergy 0; MaxEnergy is left at its default here.
        for (int i = 0; i < myHeroList.Count; i++)
        {
            string heroUserId = myHeroList[i].RoleBaseInfo.Id;
            if (playerCurrAttiDic.ContainsKey(heroUserId))
            {
                myHeroList[i].CurAttrData = playerCurrAttiDic[heroUserId];
            }
            else
            {
                CurAttrData tagCurData = new CurAttrData();
                tagCurData.CurLife = myHeroList[i].AttrData.Life;
                tagCurData.CurEnergy = 0;
                tagCurData.MaxLife = myHeroList[i].AttrData.Life;
                tagCurData.Id = heroUserId;
                myHeroList[i].CurAttrData = tagCurData;
            }
        }
        return currPlayerArmy;
    }


    /// <summary>
    /// 添加一个敌方数据(战斗数据)  塔的id做key保证唯一性 加入容器
    /// </summary>
    /// <param name="enemyTowerId"></param>
    /// <param name="newEnemy"></param>
    public ArmyInfo addTagEnenmyData(int enemyTowerId, ArmyInfo newEnemy)
    {
        // A null army is ignored, leaving both the cache and selectTowerId unchanged.
        if (newEnemy == null)
        {
            return null;
        }
        //记录点击的对战点id
        selectTowerId = enemyTowerId;

        // Each tower id holds one army; a newer army for the same id replaces the older one.
        if (!towerPlayerDic.ContainsKey(enemyTowerId))
        {
            towerPlayerDic.Add(enemyTowerId, newEnemy);
        }
        else
        {

            towerPlayerDic[enemyTowerId] = newEnemy;
        }

        return newEnemy;
    }

    /// <summary>
    /// 获取自己服务器的最新数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, CurAttrData> getTowerPlayerData()
    {
        //主角战斗属性
        var mainRoleData = NSGameData.GameData.MainRole;
        AttrData mainAttrData = NSGameData.GameData.GetAttrDatabyDataHolder(mainRoleData.UUID).TotalData;

        //英雄的数据
        IEnumerable<tagRoleData> allHeroList = NSGameData.GameData.Instance.getAllHeroList();

        //主角和英雄的血量改变列表
        List<TowerService.TagTowerHeroChange> heroChageList = m_towerData.heroChageMap;


        Dictionary<string, CurAttrData> currAttrDic = new Dictionary<string, CurAttrData>();


        //当前的血和能量
        long currlife = 0;
        int currEnergy = 0;
        long maxlife = 0;

        // Stored tower data must be set before this call, since heroChageMap is read from it
        // directly. With an empty change list, every unit starts at full life and zero energy;
        // otherwise change entries decide each value. Every result entry gets MaxEnergy 1000.
        if (heroChageList.Count > 0)
        {
            // The main role's entry is matched by UUID. Hero entries are matched by the hero's
            // ModelID as a string, the key getPlayerHeroChange writes, while results are stored by
            // UUID.
            TagTowerHeroChange mainRoleChange = heroChageList.Find(s => s.userId == mainRoleData.UUID);
            //添加所有积分赛英雄的属性
            foreach (tagRoleData roleData in allHeroList)
            {
                //积分赛没有20级 不加
                if (roleData.Level < angelArrayHeroLevel) continue;

                CurAttrData tagCurAttrData = new CurAttrData();

                bool find = false;
                for (int i = 0; i < heroChageList.Count; i++)
                {
                    TagTowerHeroChange tem = heroChageList[i];

                    if (tem.userId == mainRoleData.UUID)
                    {
                        mainRoleChange = tem;
                    }
                    else
                    {
                        if (tem.userId.Equals(roleData.ModelID.ToString()))
                        {
                            // A CANRELIVE entry means zero life. Otherwise the entry's reduceLife
                            // is taken directly as current life, floored at 0, and energy is
                            // floored the same way. For example, reduceLife 800 with CANUSE gives
                            // CurLife 800, and reduceLife -30 gives 0.
                            if (tem.isDead == TowerService.eTowerDeadType.CANRELIVE)//已经死亡
                            {
                                currlife = 0;
                            }
                            else
                            {
                                currlife = tem.reduceLife;
                                currlife = currlife >= 0 ? currlife : 0;
                            }
                            currEnergy = tem.reduceEnegy;
                            currEnergy = currEnergy >= 0 ? currEnergy : 0;
                            find = true;
                            break;
                        }
                    }
                }

                // 找不到就用默认的
                if (!find)
                {
                    currlife = roleData.Life;
                    currEnergy = 0;
                }
                // MaxLife comes from the hero's total attribute data, whether or not a change
                // entry was found.
                maxlife = NSGameData.GameData.GetAttrDatabyDataHolder(roleData.UUID).TotalData.Life;
                tagCurAttrData.CurLife = currlife;
                tagCurAttrData.CurEnergy = currEnergy;
                tagCurAttrData.MaxLife = maxlife;
                tagCurAttrData.MaxEnergy = 1000;
                tagCurAttrData.Id = roleData.UUID;
                currAttrDic.Add(roleData.UUID, tagCurAttrData);
            }

            //添加基础属性
            CurAttrData tagMainRoleCurAttrData = new CurAttrData();
            // For the main role, a life of zero or below is replaced by a revive value: the
            // TowerRoleRevertCfg revert for its ModelID, or LifeReceive when no config exists. Its
            // energy is taken as recorded, without flooring. For example, reduceLife -120 with a
            // config revert of 500 gives CurLife 500.
            if (mainRoleChange != null)
            {
                //主角spine复活时候一滴血都不扣，所以原有血量负数的情况下调整成配置
                currlife = mainRoleChange.reduceLife;
                currEnergy = mainRoleChange.reduceEnegy;
                if (currlife <= 0)
                {
                    TowerRoleRevertCfg config = ICfgHelper<TowerRoleReverHelper, TowerRoleRevertCfg>.instance.GetCfg(mainRoleData.ModelID.ToString());
                    if (config == null)
                    {
                        currlife = mainRoleData.LifeReceive;
                    }
                    else
                    {
                        currlife = config.revert;
                    }
                }
                maxlife = mainAttrData.Life;
            }
            else
            {
                // Without a main role entry, the main role starts at its full total life with zero
                // energy.
                currlife = mainAttrData.Life;
                currEnergy = 0;
                maxlife = currlife;
            }
            tagMainRoleCurAttrData.CurLife = currlife;
            tagMainRoleCurAttrData.CurEnergy = currEnergy;
            tagMainRoleCurAttrData.Id = mainRoleData.UUID;
            tagMainRoleCurAttrData.MaxLife = maxlife;
            tagMainRoleCurAttrData.MaxEnergy = 1000;
            currAttrDic.Add(mainRoleData.UUID, tagMainRoleCurAttrData);
        }
        else //没有数据就用默认的
        {
            // In this branch, heroes take MaxLife from their own Life rather than from total
            // attribute data as in the branch above.
            CurAttrData mainRoleAttData = new CurAttrData();
            mainRoleAttData.CurLife = mainAttrData.Life;
            mainRoleAttData.CurEnergy = 0;
            mainRoleAttData.Id = mainRoleData.UUID;
            mainRoleAttData.MaxLife = mainAttrData.Life;
            mainRoleAttData.MaxEnergy = 1000;
            currAttrDic.Add(mainRoleData.UUID, mainRoleAttData);

            foreach (tagRoleData roleData in allHeroList)
            {
                CurAttrData heroCurAttrData = new CurAttrData();
                //积分赛没有20级 不加
                if (roleData.Level < angelArrayHeroLevel) continue;
                heroCurAttrData.CurLife = roleData.Life;
                heroCurAttrData.CurEnergy = 0;
                heroCurAttrData.Id = roleData.UUID;
                heroCurAttrData.MaxLife = roleData.Life;
                heroCurAttrData.MaxEnergy = 1000;
                currAttrDic.Add(roleData.UUID, heroCurAttrData);
            }
        }

        return currAttrDic;
    }



    /// <summary>
    /// 获取己方改变属性的数据
    /// </summary>
    /// <returns></returns>
    public List<TowerService.TagTowerHeroChange> getPlayerHeroChange(IEnumerable<HurtValue> hurtList)
    {
        //主角和英雄变化的列表
        IEnumerable<HurtValue> changeList = updateChange(hurtList, BattleCommon.ePlayerCamp.ePlayerCamp_Player);

        List<TowerService.TagTowerHeroChange> heroChangeList = new List<TowerService.TagTowerHeroChange>();
        TowerService.TagTowerHeroChange tempHeroChage;
        //主角数据
        var mainRoleData = NSGameData.GameData.MainRole;
        // The main role entry, keyed by UUID, is inserted at the front. Each hero entry is keyed
        // by the ModelID of the owned hero found through its role config, which matches the key
        // getTowerPlayerData searches. isDead is set only on hero entries, and Hp and Sp are
        // truncated to int.
        foreach (HurtValue item in changeList)
        {
            tempHeroChage = new TowerService.TagTowerHeroChange();
            if (item.m_PlayerType == BattleCommon.ePlayerType.ePlayerType_Me)
            {
                tempHeroChage.userId = mainRoleData.UUID;
                tempHeroChage.reduceLife = (int)item.Hp;
                tempHeroChage.reduceEnegy = (int)item.Sp;
                heroChangeList.Insert(0, tempHeroChage);
            }
            else
            {

                string roleID = item.roleId;
                CONFIG_role.RoleCfg roleCfg = RoleCfgHelper.instance.GetCfg(roleID);
                // When a role config's model id matches no owned hero, an error is shown and that
                // hurt value is skipped, so no entry is produced for it.
                var  tagRole=NSGameData.GameData.Instance.GetHeroByModelID(roleCfg.modelId);
                ///服务端 允许相同数据 但 自己端需要特殊处理
                /// 数据会相互覆盖
                /// 必须处理 保持唯一性
                if(tagRole==null)
                {
                    GameUtil.ShowError("佣兵取了数据s id="+ roleCfg.modelId);
                    continue;
                }

                tempHeroChage.userId = tagRole.ModelID.ToString();
                tempHeroChage.reduceLife = (int)item.Hp;
                tempHeroChage.reduceEnegy = (int)item.Sp;
                tempHeroChage.isDead = item.isDead == true ? TowerService.eTowerDeadType.CANRELIVE : TowerService.eTowerDeadType.CANUSE;
                heroChangeList.Add(tempHeroChage);

            }

        }

        return heroChangeList;
    }

    /// <summary>
    /// 获取敌军 修改属性的数据
    /// </summary>
    /// <param name="hurtList"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<TowerService.TagTowerHeroChange> getEnemyHeroChange(string playerUserId, IEnumerable<HurtValue> hurtList, BattleCommon.ePlayerCamp type)
    {
        IEnumerable<HurtValue> changeList = updateChange(hurtList, type);

        List<TowerService.TagTowerHeroChange> heroChangeList = new List<TowerService.TagTowerHeroChange>();
        TowerService.TagTowerHeroChange change;
        // Unlike the player list, every entry here carries isDead. The main role entry takes the
        // caller's playerUserId, and hero entries use the config modelId string directly.
        foreach (HurtValue item in changeList)
        {
            change = new TowerService.TagTowerHeroChange();
            change.reduceLife = (int)item.Hp;
            change.reduceEnegy = (int)item.Sp;
            change.isDead = item.isDead == true ? TowerService.eTowerDeadType.CANRELIVE : TowerService.eTowerDeadType.CANUSE;
            if (item.m_PlayerType == BattleCommon.ePlayerType.ePlayerType_Me)
            {
                change.userId = playerUserId;
                heroChangeList.Insert(0, change);
            }
            else
            {

                string roleID = item.roleId;
                CONFIG_role.RoleCfg roleCfg = RoleCfgHelper.instance.GetCfg(roleID);
                //转成userId
                change.userId = roleCfg.modelId.ToString();
                // A modelId below 200000, or a userId already in the list, only shows an error;
                // the entry is still added, so repeated ids can reach the returned list.
                if (roleCfg.modelId < 200000)
                {
                    GameUtil.ShowError("佣兵取了主角数据 id=" + roleCfg.modelId);
                }
                if (heroChangeList.Find(s => {
                    return s.userId.Equals(change.userId);
                }) != null)
                {
                    GameUtil.ShowError("佣兵添加相同数据 id=" + change.userId);
                }
                heroChangeList.Add(change);   
            }

        }

        return heroChangeList;
    }

    /// <summary>
    /// 将血量变化过滤
    /// </summary>
    /// <param name="hurtList"></param>
    /// <param name="camp"></param>
    /// <returns></returns>
    private IEnumerable<HurtValue> updateChange(IEnumerable<HurtValue> hurtList, BattleCommon.ePlayerCamp camp)
    {
        // Keeps entries of the given camp whose type is main role or hero.
        IEnumerable<HurtValue> reusltList = hurtList.Filter((s) =>
        {
            return s.m_Camp == camp && (s.m_PlayerType == BattleCommon.ePlayerType.ePlayerType_Me || s.m_PlayerType == BattleCommon.ePlayerType.ePlayerType_Hero);
        });

        return reusltList;
    }


    /// <summary>
    /// 重置数据  返回到此界面需要跟新
    /// </summary>
    public void reset()
    {
        // Clears the server data, current enemy, enemy cache and selected node; cloudId and
        // mainRoleMagicPer keep their values.
        m_towerData = null;
        currEnemyArmyInfo = null;
        towerPlayerDic.Clear();
        selectTowerId = 0;
    }

    /// <summary>
    /// 当前对战塔节点是否开启
    /// </summary>
    /// <param name="towerId">塔的ID towerId</param>
    /// <returns></returns>
    public bool isOpenByTowerId(int towerId)
    {
        // towerId is used directly as a list index, so it must lie within the list's range and
        // m_towerData must be set, or an exception is thrown. The next three checks follow the
        // same rule.
        List<bool> openList = m_towerData.towerOpenList;

        return openList[towerId];
    }

    /// <summary>
    /// 当前对战塔是否通过
    /// </summary>
    /// <param name="towerId"></param>
    /// <returns></returns>
    public bool isBeatByTowerId(int towerId)
    {
        List<bool> openList = m_towerData.towerBeatList;
        return openList[towerId];
    }

    /// <summary>
    /// 是否第一次通过
    /// </summary>
    /// <param name="towerId"></param>
    /// <returns></returns>
    public bool isFirstByTowerId(int towerId)
    {
        List<bool> firstList = m_towerData.towerFirstList;
        return firstList[towerId];
    }


    /// <summary>
    /// 当前塔是否获取了奖励
    /// </summary>
    /// <param name="towerId"></param>
    /// <returns></returns>
    public bool isGetAwardByTowerId(int towerId)
    {
        List<bool> getAwardList = m_towerData.towerGetArardList;
        return getAwardList[towerId];
    }

    private static System.Predicate<bool> isUnclaimed;



    /// <summary>
    /// 获取现在领取奖励
    /// </summary>
    /// <returns></returns>
    public int getCurrAwardIndex()
    {
        //委托只创建一次 避免每次调用都生成新对象
        List<bool> list = m_towerData.towerGetArardList;

        if (isUnclaimed == null)
        {
            isUnclaimed = (bool s) =>
            {
                return !s;
            };
        }
        // FindIndex returns the position of the first unclaimed node, or -1 when every award is
        // claimed or the list is empty. For example, [true, true, false, false] gives 2.
        int index = list.FindIndex(isUnclaimed);
        return index;
    }

    //记录主角死亡时候的魔法比
    public float GetMainRoleDieMagicPer()
    {
        // Returns 0 until the player's main role has died in a battle, and again after
        // ResetMainRoleDieMagicPer.
        return mainRoleMagicPer;
    }

    //刷新开始战斗
    public void ResetMainRoleDieMagicPer()
    {
        mainRoleMagicPer = 0;
    }
}
