/// <summary>
/// Gives a role's name and its damage as a long.
/// </summary>
public interface IHurtData
{
    string GetRoleName();
    long GetRoleDamage();
}
