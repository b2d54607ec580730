/*
 * Drives one row of the main-task list. Awake caches the row's child widgets and hooks its clicks,
 * and SetData fills the text, the state-dependent buttons and a rebuilt reward grid from a
 * TaskItem. Clicking anywhere on the row sends a reward request, but only while the task is
 * claimable. The goto button parses the task's skip string and, for a level jump to an unlocked
 * level, points TaskToCopyEffetController at the task before opening that level.
 */
using FP;
using GameFramework;
using Table;
using UnityEngine;

public class PartTaskItem : MonoBehaviour
{
    private GameObject m_Part;
    private GameObject m_Icon;//图标
    private UISprite m_Quality;//品质
    private UILabel m_TxtName;//名称
    private UILabel m_TxtDesc;//描述
    private UILabel m_TxtCurProgress;//当前进度

    private GameObject m_BtnGoto;//跳转到...
    private GameObject m_BtnReward;//获取奖励
    private UIGrid m_ListReward;//奖励列表

    public TaskItem Task;

    private void Awake()
    {
        // Once the widgets are cached, Awake returns at once, so the lookups and the handler
        // hookup run only once per component.
        if (m_Part != null)
        {
            return;
        }
        m_Part = this.transform.gameObject;
        m_Icon = this.gameObject.FindCom("icon");
        m_Quality = this.transform.Find("gezi").GetComponent<UISprite>();
        m_TxtName = this.transform.Find("title").GetComponent<UILabel>();
        m_TxtDesc = this.transform.Find("desc").GetComponent<UILabel>();
        m_TxtCurProgress = this.transform.Find("TaskState/curProgress").GetComponent<UILabel>();
        m_BtnGoto = this.transform.Find("TaskState/skipBtn").gameObject;
        m_BtnReward = this.transform.Find("TaskState/finish").gameObject;
        m_ListReward = this.transform.Find("rewardList").GetComponent<UIGrid>();

        // The whole row is the reward click target, not a dedicated button; m_BtnReward is only
        // shown or hidden as a state marker.
        GoEventHelper.GetEvtListener(m_Part).onClick = this.OnGetReward;
        GoEventHelper.GetEvtListener(m_BtnGoto).onClick = this.OnGoto;
    }

    private void OnGoto(GameObject go)
    {
        // skip holds "type_param". For example, a first number equal to eTaskSkipType.Copy and a
        // second of 1005 sends level 1005 to CheckCopyState, while any other type does nothing.
        var tuple = StringExtension.SplitToIntTuple(Task.cfg.skip, '_');
        var sysId = tuple.p1;
        var sType = sysId;
        switch ((eTaskSkipType)sType)
        {
            case eTaskSkipType.Copy:
                //跳转关卡
                CheckCopyState(tuple.p2);
                break;
        }
    }

    private void CheckCopyState(int id)
    {
        // Only an unlocked level records the effect target and opens; a locked one shows a tip and
        // changes no state.
        if (CopyDataMgr.Instance.IsOpenLevel(id))
        {
            //关卡对应容器的effect闪光
            TaskToCopyEffetController.Instance.ShowEffect(Task);
            MainCopyLogic.ShowViewWithID(id);
        }
        else
        {
            UIMsgTips.Show(ChineseCfgHelper.instance.GetString("COPY_NOT_OPEN"));
        }
    }

    private void OnGetReward(GameObject go)
    {
        if (Task.DrawState == TaskState.CanAward)
        {
            GetReward();
        }
    }

    //发送领取奖励消息
    private void GetReward()
    {
        NetMsg_Task.SendGetReward(Task.TaskId);
    }

    //更新设置任务项数据
    public void SetData(TaskItem task)
    {
        Task = task;
        // With no config, only Task is replaced and the widgets keep whatever they showed before.
        if (Task.cfg == null)
        {
            return;
        }
        //任务文字描述
        m_TxtName.text = Task.cfg.title;
        m_TxtDesc.text = Task.cfg.desc;
        // The count reads "cur/total", and it is hidden later for tasks that are not Undone and
        // for level-based tasks.
        m_TxtCurProgress.text = Task.CurProgress + "/" + Task.TotalProgress;
        //任务图标
        GameUtil.LoadPic(m_Icon, Task.cfg.icon, ViewID.Invaild);
        //品质底图
        m_Quality.spriteName = SpriteUtil.GetGoodsQuality(Task.cfg.quality);
        //可领取状态
        m_BtnReward.SetActive(Task.DrawState == TaskState.CanAward);
        //未完成时显示进度
        m_TxtCurProgress.gameObject.SetActive(Task.DrawState == TaskState.Undone && Task.FinishType != eTaskFinishDef.Player_Level);
        //前往按钮
        m_BtnGoto.SetActive(Task.DrawState == TaskState.Undone && !string.IsNullOrEmpty(Task.cfg.skip));
        /////奖励列表
        //清空
        GameUtil.DeleteAllChild(m_ListReward.transform);
        //加载
        var array = Task.cfg.reward.Split(',');
        // reward is a comma-separated list of "id_count" pairs, so "101_5,102_3" gives two cells,
        // item 101 × 5 and item 102 × 3; the first number is passed to PartTaskItemReward as the
        // item id.
        foreach (var str in array)
        {
            GameObject reward;
            try
            {
                reward = reward = UIUtility.AddChildToTarget(m_ListReward.gameObject, UIPoolManager.Instance.GetUIPrefab(PartTaskItemReward.GetIconPrefab(), ViewID.Task), false, ViewID.Invaild);
            }
            catch (System.Exception e)
            {
                // A failed cell creation logs the task's title and description and skips only that
                // entry.
                UnityEngine.Debug.LogError("-------------------" + task.cfg.title + ",+++++++++" + task.cfg.desc);
                continue;
            }
            PartTaskItemReward tasKItemReward = reward.AddComponent<PartTaskItemReward>();
            //类型_参数
            var t = str.SplitToIntTuple('_');
            var type = t.p1;
            var pram = t.p2;
            //刷新
            tasKItemReward.SetData(type, pram);
        }
        // Reposition is requested immediately and again 0.05 s later; Invoke finds the method by
        // its name string, so renaming repositionNow silently drops the delayed call.
        repositionNow();
        Invoke("repositionNow", 0.05f);
    }

    private void repositionNow()
    {
        m_ListReward.repositionNow = true;
    }
}
