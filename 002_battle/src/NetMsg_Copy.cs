/*
 * Registers the data-sync handlers for copy level records and map records, and requests peak-arena
 * copy info.
 */
using CopyService;
using DataSyn;
using System;

public class NetMsg_Copy
{
	public static void Init()
	{
        NetMsg_Data_Syn.AddDataSyn(eSynType.TYPE_SYNDATA_COPY_LEVEL, CopyDataMgr.Instance.SynCopyLevelRecord);
        NetMsg_Data_Syn.AddDataSyn(eSynType.TYPE_SYNDATA_MAP_RECORD, CopyDataMgr.Instance.SynCopyMapRecord);
	}

    //巅峰竞技场数据请求
    public static void ReqPeakCopyInfo(Action<MsgCopyResponse> onSuccess)
    {
        // The peak arena's level id from copy config fills both the request and its battle data.
        // The request goes out as a peak-arena challenge on the CheckLevelSucceed command, and the
        // reply is passed to onSuccess when one is given.
        var copyBasic = CopyCfgHelper.Instance.GetCopyCfg(CopyCfgHelper.PEAK_ARENA);
        var reqMain = new MsgCopyRequest();
        reqMain.levelId = copyBasic.levelID;
        reqMain.requestType = ERequestType.eQT_Challenge_PeakArena;
        reqMain.tagBattleData = new TagBattleData();
        reqMain.tagBattleData.levelId = copyBasic.levelID;
        reqMain.tagBattleData.battleClearingTime = 1;
        RequestSender.SendMessage<MsgCopyRequest, MsgCopyResponse>(MsgDef.Command.CheckLevelSucceed, reqMain, (cmdId, seqId, responseMsg) =>
        {
            if (onSuccess != null)
            {
                onSuccess(responseMsg);
            }
        }, null, false);
    }
}
