/*
 * Binds five secret-base sync types in NetMsg_Data_Syn, each to a handler that
 * DataSynHelper.WrapSynFunc builds for the matching holder type.
 */
using DataSyn;

class NetMsg_GroupSecret
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.GroupSecretBase, DataSynHelper.WrapSynFunc<UserGroupSecretBaseDataHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.GroupSecretTeam, DataSynHelper.WrapSynFunc<UserGroupSecretTeamDataHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.GroupSecretBaseInfo, DataSynHelper.WrapSynFunc<SecretBaseInfoSynDataHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.GroupSecretTeamInfo, DataSynHelper.WrapSynFunc<SecretTeamInfoSynDataHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.GroupSecretDefendRecord, DataSynHelper.WrapSynFunc<GroupSecretDefendRecordDataHolder>());
    }
}
