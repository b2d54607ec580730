/*
 * Daily task screen built on a ListView, with this class as the list's data source. Opening the
 * screen first draws from DailyActivityMgr's cached AllTask list and then requests a fresh list
 * from the server. ShowTaskList is the common refresh path: it snapshots the task count, redraws
 * the rows through CellForRow and re-evaluates the one-key claim button. CellForRow binds row N to
 * AllTask[N] through a reused or newly pooled DailyTaskItem.
 */
using UnityEngine;
using Task;
using System.Collections.Generic;
using TaskService;
using GameFramework;

public class UIDailyView : UIBaseView, ListViewInterface
{
    const string PATH = "Assets/UIPrefab/MainCity/Daily/PART_taskItem.prefab";

    UIButton btnBack;
    GameObject tipGo;
    ListView listView;
    private uint taskcount;
    UIButton btnFastGet;

    /// <summary>
    /// True when at least one task has a claimable reward. Only CheckOneKeyOpen sets it, and the
    /// one-key button reads it.
    /// </summary>
    bool haveFinish = false;

    List<GameObject> taskItemList = new List<GameObject>();


    public UIDailyView()
    { }
    #region ILBaseView介面实现
    public static UIDailyView Show(UIActiveEvent recoverEvent) 
    { 
        UIManager.Instance.ShowView<UIDailyView>(ViewID.UIDailyView, recoverEvent);
        return uiManager.GetView(ViewID.UIDailyView) as UIDailyView;
    }
   
    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        MutexViewList = UIMainView.MainViewDataMgr.Instance.MainSlideMutexViewIds;
    }
    protected override void OnBindViewElements()
    {
        btnBack = transform.FindChild("ButtonBack").GetComponent<UIButton>();
        tipGo = gameObject.FindCom("Finishied");

        listView = transform.FindChild("ListView").GetComponent<ListView>();
        // Setting manager makes the list ask this view for its row count, row spacing and cells.
        listView.manager = this;
        listView.Init(ListView.ListViewScrollStyle.Top);

        EventDelegate.Add(btnBack.onClick, DailyActivityLogic.CloseShow);
        btnFastGet = gameObject.FindCom("BtnFastGet").GetComponent<UIButton>();
        UIEventListener.Get(btnFastGet.gameObject).onClick = (a) => { ClickFastGetEvent(); };
    }
    #endregion

    private void ClickFastGetEvent()
    {
        GameDebug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("332").Text);
        // If no task is claimable, no request is sent and a tip is shown instead. After a
        // successful one-key claim the whole list is rebuilt, so the claimed rows update.
        if (haveFinish)
        {
            NetMsg_OneKeyReward.SendOneKeyRewardMsg(Task.OneKeyRewardType.Type_Daily, () =>
            {
                ShowTaskList();
            });
        }
        else
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("435").Text);
        }
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // The cached list is drawn before the request goes out, so the screen has content even
        // before any reply.
        ShowTaskList();
        NetMsg_DailyActivity.SendGetTaskList();
    }

    public void ShowTaskList()
    {
        resetItem();
        // The count is snapshotted here and returned by CountOfRows, so the refresh only asks for
        // rows below this count when it indexes AllTask.
        taskcount = (uint)DailyActivityMgr.instance.AllTask.Count;
        // The finished tip is visible only when there are no tasks at all.
        tipGo.SetActive(taskcount == 0);
        listView.Refresh(false);
        GameUtil.Log("获取所有日常任务数量：" + taskcount);
        CheckOneKeyOpen();
    }

    private void CheckOneKeyOpen()
    {
        haveFinish = false;
        List<TaskService.TaskInfo> records = DailyActivityMgr.instance.AllTask;
        if (records != null)
        {
            foreach (TaskService.TaskInfo taskInfo in records)
            {
                if (taskInfo.canGetReward == 1)
                {
                    haveFinish = true;
                }
            }
        }
        // Public data entry 22 holds the level the one-key button needs. Below that level the
        // button is hidden whatever the tasks' states are.
        int openLV = ICfgHelper<PublicDataCfgHelper, PublicDataCfg>.instance.GetPublicDataValueById(22);
        if (NSGameData.GameData.MainRole.Level < openLV)
        {
            btnFastGet.gameObject.SetActive(false);
        }
        else
        {
            btnFastGet.gameObject.SetActive(true);
            if (haveFinish)
            {
                // White means there is something to claim and magenta means there is not. The
                // button stays clickable in both cases, and ClickFastGetEvent decides what
                // happens.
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
    private void resetItem()
    {
        GameObject taskGo;
        for (int index = 0, length = taskItemList.Count; index < length; index++)
        {
            taskGo = taskItemList[index];
            taskGo.SetActive(false);
        }
    }
    #region ListViewInterface
    //这里是用来显示日常界面的。
    public Cell CellForRow(ListView listView, int row)
    {
        // Cells are recycled by identifier. Only a brand-new cell gets a pooled prefab and a
        // DailyTaskItem; reused cells are just rebound below.
        Cell cell = listView.CellForReuseIndentify("PART_taskItem");
        if (cell == null)
        {
            cell = new Cell(listView);
            cell.identify = "PART_taskItem";

            GameObject go = UIPoolManager.Instance.GetUIPrefab(PATH, ViewID.UIDailyView);

            go.AddComponent<DailyTaskItem>();
            cell.content = go;

        }

        DailyTaskItem item = cell.content.GetComponent<DailyTaskItem>();
        int taskId = DailyActivityMgr.instance.AllTask[row].taskId;
        DailyActivityCfg dailyTaskCfg = ICfgHelper<DailyActivityCfgHelper, DailyActivityCfg>.instance.GetTaskCfgById(taskId);
        item.SetData(dailyTaskCfg, DailyActivityMgr.instance.AllTask[row]);
        return cell;
    }

    public float SpacingForRow(ListView listView, int row)
    {
        // Every row uses the same fixed spacing of 140.
        return 140;
    }

    public uint CountOfRows(ListView listView)
    {
        return taskcount;
    }
    #endregion
}
