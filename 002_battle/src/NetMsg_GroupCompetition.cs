/*
 * Registers group-competition handlers and does no work of its own. Init binds eleven sync types
 * to holders wrapped by DataSynHelper.WrapSynFunc, then subscribes five push commands. The
 * not-same-country push ignores its payload and calls ToMainViewInvite. The team message, state
 * change, member state and member notify pushes hand the raw id and bytes to GCompTeamInviteMgr,
 * GCompMainLogic or GCompTeamCreationLogic to parse.
 */
using groupCompetition;

public class NetMsg_GroupCompetition
{
    public static void Init()
    {
        // Each line pairs one sync type with one holder type given as the generic argument, so
        // adding a synced type means adding a line here with its holder.
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_AUDITION_INFO, DataSynHelper.WrapSynFunc<GCompAuditionHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_BASE_INFO, DataSynHelper.WrapSynFunc<GCompBaseInfoHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_DETAIL_INFO, DataSynHelper.WrapSynFunc<GCompDetailInfoHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_FIGHTING_RECORD, DataSynHelper.WrapSynFunc<GCompFightingRecordHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_MATCH_INFO, DataSynHelper.WrapSynFunc<GCompMatchHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_ONLINE_MEMBER_LIST, DataSynHelper.WrapSynFunc<GCompOnlineMemberHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_TEAM_BATTLE_INFO, DataSynHelper.WrapSynFunc<GCompTeamHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_GUESS_INFO, DataSynHelper.WrapSynFunc<GCompSelfGuessTotalInfoHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_GUESS_SELECT_ITEM_LIST, DataSynHelper.WrapSynFunc<GCompSelfGuessItemHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_GUESS_CAN_SELECT_ITEM_LIST, DataSynHelper.WrapSynFunc<GCompCanGuessItemHoder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SYN_GROUP_COMPETITION_MIX_RANK_DATA, DataSynHelper.WrapSynFunc<GCompMixRankHolder>());

        // Each lambda reads its singleton's Instance when a message arrives, not at registration,
        // so the singletons need not exist when Init runs.
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.GROUP_COMPETITION_NOT_SAME_COUNTRY, (int msgId, byte[] datas) => { GCompMainLogic.Instance.ToMainViewInvite(); });
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.GROUP_COMPETITION_TEAM_MSG, (int msgId, byte[] datas) =>
        {
            GCompTeamInviteMgr.Instance.ParseTeamInviteAction(msgId, datas);
        });
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.GROUP_COMPETITION_CHANGE_STATE, (int msgId, byte[] datas) =>
        {
            // State changes and team member notifications reach different singletons, even though
            // both go through a method named MsgCome.
            GCompMainLogic.Instance.MsgCome(msgId, datas);
        });
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.GROUP_COMPETITION_TEAM_MEMBER_CHANGE_STATE, (int msgId, byte[] datas) =>
        {
            GCompTeamCreationLogic.Instance.TeamStatusChange(msgId, datas);
        });
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.GROUP_COMPETITION_TEAM_MEMBER_NOTIFY, (int msgId, byte[] datas) =>
        {
            GCompTeamCreationLogic.Instance.MsgCome(msgId, datas);
        });
    }
}
