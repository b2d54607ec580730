/*
 * Entry points that let Lua send network messages through NetworkTaskMgr. SendMessage draws a
 * fresh sequence id and returns the task that will invoke the Lua callbacks. SendMessage and
 * SendSingleMessage do nothing for a null buffer, and they close the buffer after taking its bytes
 * with ToBytes.
 */
using LuaInterface;

namespace GameFramework
{
    public static class LuaSender
    {

        public static BaseTask SendMessage(int cmd, ByteBuffer data, LuaFunction onSuccess, LuaFunction onFail)
        {
            if (data == null)
            {
                return null;
            }

            int seqId = NetworkTaskMgr.Instance.GenerateSequenceId();
            BaseTask task = NetworkTaskMgr.Instance.SendLuaMessage(cmd, seqId, data.ToBytes(), onSuccess, onFail);
            data.Close();
            return task;
        }

        public static void SendEmptyMessage(int cmd)
        {
            NetworkTaskMgr.Instance.SendEmptyMessage((MsgDef.Command)cmd);
        }

        public static void SendSingleMessage(int cmd, ByteBuffer data)
        {
            if (data == null)
            {
                return;
            }

            NetworkTaskMgr.Instance.SendLuaSingleMessage(cmd, data.ToBytes());
            data.Close();
        }

    }
}
