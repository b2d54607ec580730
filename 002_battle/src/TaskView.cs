/*
 * Task window with two tabs, main tasks and daily activities, that share one ListView; the list
 * pulls its rows from this view as its manager. Showing the view clears the level-jump highlight
 * and runs UpdateList. UpdateList settles the tab, refreshes the chosen list (setting taskCount
 * and haveFinish), then updates the one-key button and the tab visuals from those values. The
 * static Show, UpdateView and RewardSucceed entry points hand over to a Lua function when one is
 * registered, and otherwise act on the view cached in a static field.
 */
using System;
using System.Collections.Generic;
using FP;
using GameFramework;
using Table;

using UnityEngine;

public class TaskView : UIBaseView, ListViewInterface
{
    /// <summary>
    /// Prefab for daily rows; task rows load Part_TaskItem.prefab inside CellForRow.
    /// </summary>
    const string PATH = "Assets/UIPrefab/MainCity/Daily/PART_taskItem.prefab";
    private static TaskView view;
    /// <summary>
    /// The current tab, which also tells the one-key reward request which list to claim.
    /// </summary>
    private Task.OneKeyRewardType oneKeyType = Task.OneKeyRewardType.daily;

    private UIButton btnFastGet;
    /// <summary>
    /// True when the current list has at least one claimable entry; it gates the one-key request
    /// and picks the button colour.
    /// </summary>
    private bool haveFinish;

    private UIButton m_BtnTask;
    private UIButton m_BtnDaily;
    private GameObject m_AllDailyFinish;

    protected override void OnBindViewElements()
    {
        UIEventListener.Get(transform.Find("BtnBack").gameObject).onClick = (GameObject a) =>
        {
            // Closing resets the tab so the next opening starts on daily, unless UpdateList falls
            // back to task.
            this.oneKeyType = Task.OneKeyRewardType.daily;
            uiManager.CloseView(this.ID);
        };
        btnFastGet = gameObject.FindCom("BtnFastGet").GetComponent<UIButton>();
        UIEventListener.Get(btnFastGet.gameObject).onClick = (GameObject a) =>
        {
            this.ClickFastGetEvent();
        };
        //施工中完成状态显示
        m_AllDailyFinish = this.transform.Find("Finished").gameObject;
        //按钮
        m_BtnDaily = this.transform.Find("BtnDaily").GetComponent<UIButton>();
        m_BtnTask = this.transform.Find("BtnTask").GetComponent<UIButton>();
        //按钮添加自定义事件
        UIEventListener.Get(m_BtnTask.gameObject).onClick = (a) =>
        {
            this.TagClickEvent(Task.OneKeyRewardType.task);
        };
        UIEventListener.Get(m_BtnDaily.gameObject).onClick = (a) =>
        {
            this.TagClickEvent(Task.OneKeyRewardType.daily);
        };
        //获取组件对象
        listView = this.transform.Find("ListView").GetComponent<ListView>();
        // The list calls back into CellForRow, SpacingForRow and CountOfRows, so this binding has
        // to exist before any refresh.
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);

