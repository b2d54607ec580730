/*
 * The group copy level detail panel has two sides. The front shows the level name, the remaining
 * fights, group experience, drop items, enemy heads and the donated buff list. The back
 * (BG/offset) shows the role currently fighting the level. Show stores the setup callback
 * statically so that recoverEvent can rerun it when the UI manager restores the view. It also
 * keeps a refresh callback, which OnShowView runs on every show. Button behaviour is not fixed
 * here; callers attach it through the Set...Delegate and SetBackCallback methods.
 */
using GameFramework;
using NSGameData;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GroupCopyDetailsView : UIBaseView, ICopyLevelDetailsView
{
    /// <summary>
    /// Fighter last reported as blocking entry. ShowFighterView reads its state, icon and name, so
    /// ShowBattleBtnGrayAndTips must set it first.
    /// </summary>
    private GroupCopyBattle.CopyBattleRoleStruct battleRole;

    #region 公用部分unity控件
    //以下部分是两种界面公用的组件
    private UIButton m_EnterEmbattleBtn;
    private UIButton m_BackBtn;
    private UILabel m_CopyLevelName;
    private UILabel m_CopyLevelDesc;
    private UITable m_EnemyContainer;
    private UIGrid m_DropItemContainer;
    private GameObject m_BattleCountPanel;
    private UILabel m_GroupExp;//经验

    #endregion

    #region 正面view组件
    //以下是副本详情页的控件
    private UIButton m_PaiHangBangBtn;//排行榜按钮
    private UIButton m_AddBuffBtn;//增加buff按钮
    private UILabel m_TotalBuffCount;//总战力加成
    private UIGrid m_BuffItemContainer;//buff列表容器
    #endregion



    #region 背面view组件
    //背面是副本详情的其他界面
    private GameObject m_OtherViewObj;
    private UILabel m_Ready;
    private UITexture m_HeadIcon;
    private UILabel m_Name;
    #endregion

    private string GetPerfabItem()
    {
        return "Assets/UIPrefab/Maincity/groupcopy/Part_GroupCopyBattleView.prefab";
    }

    /// <summary>
    /// Static handle to the current view. Show and recoverEvent overwrite it, and OnShowView passes
    /// this handle, not the instance it runs on, to refreshAction.
    /// </summary>
    private static GroupCopyDetailsView detailsView = new GroupCopyDetailsView();

    /// <summary>
    /// 刷新知道当前窗口置顶的回调
    /// 置顶后重新执行该方法
    /// </summary>
    private System.Action<GroupCopyDetailsView> refreshAction;
    /// <summary>
    /// Kept static so recoverEvent can rerun the same setup whenever the view is restored.
    /// </summary>
    private static System.Action<GroupCopyDetailsView> InitViewFunc;

    /// <summary>
    /// Stores the setup callback and opens the view through UIManager with recoverEvent as the
    /// restore hook. It then attaches the refresh callback, runs setup right away on the returned
    /// view and returns that view.
    /// </summary>
    public static GroupCopyDetailsView Show(System.Action<GroupCopyDetailsView> action,System.Action<GroupCopyDetailsView> refresh)
    {
        InitViewFunc = action;
        //打开正面背面
        detailsView = UIManager.Instance.ShowView<GroupCopyDetailsView>(ViewID.GroupCopyDetailsView,recoverEvent );

       
            detailsView.refreshAction = refresh;

            InitViewFunc(detailsView);


        return detailsView;
    }

    /// <summary>
    /// Restore handler: when the reactivated view is alive, it becomes the static handle and the
    /// stored setup runs again, rewiring the buttons and redrawing the data.
    /// </summary>
    private static void recoverEvent(View activeView)
    {
        if (activeView)
        {
            detailsView = (activeView as GroupCopyDetailsView);
            if (activeView != null)
            {
                InitViewFunc(detailsView);

            }
        }
    }

    /// <summary>
    /// Paths are fixed node names in the prefab. Transform.Find returns null for a missing path, so
    /// a renamed node makes the chained GetComponent throw here at bind time.
    /// </summary>
    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        //公用部分
        m_EnterEmbattleBtn = transform.Find("EnterMercConfig").GetComponent<UIButton>();
        m_CopyLevelName = transform.Find("LevelNameLabel").GetComponent<UILabel>();
        m_CopyLevelDesc = transform.Find("LevelIntroLabel").GetComponent<UILabel>();
        m_BackBtn =  transform.Find("Intro_BackBt").GetComponent<UIButton>();
        m_EnemyContainer = transform.Find("Enemy/List").GetComponent<UITable>();
        m_DropItemContainer = transform.Find("CanAchiv/List").GetComponent<UIGrid>();
        m_BattleCountPanel = transform.Find("SweepNumLabel").gameObject;

        //正面
        m_PaiHangBangBtn = transform.Find("bangpaifuben/paihang").GetComponent<UIButton>();
        m_AddBuffBtn = transform.Find("bangpaifuben/zhanzhu/zhanzhu").GetComponent<UIButton>();
        
        m_TotalBuffCount = transform.Find("bangpaifuben/zhanzhu/Label").GetComponent<UILabel>();
        m_BuffItemContainer = transform.Find("bangpaifuben/zhanzhu/Scroll View/Grid").GetComponent<UIGrid>();

        //背面
        m_OtherViewObj = transform.Find("BG/offset").gameObject;
        
        m_Ready = transform.Find("BG/offset/Ready").GetComponent<UILabel>();
        m_HeadIcon = transform.Find("BG/offset/Head/Icon").GetComponent<UITexture>();
        m_Name = transform.Find("BG/offset/Name").GetComponent<UILabel>();


        m_GroupExp= transform.Find("GroupLabel/GroupExp").GetComponent<UILabel>();
    }

    protected override void OnActive()
    {
        base.OnActive();
    }

    /// <summary>
    /// Each show reruns refreshAction to redraw the buffs, flips back to the front side and
    /// un-grays the enter button, undoing an earlier ShowBattleBtnGrayAndTips.
    /// </summary>
    protected override void OnShowView()
    {
        base.OnShowView();

        if (refreshAction != null)
        {
            refreshAction(detailsView);
        }

        m_OtherViewObj.SetActive(false);
        GameUtil.GrayBtn(m_EnterEmbattleBtn, false);
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetNormalViewProperty();
        IsDisposable = true;
    }

    private void SetBaseInfo(CopyCfg cfg)
    {
        m_CopyLevelName.text = cfg.name;
        m_CopyLevelDesc.text = cfg.intro;

        //默认显示在前面
        m_OtherViewObj.SetActive(false);
    }

    /// <summary>
    /// 帮派副本数据的挑战和扫荡的UI显示
    /// </summary>
    /// <param name="cfg"></param>
    private void SetBattleRemainPanel(CopyCfg cfg)
    {
        UILabel remianNumlabel = m_BattleCountPanel.transform.Find("SweepNum").GetComponent<UILabel>();

        UserGroupCopyMapRecord record = UserGroupCopyMapRecordHolder.Instance.getRecord(cfg.mapID.ToString());
        // A missing user record means this is the first entry into the map. The count then falls
        // back to the map config's EnterCount, or to 2 when the map config is absent too.
        int leftCount = 0;
        //这个数据为第一进入副本时没有对应用户的记录
        //从副本的培训信息里面获取该地图信息，再查询该地图副本数
        if (record == null)
        {
            GroupCopyMapCfg mapCfg= GroupCopyMapCfgHelper.instance.GetCfg(cfg.mapID.ToString());
            if (mapCfg == null)
            {
                remianNumlabel.text = "2";
                leftCount = 2;
            }else
            {
                remianNumlabel.text = mapCfg.EnterCount.ToString();
                leftCount = mapCfg.EnterCount;
            }
            
        }else
        {
            remianNumlabel.text = record.LeftFightCount.ToString();
            leftCount = record.LeftFightCount;
        }
        // Example: a record with LeftFightCount 0 shows "0" in red; a count of 1 or more shows in
        // white.
        if (leftCount <= 0)
        {
            remianNumlabel.color = Color.red;
        }else
        {
            remianNumlabel.color = Color.white;
        }
    }


    /// <summary>
    /// 刷新帮派副本详情页界面
    /// </summary>
    /// <param name="cfg"></param>
    /// <param name="copyLevelRecord"></param>
    public void UpdateView(CopyCfg cfg, TagCopyLevelRecord copyLevelRecord,GroupCopyLevelRecord record)
    {
        SetBaseInfo(cfg);
        SetBattleRemainPanel(cfg);
        SetGroupExpPanel(cfg.levelID);
        SetDropItemPanel(cfg);
        SetEnemyPanel(cfg,record);
        SetBuffRankPanel(record);
    }

    /// <summary>
    /// 将buff label的渲伤害排行对象
    /// </summary>
    /// <param name="record"></param>
    public void SetBuffRankPanel(GroupCopyLevelRecord record)
    {
        double buffValue = 0;
        // Old rows are removed first so that repeated refreshes after donations do not pile up
        // entries.
        GameUtil.DeleteAllChild(m_BuffItemContainer.transform);
        if (record != null)
        {
            if (record.BuffMap != null)
            {
                if (record.BuffMap.Count > 0)
                {
                    buffValue = record.GetBuffValue;
                    //显示容器中
                    foreach (KeyValuePair<string,int> kv in record.BuffMap)
                    {
                        GameObject go = UIPoolManager.Instance.GetUIPrefab(GetPerfabItem(), ViewID.GroupCopyDetailsView);
                        UIUtility.AddChildToTarget(m_BuffItemContainer.gameObject, go);

                        go.FindCom("Name").GetComponent<UILabel>().text = kv.Key.ToString();
                        go.FindCom("Value").GetComponent<UILabel>().text = kv.Value.ToString();


                    }
                    // repositionNow makes the NGUI grid lay out the new children on its next
                    // update.
                    m_BuffItemContainer.GetComponent<UIGrid>().repositionNow = true;
                }
            }
        }

        // The P format multiplies by 100, so buffValue is read as a percent figure. For example,
        // 15 becomes 0.15 and is shown as about 15.00% in the current culture. With no record or
        // an empty BuffMap it shows 0.00%. The prefix text comes from code string 579.
        string valueStr= string.Format("{0:P}",buffValue/100.0f);
        m_TotalBuffCount.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("579").Text + valueStr;
    }

    private void SetStarsPanel(CopyCfg copyCfg, TagCopyLevelRecord copyLevelRecord)
    {
    }

    /// <summary>
    /// 设置当前副本相关的怪物数据
    /// </summary>
    /// <param name="copyCfg"></param>
    /// <param name="record"></param>
    private void SetEnemyPanel(CopyCfg copyCfg,GroupCopyLevelRecord record)
    {
        // Clears the previous monster heads. With no monster data the panel stays empty and the
        // level id is logged.
        NGUITools.DestroyChildren(m_EnemyContainer.transform);
        if (record.MDatas == null)
        {
            GameUtil.Log("显示帮派副本详情页，发现怪物数据为空，关卡id:"+record.LevelID);
            return;
        }
        int length = record.MDatas.Count;
        GroupCopyMonsterSynStruct mst = null;
        for (int i = 0; i < length; i++)
        {
            mst = record.MDatas[i];
            // A monster id with no config returns from the method, so monsters after it get no
            // head and the table is not repositioned.
            Monster monsterCfg = battle.MonsterCfgMgr.Instance.GetById(mst.Id);
            if (monsterCfg == null)
            {
                return;
            }

            MonsterHeadVo monsterHeadVo = new MonsterHeadVo();
            monsterHeadVo.monsterCfg = monsterCfg;
            monsterHeadVo.isBoss = true;

            MonsterHeadPart part = new MonsterHeadPart();
            part.Init(m_EnemyContainer.gameObject);
            part.UpdateData(monsterHeadVo);

            //血量已经在数据初始化的时候已经确认
            part.SetCurrentHP(mst.CurHP / (float)mst.TotalHP);


            MonsterTipsLogic.AddTipsListener(part.go, mst.Id,false);
        }

        m_EnemyContainer.GetComponent<UITable>().Reposition();
    }

    /// <summary>
    /// 设置副本地掉落物品
    /// </summary>
    /// <param name="copyCfg"></param>
    private void SetDropItemPanel(CopyCfg copyCfg)
    {
        // Old icons go back to the common pool. Each drop item then gets a pooled icon at 0.8
        // scale that shows a tip when pressed.
        GameUtil.DeleteAllChildrenToCommonPool(m_DropItemContainer.transform);
        List<ItemVo> list = CopyCfgHelper.Instance.GetCopyItemVo(copyCfg.levelID);
        for(var i = 0; i < list.Count; i++)
        {
            ItemVo itemVo = list[i];
            PartItemIcon pitemIcon = PartItemIcon.GetItemIcon(m_DropItemContainer.transform,true);
            pitemIcon.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            pitemIcon.bPressShowTip = true;
            pitemIcon.SetData(itemVo.itemInfo.itemID, itemVo.itemInfo.itemNum, false);
        }
        m_DropItemContainer.GetComponent<UIGrid>().repositionNow = true;

    }

    private List<int> FormateIDs(string str)
    {
        List<int> list = new List<int>();
        string[] vssArray = str.Split(',');
        foreach (string ss in vssArray)
        {
            list.Add(int.Parse(ss));
        }

        return list;
    }
    /// <summary>
    /// 设置进入编队按键的action
    /// </summary>
    /// <param name="callback"></param>
    public void SetEnterEmbattleDelegate(System.Action callback)
    {
        m_EnterEmbattleBtn.SetClickEvent(callback);
    }

    /// <summary>
    /// 设置开始战斗按钮状态
    /// </summary>
    /// <param name="fighter">正在战斗的角色</param>
    public void ShowBattleBtnGrayAndTips(GroupCopyBattle.CopyBattleRoleStruct fighter)
    {
        // Stores the fighter and grays the button, then plays a simulated press before the back
        // side shows that fighter. The click handler set earlier stays in place.
        battleRole = fighter;

        GameUtil.GrayBtn(m_EnterEmbattleBtn, true);
        CallOnPress(m_EnterEmbattleBtn.gameObject, () =>
        {
            ShowFighterView();
        }
        );

    }

    /// <summary>
    /// Unlike ShowBattleBtnGrayAndTips, this grays only the sprite and replaces the click handler
    /// with one that does nothing, so after the simulated press only callBack runs.
    /// </summary>
    public void SetBattleBtnGrayAndTips(System.Action callBack)
    {
        GameUtil.GraySprite(m_EnterEmbattleBtn.gameObject, true);
        m_EnterEmbattleBtn.SetClickEvent(() => { });
        CallOnPress(m_EnterEmbattleBtn.gameObject, callBack);
    }


    /// <summary>
    /// 帮派进入副本地时候就可以打开的战斗界面的经验显示
    /// </summary>
    /// <param name="levelID"></param>
    private void SetGroupExpPanel(int levelID)
    {
        // Group experience is read from GroupCopyLevelCfg, looked up by the level id as a string;
        // this level must have such a config.
        GroupCopyLevelCfg cfg = GroupCopyLevelCfgHelper.instance.GetCfg(levelID.ToString());
        m_GroupExp.text = cfg.GroupExp.ToString();
    }

    private void ShowFighterView(GameObject go,bool state)
    {
        m_OtherViewObj.SetActive(true);
        //显示战斗的部分的，准备和其他玩家的姓名以及头像
        m_Ready.text = battleRole.state;
        m_HeadIcon.mainTexture = SpriteUtil.GetHeadImageTexture(battleRole.roleIcon);
        m_Name.text = battleRole.roleName;
    }

    /// <summary>
    /// 显示当前为背面的相应内容
    /// </summary>
    private void ShowFighterView()
    {
        m_OtherViewObj.SetActive(true);
        //显示战斗的部分的，准备和其他玩家的姓名以及头像
        m_Ready.text = battleRole.state;
        m_HeadIcon.mainTexture = SpriteUtil.GetHeadImageTexture(battleRole.roleIcon);
        m_Name.text = battleRole.roleName;
    }



    /// <summary>
    /// Fakes a press. If the target has a UIEventListener with onPress, it sends press down, then
    /// after time seconds (0.03 by default) sends press up and hands OnComplete to DoOnceNull.
    /// Otherwise OnComplete goes to DoOnceNull at once. Returns whether a press was simulated.
    /// </summary>
    public bool CallOnPress(GameObject target, System.Action OnComplete, float time = 0.03f)
    {
        bool isCalled = false;
        if (target != null)
        {
            UIEventListener lis = target.GetComponent<UIEventListener>();
            if (lis != null && lis.onPress != null)
            {
                isCalled = true;
                lis.onPress(target, true);
                MultiTasks.AsynUITask.Run(time, () =>
                {
                    lis.onPress(target, false);
                    DelegateExtension.DoOnceNull(OnComplete);
                }, null);

            }
        }

        if (!isCalled)
        {
            DelegateExtension.DoOnceNull(OnComplete);
        }
        return isCalled;
    }
    public void SetBackCallback(System.Action callBack)
    {
        m_BackBtn.SetClickEvent(callBack);
    }

    public void SetAddBuffDelegate(System.Action callBack)
    {
        m_AddBuffBtn.SetClickEvent(callBack);
    }

    public void SetShowRankDelegate(System.Action callBack)
    {
        m_PaiHangBangBtn.SetClickEvent(callBack);
    }

    /// <summary>
    /// Replaces the refresh callback set by Show; OnShowView calls whichever was set last.
    /// </summary>
    public void SetRefreshDelegate(System.Action<GroupCopyDetailsView> callBack)
    {
        refreshAction = callBack;
    }


}
