/*
 * Holds one target level id shared through SingletonPool. PartTaskItem sets it before jumping to a
 * level, TaskView clears it when shown, and ShouldShowEffect compares against it.
 */
using GameFramework;

public class TaskToCopyEffetController
{
    private int targetCopyId ;

    public static TaskToCopyEffetController Instance
    {
        get
        {
            return SingletonPool.Get<TaskToCopyEffetController>();
        }
    }

    public void ShowEffect(TaskItem taskItem)
    {
        eTaskFinishDef finishDef = (eTaskFinishDef)taskItem.cfg.finishType;
        var shouldshow = (finishDef == eTaskFinishDef.Finish_Copy
                                || finishDef == eTaskFinishDef.Finish_Elite_Copy) ;
        // Tasks of other finish types leave the previous target untouched.
        if (shouldshow)
        {
            targetCopyId = int.Parse(taskItem.cfg.finishParam);
           
        }
    }

    public void FinishEffect()
    {
        targetCopyId = 0;
    }

    public bool ShouldShowEffect(int copyId)
    {
        return (targetCopyId != 0) && targetCopyId == copyId;
    }
}
