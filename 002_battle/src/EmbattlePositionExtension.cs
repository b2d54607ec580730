/// <summary>
/// Row tests on a role, called as tagRoleData extensions by the team-setup screens; the rules stay
/// in EmbattlePositionHelper.
/// </summary>
public static class EmbattlePositionExtension
{
    public static bool IsFront(this tagRoleData roleData)
    {
        return EmbattlePositionHelper.IsFront(roleData);
    }

    public static bool IsMiddle(this tagRoleData roleData)
    {
        return EmbattlePositionHelper.IsMiddle(roleData);
    }

    public static bool IsRear(this tagRoleData roleData)
    {
        return EmbattlePositionHelper.IsRear(roleData);
    }
}
