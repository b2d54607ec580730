/*
 * Drives one row of the daily task list. Awake caches the row's child labels, icon, reward grid
 * and buttons once, and routes clicks on the row and on the go button to DailyActivityLogic.
 * SetData then fills the row from a task config and the server's progress record. Rows are reused
 * by the list view, so SetData runs again on the same instance for other tasks and rewrites what
 * it touches.
 */
using UnityEngine;
using TaskService;
using GameFramework;
public class DailyTaskItem : MonoBehaviour
{
    GameObject iconGo;
    UILabel labelName;
    UILabel labelDesc;
    UILabel labelState;//任务进度描述
    UILabel labelNum;//任务进度
    UIGrid grid;
    GameObject btnRoot;
    GameObject rewardGo;
    GameObject goBtn;
    GameObject bg0;
    GameObject bg1;
    private void Awake()
    {
        iconGo = gameObject.FindCom("task_icon");
        labelName = transform.FindChild("Label_title").GetComponent<UILabel>();
        labelDesc = transform.FindChild("Label_des").GetComponent<UILabel>();
        labelState = transform.FindChild("TaskState/state_des").GetComponent<UILabel>();
        labelNum = transform.FindChild("TaskState/button_goto/goto_des").GetComponent<UILabel>();
        goBtn = transform.FindChild("TaskState/button_goto/Button").gameObject;
        grid = transform.FindChild("rewardList").GetComponent<UIGrid>();
        rewardGo = transform.FindChild("TaskState/Sprite_finish").gameObject;
        btnRoot = transform.FindChild("TaskState/button_goto").gameObject;
        bg1 = transform.FindChild("Sprite_bg1").gameObject;
        bg0 = transform.FindChild("Sprite_bg").gameObject;
        // The whole row and the go button have separate static handlers. Each handler receives
        // only the clicked GameObject, and SetData renames both objects for every task.
        UIEventListener.Get(gameObject).onClick = DailyActivityLogic.OnBtnTaskItemClick;
        UIEventListener.Get(goBtn).onClick = DailyActivityLogic.OnBtnGoClick;
    }

    public void SetData(DailyActivityCfg taskCfg, TaskService.TaskInfo taskInfo)
    {
        // If either argument is missing, the row keeps whatever it showed for its previous task.
        if (taskCfg == null || null == taskInfo)
        {
            return;
        }
        GameUtil.LoadHeadIcon(iconGo, taskCfg.taskIcon);
        labelName.text = taskCfg.title;
        labelDesc.text = taskCfg.description;
        goBtn.name = taskCfg.gotoType.ToString();
        // Example: task id 5 with canGetReward 1 gives the name "5_1".
        gameObject.name = taskCfg.id + "_" + taskInfo.canGetReward;
        //显示奖励
        grid.gameObject.SetActive(true);
        DailyActivityLogic.ShowReward(taskCfg, grid.gameObject);
        grid.repositionNow = true;
        // A claimable reward takes priority over the task type. Otherwise taskClassify 1 shows
        // only the state text, and 2 shows the goto block with progress: currentProgress 3 and
        // finishCondition 10 give "3/10". Any other type changes no visibility.
        if (taskInfo.canGetReward == 1)
        {
            labelState.gameObject.SetActive(false);
            rewardGo.SetActive(true);
            btnRoot.SetActive(false);
        }
        else if (taskCfg.taskClassify == 1)
        {
            labelState.gameObject.SetActive(true);
            rewardGo.gameObject.SetActive(false);
            btnRoot.SetActive(false);
        }
        else if (taskCfg.taskClassify == 2)
        {
            labelState.gameObject.SetActive(false);
            rewardGo.SetActive(false);
            btnRoot.SetActive(true);
            labelNum.gameObject.SetActive(true);
            labelNum.text = taskInfo.currentProgress + "/" + taskCfg.finishCondition;
            // A gotoType of 0 hides only the button, and the progress count stays visible.
            goBtn.SetActive(taskCfg.gotoType != 0);
        }
    }
}