        AddRedPoint();
    }
    #region 红点
    private void AddRedPoint()
    {
        CONFIG_RedPoint.RedPointMap.RedPointType rp = CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_DAILY;
        // Both tab buttons share one callback, which tells them apart by node type.
        InterLayer.RedPointManager.Instance.AddRedPointEvent(rp,m_BtnDaily,RecvRedPointEvt);
        rp = CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_TASK;
        InterLayer.RedPointManager.Instance.AddRedPointEvent(rp, m_BtnTask, RecvRedPointEvt);
    }
    private void RecvRedPointEvt(InterLayer.RedPointNode node)
    {
        var type = node.GetNodeType();
        var bshow = node.IsShow();
        Transform tr = null;
        switch(type)
        {
            case  CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_DAILY:
                tr = m_BtnDaily.transform;       
                break;
            case CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_TASK:
                tr = m_BtnTask.transform;
                break;
        }
        // Node types other than the two tabs leave tr null and are ignored.
        if (tr != null)
        {
            ShowHotPoint(tr,bshow);
        }
    }
    private void ShowHotPoint(Transform tr,bool show)
    {
        // Each tab button needs a child named HotPoint.
        tr.FindChild("HotPoint").gameObject.SetActive(show);
    }
    #endregion
    private void TagClickEvent(Task.OneKeyRewardType type)
    {
        // Clicking the active tab does nothing, and the daily tab is entered only when its
        // open-level check passes.
        if (this.oneKeyType.Equals(type)) 
            return;
        if (type == Task.OneKeyRewardType.daily && !OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.DAILY))
            return;
        this.SetViewTypeAndUpdate(type);
    }

    private void SetViewTypeAndUpdate(Task.OneKeyRewardType type)
    {
        oneKeyType = type;
        UpdateList();
    }

    private void ClickFastGetEvent()
    {
        // Logs the config text with key "332" on every click before acting.
        GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("332").Text);
        if (haveFinish)
        {
           // The request names the current tab, and the list is rebuilt once its callback fires.
           NetMsg_OneKeyReward.SendOneKeyRewardMsg(this.oneKeyType, () =>
           {
                UpdateList();
           });
        }
        else
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("435").Text);
        }
       
    }
    //检查一件完成是否开启
    private void CheckOneKeyOpen()
    {
        //检查功能是否开放
        int nCheckLevel = 0;
        // The level threshold comes from public data 21 for the task tab and 22 for daily; for
        // example, a threshold of 20 hides the button for a level-15 role.
        switch(oneKeyType)
        { 
            case Task.OneKeyRewardType.task:
                //每日任务
                nCheckLevel = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(21);//function_task_oneKey_level
                break;
            case Task.OneKeyRewardType.daily:
                //每日日常
                nCheckLevel = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(22);//function_daily_oneKey_level
                break;
        }
        if (NSGameData.GameData.MainRole.Level < nCheckLevel) {
            btnFastGet.gameObject.SetActive(false);
         }
        else
        {
            btnFastGet.gameObject.SetActive(true);
            //设置按钮颜色状态
            if (haveFinish)
            {
                // The button stays clickable either way: white marks something to claim, magenta
                // marks nothing, and ClickFastGetEvent checks haveFinish again.
                btnFastGet.defaultColor = Color.white;
                btnFastGet.pressed = Color.white;
                btnFastGet.hover = Color.white;
            }
            else
            {
                btnFastGet.defaultColor = Color.magenta;
                btnFastGet.pressed = Color.magenta;
                btnFastGet.hover = Color.magenta;
            }
        }
    }

    //设置当前按钮状态
    private void SetBtnBG()
    {
        // Each tab button swaps between its Light and Normal children to mark which tab is active.
        if (oneKeyType == Task.OneKeyRewardType.daily)
        {
            m_BtnDaily.gameObject.FindCom("Light").gameObject.SetActive(true);
            m_BtnDaily.gameObject.FindCom("Normal").gameObject.SetActive(false); 
            m_BtnTask.gameObject.FindCom("Normal").gameObject.SetActive(true); 
            m_BtnTask.gameObject.FindCom("Light").gameObject.SetActive(false);
        }
        else
        {
            m_BtnTask.gameObject.FindCom("Light").gameObject.SetActive(true);
            m_BtnTask.gameObject.FindCom("Normal").gameObject.SetActive(false); 
            m_BtnDaily.gameObject.FindCom("Normal").gameObject.SetActive(true); 
            m_BtnDaily.gameObject.FindCom("Light").gameObject.SetActive(false);
        }
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // Clearing the target makes ShouldShowEffect return false for every level until a goto
        // sets it again.
        TaskToCopyEffetController.Instance.FinishEffect();
        UpdateList();

    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();

        SetNormalViewProperty();

        MutexViewList = global::UIMainView.MainViewDataMgr.Instance.MainSlideMutexViewIds;
    }

    public static TaskView Show()
    {
        #region luacode
        // When Lua handles the call, null is returned and nothing on the C# side runs.
        if (CSharpFunctionToLua.Check("UITaskView", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("UITaskView", "ShowView");
            return null;
        }
        #endregion
        // An already showing window is not reopened, but the task list request is sent every time.
        if (!UIManager.Instance.IsOnShowing(ViewID.Task))
        {
            view = UIManager.Instance.ShowView<TaskView>(ViewID.Task);
        }        
        NetMsg_DailyActivity.SendGetTaskList();
        // Returns the cached view, which stays set from an earlier Show while the window is
        // already showing.
        return view;
    }

    public static void UpdateView(Task.OneKeyRewardType type, bool forceShow = false)
    {
        #region luacode
        if (CSharpFunctionToLua.Check("TaskView", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("TaskView", "UpdateView", type, forceShow);
            return;
        }
        #endregion
        // forceShow looks the view up in UIManager when none is cached; without it, an uncached
        // view means nothing is updated.
        if (forceShow && view == null) {
            view = UIManager.Instance.GetView(ViewID.Task) as TaskView;
        }
        if (view)
        {
            view.SetViewTypeAndUpdate(type);
        }
    }

    private void UpdateList()
    {
        // A locked daily tab falls back to the task tab before anything is drawn.
        if (oneKeyType == Task.OneKeyRewardType.daily && !OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.DAILY,false))
            oneKeyType = Task.OneKeyRewardType.task;
        // haveFinish is cleared here and set again by the refresh, so it is current before
        // CheckOneKeyOpen reads it below.
        haveFinish = false;
       
        m_AllDailyFinish.SetActive(false);
        switch (oneKeyType)
        {
            case Task.OneKeyRewardType.task:
                RefreshTaskInternal();
                break;
            case Task.OneKeyRewardType.daily:
                RefreshDailyInternal();
                break;
        }

        // The button state and the tab highlight are set after the refresh because both read the
        // values it set.
        CheckOneKeyOpen();
        SetBtnBG();
        listView.ScrollToRow(0);
    }

    private void RefreshDailyInternal()
    {
        List < TaskService.TaskInfo > taskList = DailyActivityMgr.instance.AllTask;
        // The finished marker shows when no daily entries are left.
        m_AllDailyFinish.SetActive(taskList.Count <= 0);
        
        // taskCount is set before listView.Refresh so that CountOfRows reports the new size.
        taskCount = (uint)taskList.Count;
        if (taskCount == 0)
        {
            m_AllDailyFinish.SetActive(true);
        }

        //刷新列表
        listView.Refresh(false);
        for (int i = 0; i < taskList.Count; i++)
        {
            // A canGetReward of 1 marks a claimable daily entry, and the scan stops at the first
            // one.
            if (taskList[i].canGetReward == 1)
            {
                haveFinish = true;
                break;
            }
        }

    }
    private uint taskCount;

    private ListView listView;
    private void RefreshTaskInternal()
    {
        List<TaskItem> items = NSGameData.GameData.Instance.TaskItemHolder.getItemList();
        m_AllDailyFinish.SetActive(false);
        // The finished marker stays hidden on the task tab, even when the list is empty.
        taskCount = (uint)items.Count;
        listView.Refresh(false);
        foreach (var item in items)
        {
            if (item.DrawState == TaskState.CanAward)
            {
                haveFinish = true;
                break;
            }
        }
    }
    public Cell CellForRow(ListView listView, int row)
    {
        // Task and daily rows use different reuse identifiers, so a recycled cell carries the
        // component that matches its identifier.
        if (oneKeyType == Task.OneKeyRewardType.task)
        {
            List<TaskItem> items = NSGameData.GameData.Instance.TaskItemHolder.getItemList();
            string identifier = "Part_Task";
            Cell cell = listView.CellForReuseIndentify(identifier);
            if (cell == null)
            {
                cell = new Cell(listView);
                cell.identify = identifier;
                UnityEngine.GameObject go = UIPoolManager.Instance.GetUIPrefab("Assets/UIPrefab/MainCity/Task/Part_TaskItem.prefab", ViewID.Task);
                go.AddComponent<PartTaskItem>();
                cell.content = go;
            }
            PartTaskItem task = cell.content.GetComponent<PartTaskItem>();
            // row indexes a freshly fetched item list, which is expected to match the count taken
            // at refresh.
            task.SetData(items[row]);
            return cell;
        }

        string identify = "Part_Daily";
        Cell newCell = listView.CellForReuseIndentify(identify);
        if (newCell == null)
        {
            newCell = new Cell(listView);
            newCell.identify = identify;

            UnityEngine.GameObject go = UIPoolManager.Instance.GetUIPrefab(PATH, ViewID.Task);
            go.AddComponent<DailyTaskItem>();
            newCell.content = go;
        }
        DailyTaskItem task1 = newCell.content.GetComponent<DailyTaskItem>();
        var taskId = DailyActivityMgr.instance.AllTask[row].taskId;
        // The daily row's config is looked up from its task id and passed along with the live
        // entry.
        var cfg = ICfgHelper<DailyActivityCfgHelper, DailyActivityCfg>.instance.GetTaskCfgById(taskId);
        task1.SetData(cfg, DailyActivityMgr.instance.AllTask[row]);
        return newCell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        // Every row uses a fixed spacing of 140 units.
        return 140;
    }

    public uint CountOfRows(ListView listView)
    {
        return taskCount;
    }

    //领取成功
    public static void RewardSucceed(int id)
    {
        #region luacode
        if (CSharpFunctionToLua.Check("TaskView", "RewardSucceed"))
        {
            CSharpFunctionToLua.CallLuaFunction("TaskView", "RewardSucceed", id);
            return;
        }
        #endregion
        // Without a cached view, the reward popup is skipped entirely.
        if (view)
        {
            var cfg = CONFIG_task.taskCfg.GetByKey(id.ToString());
            if (cfg == null)
            {
                return;
            }
            var rewardStr = cfg.reward;
            if (string.IsNullOrEmpty(rewardStr))
            {
                return;
            }
            var _list = new List<TagItemInfo>();
            // reward is a comma-separated list of "itemId_count" pairs, so "101_5,102_3" becomes
            // item 101 × 5 and item 102 × 3. An entry missing '_' or holding non-numbers throws
            // from the index or from int.Parse.
            var strArr = rewardStr.Split(',');
            foreach (var str in strArr)
            {
                var strXY = str.Split('_');
                var _goods = new TagItemInfo();
                _goods.itemID = int.Parse(strXY[0]);
                _goods.itemNum = int.Parse(strXY[1]);
                _list.Add(_goods);
            }
            // The task's title is passed as the popup's extra argument.
            ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Task, _list, true, string.Empty, null, true, new object[] { cfg.title });
        }

    }
}
