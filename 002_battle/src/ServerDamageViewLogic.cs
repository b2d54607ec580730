/*
 * Entry point for the server damage ranking, unless a Lua override takes the call. ShowView stores
 * the level ID on a shared instance and sends GROUP_COPY_REQ_DAMAGE_RANKS for it. Only a
 * successful response opens ServerDamageRankView with InitView. InitView sets the exit button, the
 * title and the rows.
 */
using GroupCopyCmd;
using GameFramework;
using System;

public class ServerDamageViewLogic
{
    private static ServerDamageViewLogic logic = new ServerDamageViewLogic();
    private string levelID;

    public static void ShowView(string levelID)
    {
        if (CSharpFunctionToLua.Check("ServerDamageViewLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ServerDamageViewLogic", "ShowView", new object[] { levelID });
            return;
        }
        logic.levelID = levelID;
        logic.requestViewData();
    }

    private void InitView(ServerDamageRankView view)
    {
        view.SetExitBtnDelegate(() => { UIManager.Instance.CloseView(view); });
        GroupCopyLevelCfg lvCfg = ICfgHelper<GroupCopyLevelCfgHelper, GroupCopyLevelCfg>.instance.GetCfg(levelID);
        // The title is the chapter map's Name, reached through the level config's ChaterID.
        GroupCopyMapCfg mapCfg = ICfgHelper<GroupCopyMapCfgHelper, GroupCopyMapCfg>.instance.GetCfg(lvCfg.ChaterID);
        view.SetTitle(mapCfg.Name);
        view.UpdateView(levelID);
    }
    
    private void requestViewData()
    {
        GroupCopyLevelCfg lvCfg = ICfgHelper<GroupCopyLevelCfgHelper, GroupCopyLevelCfg>.instance.GetCfg(levelID);
        GroupCopyMapCfg mapCfg = ICfgHelper<GroupCopyMapCfgHelper, GroupCopyMapCfg>.instance.GetCfg(lvCfg.ChaterID);

        GroupCopyCmdReqMsg req = NetMsg_GroupCopyCmd.getCmdReqMsg(GroupCopyReqType.GROUP_COPY_REQ_DAMAGE_RANKS);
        req.id = levelID;
        Action<GroupCopyCmdRspMsg> callback = rspMsg =>
        {
            if (rspMsg.isSuccess)
            {
                // rspMsg's data is not passed on. UpdateView reads the level's record from
                // ServerCopyDamageRecordHolder instead.
                ServerDamageRankView.Show(logic.InitView);
            }
        };
        NetMsg_GroupCopyCmd.send(req, callback);

    }
}
