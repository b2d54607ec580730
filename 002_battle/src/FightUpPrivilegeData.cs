/// <summary>
/// Plain holder of a privilege description text, settable by any caller.
/// </summary>
public class FightUpPrivilegeData : IFightUpPrivilegeData
{
    public string Desc { get; set;}
}
