/*
 * Dispatches SyncData pushes: each entry in a batch goes to the handler registered for its sync
 * type. An entry's version is recorded in DataSynVersionMgr only when its handler returns true.
 * Other NetMsg classes register their handlers from their Init methods through AddDataSyn.
 */
using System;
using System.Collections.Generic;
using DataSyn;

public class NetMsg_Data_Syn
{
    public NetMsg_Data_Syn()
    {
    }

    private static Dictionary<eSynType, Func<MsgDataSyn, bool>> synActionMap = new Dictionary<eSynType, Func<MsgDataSyn, bool>>();

    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.SyncData, OnMsgDataSyn);
    }

    private static void OnMsgDataSyn(int nMsgId, byte[] MsgData)
    {
        var response = ProtobufHelper.DeSerialize<MsgDataSynList>(MsgData);
        if (response == null)
        {
            return;
        }

        for (int i = 0; i < response.msgDataSyn.Count; i++)
        {
            var data = response.msgDataSyn[i];
            var synType = data.synType;
            // Entries with no registered handler are skipped, and their version is not recorded.
            if (synActionMap.ContainsKey(synType))
            {
                var rsp = synActionMap[synType](data);
                if (rsp)
                {
                    DataSynVersionMgr.Instance.add(synType, data.version);
                }
            }
        }
    }

    public static void AddDataSyn(eSynType synType, Func<MsgDataSyn, bool> synFunc)
    {
        // The first registration for a type wins; later ones are silently ignored.
        if (!synActionMap.ContainsKey(synType))
        {
            synActionMap.Add(synType, synFunc);
        }
    }
    public static void CleanAllDataSyn()
    {
        // After clearing, every sync type stays unhandled until the owning Init methods register
        // again.
        synActionMap.Clear();
    }
}
