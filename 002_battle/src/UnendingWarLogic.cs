/*
 * Controller for the endless-war mode. Static fields hold the entered chapter, dungeon, difficulty
 * and the player's ranking. Many members first ask CSharpFunctionToLua whether a Lua version
 * exists; if so they call it and skip the C# body. show opens the view. InitViewEvent wires the
 * buttons and the red point, fills m_viewData with chapter config and score, then binds
 * view.UpdateView and fires it. Later, UpdateView refreshes that data while the view is open.
 * Dungeon ids are read as chapter times 100 plus a stage in the last digit.
 */
using System.Collections.Generic;
using GameFramework;
using CONFIG_RedPoint;
using InterLayer;

// 无尽之战逻辑类
public class UnendingWarLogic
{
    /// <summary>
    /// Shared view model. Refresh methods write into it, and Fire pushes it to the registered view.
    /// </summary>
    private UIUnendinVWarViewData m_viewData = new UIUnendinVWarViewData();

	public static int entryChpterId;
	public static int entryDungeon;
	public static int dungeonDifficulty;
    private static int lastStage;               //关卡数  
    private static int lastChapter;             //章节数
    public static int myRanking;
    public static bool IsFirstPassChapter;

    public static readonly int SCOREID = -302;        //服务器的积分ID
    public static readonly int STARID = -301;     //星星ID

    /// <summary>
    /// 检测是否需要 显示第一个宝箱达到开启所有权限.
    /// 若满足条件，返回章节Id,初始化已开章节用;
    /// 否则返回0.
    /// </summary>
    public static int CheckNeedOpenBoxChapterId()
    {
        List<MagicChapterInfo> chpts = MagicFamChapterDataHolder.Instance.getAllData();
        if (chpts == null || chpts.Count <= 0)
            return 0;

        // Picks the first chapter with at least two openable boxes whose first box holds more than
        // one item. A chapter id that fails to parse yields 0, which also becomes entryChpterId.
        for (int i = 0, count = chpts.Count; i < count; i++)
        {
            MagicChapterInfo chptInfo = chpts[i];
            if (chptInfo == null || chptInfo.CanOpenBoxes == null || chptInfo.CanOpenBoxes.Count < 2)
                continue;

            // Finding a match also sets entryChpterId as a side effect.
            if (chptInfo.CanOpenBoxes[0].itemNum > 1)
            {
                int id = 0;
                int.TryParse(chptInfo.ChapterId, out id);
                entryChpterId = id;
                return id;
            }
        }

        return 0;
    }

    /// <summary>
    /// 检测是否需要 开启自动扫荡.
    /// 若满足条件，返回章节Id
    /// 否则返回0.
    /// </summary>
    public static int CheckNeedOpenSweepBuff()
    {
        List<MagicChapterInfo> chpts = MagicFamChapterDataHolder.Instance.getAllData();
        if (chpts == null || chpts.Count <= 0)
            return 0;

        for (int i = 0, count = chpts.Count; i < count; i++)
        {
            MagicChapterInfo chptInfo = chpts[i];
            if (chptInfo == null)
                continue;

            List<SweepBuffData> sweepBuffDatas = chptInfo.SweepBuffData;
            if (sweepBuffDatas == null || sweepBuffDatas.Count <= 0)
                continue;

            // A chapter qualifies once any of its sweep-buff entries lists more than one buff. Its
            // parsed id then becomes entryChpterId, or 0 if parsing fails.
            for (int j = 0, num = sweepBuffDatas.Count; j < num; j++)
            {
                SweepBuffData buffData = sweepBuffDatas[j];
                if (buffData == null)
                    continue;

                List<int> t = buffData.GetSweepBuffList();
                if (t == null || t.Count <= 1)
                    continue;

                int id = 0;
                int.TryParse(chptInfo.ChapterId, out id);
                entryChpterId = id;
                return id;
            }
        }

        return 0;
    }

