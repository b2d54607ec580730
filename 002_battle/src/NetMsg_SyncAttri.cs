/*
 * Receives attribute sync pushes for the player and for heroes through one handler, then posts an
 * Update_Role notification.
 */
using System;
using GameFramework;

public class NetMsg_SyncAttri {

	public static void Init()
	{
		MessageMonitor.AddMessageEvent((int)MsgDef.Command.PLAYER_SYNC, OnMsgSyncAttriPlayerData);
		MessageMonitor.AddMessageEvent((int)MsgDef.Command.HERO_SYNC, OnMsgSyncAttriPlayerData);
	}

	static void OnMsgSyncAttriPlayerData(int nMsgId, System.Byte[] MsgData)
    {
        SyncAttri.MsgSyncAttriResponse recvMsg = ProtobufHelper.DeSerialize<SyncAttri.MsgSyncAttriResponse>(MsgData);
        var syncDatas = recvMsg.syncDatas;
        var roleId = recvMsg.roleId;

        tagRoleData syncRole = null;

        tagPlayerData myrole = null;
        tagRoleData otherPlayer = null;
        // The message id picks the target: PLAYER_SYNC uses the main role, HERO_SYNC looks up a
        // hero by roleId.
        if (nMsgId == (int)MsgDef.Command.PLAYER_SYNC)
        {
            myrole = NSGameData.GameData.MainRole;
            syncRole = myrole;
        }
        else if (nMsgId == (int)MsgDef.Command.HERO_SYNC)
        {
            otherPlayer = NSGameData.GameData.Instance.GetHeroByUUId(recvMsg.roleId);
            syncRole = otherPlayer;           
            // If no hero has that id, the handler returns before notifying, so no Update_Role is
            // posted.
            if(otherPlayer == null)
            {
				return;
            }
        }

        NotificationCenter.PostObserver(eNotification.Update_Role);
	}
}
