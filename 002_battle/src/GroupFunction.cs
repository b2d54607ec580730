/// <summary>
/// The guild functions whose rules stand in the function table (ConfigMgr.m_GroupFunctionCfg):
/// the value is the row key that GroupFunctionCfgHelper looks up, and the type of a
/// GroupAuthorityCfg row.
/// </summary>
public enum GroupFunction
{
    TransferLeader = 1,
    NominateAssigment = 2,
    NominateOfficer = 3,
    KickOff = 4,
    CancelAssigment = 5,
}