    //关卡数
    public static int LASTSTAGE
    {
        get
        {
            // A registered Lua override wins, and its result is converted to int.
            if (CSharpFunctionToLua.Check("UnendingWarLogic", "LASTSTAGE"))
            {
                object ret = CSharpFunctionToLua.CallLuaFunction("UnendingWarLogic", "LASTSTAGE", new object[0]);
                int val    = (int)CSharpFunctionToLua.ConvertReturnValue(ret, "int");
                return val;
            }
            // Cached from the first chapter config's DungeonCount. If no config exists the value
            // stays 0, so the lookup is repeated on every read.
            if (lastStage == 0)
            {
                List<MagicChapterCfg> list = MagicChapterCfgCfgHelper.instance.GetAllCfg();
                if (list != null && list.Count > 0)
                {
                    lastStage = list[0].DungeonCount;
                }
            }
            return lastStage;
        }
    }
    //无尽之战章节数
    public static int LASTCHAPTER
    {
        get 
        {
            // Cached chapter count. Zero means not yet computed, so it recomputes until at least
            // one chapter config exists.
            if (lastChapter == 0)
            {
                lastChapter = MagicChapterCfgCfgHelper.instance.GetAllCfg().Count;
            }
            return lastChapter;
        }
    }
    //进入关卡的id
    public static int levelId
    {
        get
        {
            if (CSharpFunctionToLua.Check("UnendingWarLogic", "levelId"))
            {
                object ret = CSharpFunctionToLua.CallLuaFunction("UnendingWarLogic", "levelId", new object[0]);
                int val    = (int)CSharpFunctionToLua.ConvertReturnValue(ret, "int");
                return val;
            }
            // Looks up the dungeon config with a key such as "203_2", built from entryDungeon and
            // dungeonDifficulty. Returns its CopyId, or 0 when no config has that key.
            DungeonsDataCfg dungeonCfg = DungeonDataCfgHelper.instance.GetCfg(entryDungeon + "_" + dungeonDifficulty);
            if (dungeonCfg != null)
            {
                return dungeonCfg.CopyId;
            }
            return 0;
        }
    }

    //获得当前可是限挑战的关卡数
    public static string GetCurDungeonKey()
    {
        if (CSharpFunctionToLua.Check("UnendingWarLogic", "GetCurDungeonKey"))
        {
            object ret = CSharpFunctionToLua.CallLuaFunction("UnendingWarLogic", "GetCurDungeonKey", new object[0]);
            string val    = (string)CSharpFunctionToLua.ConvertReturnValue(ret, "string");
            return val;
        }
        string key = string.Empty;
        key = entryDungeon + "_" + dungeonDifficulty;

        // On the last stage of a chapter the difficulty part is replaced by 3. For example, with
        // LASTSTAGE 5, dungeon 205 gives "205_3", while 203 with difficulty 2 gives "203_2".
        if (entryDungeon % 10 == LASTSTAGE)
        {
			key = entryDungeon + "_" + 3;
        }
        return key;
    }

    //获得下一关卡
    public static void GetNextDungeon()
    {
        if (CSharpFunctionToLua.Check("UnendingWarLogic", "GetNextDungeon"))
        {
            CSharpFunctionToLua.CallLuaFunction("UnendingWarLogic", "GetNextDungeon", new object[0]);
            return;
        }
        // Advances entryDungeon one stage. With LASTSTAGE 5, 203 becomes 204 in chapter 2, and 205
        // becomes 301 with entryChpterId set to 3.
        int beziId = entryDungeon / 100;
        int nextId = entryDungeon % 10;
        if (nextId == LASTSTAGE)
        {
            beziId += 1;
            nextId = 1;
        }
        else
        {
            nextId += 1;
        }
        entryDungeon = beziId * 100 + nextId;
        entryChpterId = beziId;
    }

	public static UnendingWarLogic Instance()
	{
		return SingletonPool.Get<UnendingWarLogic>();
	}

	// 显示
	public static void show()
	{
        if (CSharpFunctionToLua.Check("UnendingWarLogic", "show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UnendingWarLogic", "show", new object[0]);
            return;
        }
		// The view calls InitViewEvent once it is created. The handlers are bound to the pooled
		// singleton.
		UIUnendingWarView.Show(Instance().InitViewEvent);	
	}

