/*
 * Message ids for events such as meditation, tasks, zone switching, NPC talk, and the wave
 * countdown's show, hide and update.
 */
namespace Common.Events
{
    public enum Message
    {
        EditMsg,

        Meditate,
        PickTask,
        SubmitTask,
        SwitchZone,
        NPCComm,

        taskStatus_new,
        taskStatus_can_submit,

        startWaveCDTime,//显示
        closeWaveCDTime,//隐藏
        updateWaveCDTime,

        warnningCw,
        lost_launch_peach,
    }
}
