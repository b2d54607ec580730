/*
 * Prepares the hero lineup for a tower battle. Only heroes at or above a configured level are
 * listed, and heroes whose stored tower life is zero or below are kept out of the formation and
 * out of the battle. ShowView drives one shared instance: it first stores the enemy army and runs
 * the base Init, then stores the stage config that the battle request reads later. Per-hero life
 * comes from TowerMgr.getTowerPlayerData and is kept in attrDataDic by UUID. It is also mirrored
 * into TempleAttrDataDic by TemplateId for the template-based selection check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using GameFramework;
using System.Linq;
//通天塔出战逻辑
public class TowerBattleLogic : EmbattleBaseLogic
{
    CopyCfg m_CopyCfg;

    ArmyInfo m_EnemyData;

    /// <summary>
    /// 用于记录英雄血量发生改变
    /// </summary>
    Dictionary<string, CurAttrData> attrDataDic;

    /// <summary>
    /// 在原有的基础上进行操作
    /// </summary>
    Dictionary<string, CurAttrData> TempleAttrDataDic;

    /// <summary>
    /// 积分赛数据20级开启
    /// </summary>
    private int angelArrayHeroLevel;

    List<tagRoleData> teamViewHeroList = new List<tagRoleData>();

    /// <summary>
    /// Every ShowView call reuses this one shared instance, so fields such as m_CopyCfg and the
    /// attribute dictionaries carry over from the previous showing until they are overwritten.
    /// </summary>
    static TowerBattleLogic m_CopyEmbattleLogic = new TowerBattleLogic();

    /// <summary>
    /// The level threshold comes from the AngelArrayLevel public config entry and falls back to 20
    /// when that entry is absent; every level filter in this class compares hero Level against it.
    /// </summary>
    public TowerBattleLogic()
    {
        //积分赛操作 添加通天塔操作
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


    /// <summary>
    /// Order matters here: Init runs before UpdateView, so m_CopyCfg is assigned only after the
    /// base Init has been called. BeginBattleCallback and RequestCopyBattle read its levelID.
    /// </summary>
    public static void ShowView(CopyCfg copyCfg, ArmyInfo m_EnemyData, int currTowerID)
    {
        m_CopyEmbattleLogic.Init(m_EnemyData);
        m_CopyEmbattleLogic.UpdateView(copyCfg, currTowerID);
    }

    public void Init(ArmyInfo enemyData)
    {
        m_EnemyData = enemyData;
        Init(-1);
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    protected override void InitData()
    {
        //性能 获取主角属性
        tagPlayerData mainrole = NSGameData.GameData.MainRole;

        //性能 获取英雄数据
        IEnumerable<tagRoleData> allHeroList = NSGameData.GameData.Instance.getAllHeroList();

        // The list lives on the shared instance, so it is cleared before refilling; without this,
        // heroes from an earlier showing would appear twice.
        teamViewHeroList.Clear();

        //添加所有积分赛英雄的属性
        foreach (tagRoleData roleData in allHeroList)
        {
            //积分赛没有20级 不加
            if (roleData.Level < angelArrayHeroLevel) continue;


            teamViewHeroList.Add(roleData);
        }
        // This dictionary is rebuilt empty on each InitData so template entries from an earlier
        // showing cannot linger; InitEmbattlePostionScene refills it.
        TempleAttrDataDic = new Dictionary<string, CurAttrData>();

        //获取最新服务端返回数据
        attrDataDic = TowerMgr.instance.getTowerPlayerData();

        //显示 自己的英雄
        m_EmbattleView.SetRivalTeamPanelActive(false);
        m_EmbattleView.SetSingleTeamPanelActive(true);
        SetEmbattleTipInfo();
        InitDefaultData();
    }

    /// <summary>
    /// 设置上阵提示语
    /// </summary>
    public void SetEmbattleTipInfo()
    {
        m_EmbattleView.SetEmbattleTipInfo(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("602").Text, angelArrayHeroLevel));
    }

    /// <summary>
    /// 更新界面信息
    /// </summary>
    /// <param name="copyInfo"></param>
    public void UpdateView(CopyCfg copyCfg, int currTowerID)
    {
        m_CopyCfg = copyCfg;
    }



    /// <summary>
    /// 初始化阵型上英雄 重新组合 不参加战斗
    /// </summary>
    protected override void InitEmbattlePostionScene()
    {
        // The old selection is cleared and then replaced by the formation that
        // RevertBattleFormation restores.
        m_SelectList.Clear();
        m_SelectList = RevertBattleFormation();

        //先移除积分赛没开放的英雄
        List<tagRoleData> list = new List<tagRoleData>();
        tagRoleData roleData;
        // Heroes below the level threshold are gathered into a separate list first and removed
        // afterwards. Removing them inside this index loop, whose length is cached, would shift
        // later entries and run past the end. Null slots are skipped and so stay in the selection.
        for (int i = 0, length = m_SelectList.Count; i < length; i++)
        {
            roleData = m_SelectList[i];
            if (roleData == null)
            {
                continue;
            }
            //达到积分赛等级的保留
            if (roleData.Level >= angelArrayHeroLevel)
            {
                continue;
            }
            list.Add(roleData);
        }
        for (int i = 0, length = list.Count; i < length; i++)
        {
            m_SelectList.Remove(list[i]);
        }

        // Each eligible roster hero is matched to a selected hero by ModelID. A selected hero with
        // a stored life of zero or less is dropped, while one with no stored entry is kept.
        foreach (tagRoleData item in teamViewHeroList)
        {
            tagRoleData temp = m_SelectList.Find(s =>
            {
                return s.ModelID == item.ModelID;
            });

            if (temp != null)
            {

                if (temp.Level < angelArrayHeroLevel)
                {
                    m_SelectList.Remove(temp);
                }

                if (!attrDataDic.ContainsKey(temp.UUID)) continue;
                if (attrDataDic[temp.UUID].CurLife <= 0)
                {
                    m_SelectList.Remove(temp);
                }

                // Only the first hero seen for a TemplateId is recorded, and dead heroes are
                // recorded too, so IsSelectRole can reject their template. For example, a selected
                // hero with CurLife 0 is removed above but still lands here, which makes
                // IsSelectRole false for that template.
                if (!TempleAttrDataDic.ContainsKey(temp.TemplateId))
                {

                    TempleAttrDataDic.Add(temp.TemplateId, attrDataDic[temp.UUID]);
                }

            }
        }

        // Fight power, stance and fetter bonuses are computed from the filtered selection only.
        SetTotalFight(m_SelectList);
        //m_SelectList 有效的
        //传有效数组
        UpdateStanceAndFetter(m_SelectList);

    }


    /// <summary>
    /// 更新英雄列表
    /// </summary>
    protected override void UpdateRolePanel()
    {
        tagPlayerData mainrole = NSGameData.GameData.MainRole;
        // The main role lookup always finds an entry, because getTowerPlayerData adds the main
        // role UUID in both of its branches. The hero filter repeats the level rule already
        // applied when teamViewHeroList was built.
        m_EmbattleView.UpdateAllRolePanel(GetPlayerRoleInfo(mainrole, m_CurrentEmbattlePos, attrDataDic[mainrole.UUID]),
            //后台提供 已经添加了 副本属性(血跟能量) 
            GetEmbattleRoleInfoList(teamViewHeroList, m_CurrentEmbattlePos, roleData =>
            {
                //积分赛只有20级以上数据
                if (roleData.Level >= angelArrayHeroLevel)
                {
                    return true;
                }
                return false;
            }, attrDataDic));
    }

    /// <summary>
    /// On top of the default touch handling, a hero whose stored life is zero or less shows the
    /// dead-hero tip and is not accepted. The UUID lookup relies on attrDataDic holding every hero
    /// at or above the level threshold, which getTowerPlayerData provides.
    /// </summary>
    public override void TouchHeroCallback(tagRoleData roleData)
    {
        //做默认流程处理
        DefaultTouchHeroCallback(roleData, m_SelectList,
            () =>
            {
                //判断血量
                if (attrDataDic[roleData.UUID].CurLife <= 0)
                {
                    UIMsgTips.Show(ChineseCfgHelper.instance.GetString("EMBATTLE_TIPS_DEAD_HERO"));
                    return false;
                }
                return true;
            });

    }

    private void findAttrData()
    {
    }





    /// <summary>
    /// 选择阵型的英雄是否符合阵型列表
    /// </summary>
    /// <param name="templateId"></param>
    /// <returns></returns>
    protected override bool IsSelectRole(string templateId)
    {
        int index = 0;
        // A template with no recorded attributes counts as alive; the selection check fails only
        // when a recorded CurLife is zero or less.
        return IsSelectRole(templateId, out index, () =>
        {
            if (TempleAttrDataDic.ContainsKey(templateId))
            {
                if (TempleAttrDataDic[templateId].CurLife <= 0)
                {

                    return false;
                }
            }
            return true;
        });
    }

    /// <summary>
    /// 通天塔显示血条
    /// </summary>
    /// <returns></returns>
    protected override bool IsShowHP()
    {
        return true;
    }

    /// <summary>
    /// 英与业务有关是否死亡
    /// </summary>
    /// <param name="roleData"></param>
    /// <returns></returns>
    protected override bool IsDeath(tagRoleData roleData)
    {
        // A hero missing from attrDataDic, such as one below the level threshold, is treated as
        // alive here, so callers apply the level rule separately.
        if (!attrDataDic.ContainsKey(roleData.UUID))
        {
            return false;
        }
        if (attrDataDic[roleData.UUID].CurLife <= 0)
        {

            return true;
        }
        return false;
    }
    /// <summary>
    /// 进入战斗
    /// </summary>
    public override void BeginBattleCallback()
    {
        // For example, with one entry in m_SelectList the tip is shown and no request is sent,
        // even if that hero is alive; the selection needs at least two entries.
        if (IsAllDead() || m_SelectList.Count <= 1)
        {
            UIMsgTips.Show(CommonConst.EMBATTLE_TIPS_HERO_COUNT_BATTLE);
            return;
        }

        //只让活着且达到等级的英雄出战
        DefaultBeginBattleCallback(m_CopyCfg.levelID, RequestCopyBattle, (roleData) =>
         {
             //过滤积分赛
             if (IsDeath(roleData))
             {
                 return false;
             }
             if (roleData.Level < angelArrayHeroLevel)
             {
                 return false;
             }
             return true;
         });

    }


    /// <summary>
    /// 通天塔是否全部死亡
    /// </summary>
    /// <returns></returns>
    bool IsAllDead()
    {
        // The count runs over all owned heroes, not just the current selection, so this returns
        // true only when no hero at all is both alive and at the level threshold.
        int eligibleCount = 0;
        foreach (var item in NSGameData.GameData.Instance.getAllHeroList())
        {
            if (IsDeath(item))
            {
                continue;
            }
            //积分赛没20 级不算
            if (item.Level < angelArrayHeroLevel)
            {
                continue;
            }
            eligibleCount++;
        }

        return eligibleCount <= 0;
    }

    /// <summary>
    /// 发送副本战斗请求
    /// </summary>
    void RequestCopyBattle()
    {
        // The battle item is cleared before the request is built. The key sent as posTypeKey is
        // the same one GetPositionKey returns, and Close is handed to RequestEnterBattle as its
        // callback along with the MainCity scene type.
        BattleDataMgr.Instance.SetBattleItem(null);
        BattleServer.BattleServerPara para = new BattleServer.BattleServerPara();
        para.copyId = m_CopyCfg.levelID;
        para.posTypeKey = GetPositionKey();
        BattleDataMgr.Instance.RequestEnterBattle(this.m_CopyCfg, GameFramework.GameSceneType.MainCity, para, Close);
    }

    /// <summary>
    /// 获取布阵点类型 布阵的类型  位置的类型  当前活动的类型
    /// </summary>
    protected override BattleCommon.eBattlePositionType GetPositionType()
    {
        return BattleCommon.eBattlePositionType.ePositionType_Tower;
    }

    protected override string GetPositionKey()
    {
        return "tower";
    }

}