	// 初始化界面事件
	private void InitViewEvent(UIUnendingWarView view) {	
		// The handlers are set before the data, so the view is fully wired by the time the first
		// Fire pushes content.
		if (view) {
			view.SetClickCloseEvent(Instance().OnCloseClick);
			view.SetClickRankingEvent(Instance().OnIntegralRanking);
			view.SetClickRewardsEvent(Instance().OnIntegralReward);
			view.SetClickRuleEvent(Instance().OnGuiZhiClick);
            view.SetClickStorEvent(Instance().OnDuiHuanJiangLiClick);
			view.SetOnShowViewEvent(Instance().OnViewShowAgain);
            view.SetViewHideEvent(Instance().OnViewHide);

            // This red-point registration is repeated in OnViewShowAgain, so the badge follows the
            // score-reward state after the view is shown again.
            AddRedPointListener(view);

			// Chapter config must be set before the score data, and both before Fire, so the first
			// UpdateView call receives complete data.
			Instance().SetChapterInfo ();
			Instance().SetViewData ();

			m_viewData.Register(view.UpdateView);
            m_viewData.Fire();

		}
	}

    //注册红点事件
    private void AddRedPointListener(UIUnendingWarView view)
    {
        RedPointManager.Instance.AddRedPointEvent(RedPointMap.RedPointType.MAGIC_SECRET_SCORE_REWARD, 
            view, node =>
        {
            RedPointMap.RedPointType id = node.GetNodeType();
            switch (id)
            {
                case RedPointMap.RedPointType.MAGIC_SECRET_SCORE_REWARD:
                    // The badge follows the "default" state of the score-reward node.
                    view.SetRedPointState(node.IsShow("default"));
                    break;
            }
        });
    }
	
	void OnViewHide(UIUnendingWarView view)
	{
			
	}
	
	// 再次显示时事件，刷新红点显示
	private void OnViewShowAgain(UIUnendingWarView view) {
        UpdateView();

        AddRedPointListener(view);
	}

	// 关闭点击
	private void OnCloseClick(UIUnendingWarView view) 	
	{
		if (view) {
			UIManager.Instance.CloseView(view, null);
		}	
	}

	// 攻略
	private void OnGuiZhiClick(){
        // The rule button requests the integral ranking with true; the ranking button below passes
        // false and also asks for ranking details.
        NetMsg_UnendingWar.GetIntegralRanking(true);
	}

	// 兑换奖励
	private void OnDuiHuanJiangLiClick() {
		StoreMgr.instance.ShowStoreView (eStoreType.Sport, true);//热战兑换商店
    }

	// 积分排名
	private void OnIntegralRanking() {
        NetMsg_UnendingWar.GetIntegralRanking(false);
		NetMsg_UnendingWar.GetRankingInfoRequest ();
	}

	// 积分奖励
	private void OnIntegralReward() {
        UIMagicFamIntegralRewardLogic.Show();
    }

	// 更新界面数据
	public void SetViewData() {
        if (CSharpFunctionToLua.Check("UnendingWarLogic", "SetViewData"))
        {
            CSharpFunctionToLua.CallLuaFunction("UnendingWarLogic", "SetViewData", new object[0]);
            return;
        }
        // The total score and the first entry's SecretGold are pushed together into the view
        // model.
        int integral = MagicFamDataHolder.Instance.getTotalIntegral();
        int secretGold = MagicFamDataHolder.Instance.getFirstData().SecretGold;
			
		Instance ().m_viewData.refreshIntegral(integral, secretGold);
	}
	
    // 设置章节数据
    private void SetChapterInfo() {
		List<MagicChapterCfg> chapters = MagicChapterCfgCfgHelper.instance.GetAllCfg();
		Instance ().m_viewData.setChapterInfo (chapters);
    }

	// 更新界面
	public static void UpdateView(){
        if (CSharpFunctionToLua.Check("UnendingWarLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UnendingWarLogic", "UpdateView", new object[0]);
            return;
        }
		// Refreshes only while the view exists, so calls made with the view closed do nothing.
		View view = UIManager.Instance.GetView (ViewID.UIUnendingWar);
		if (view) {
			Instance ().SetViewData ();
			Instance ().m_viewData.Fire ();
		}
	}
}
