/*
 * One ranking entry: a user's id, name and total damage, given to the ranking UI through
 * IHurtData.
 */
using DataSyn;



public class WBHurtItem : SynItem,IHurtData
{
    string userId;
    string userName;
    long totalHurt;
    string IHurtData.GetRoleName()
    {
        return userName;
    }

    long IHurtData.GetRoleDamage()
    {
        return totalHurt;
    }

    public string Id => userId;
}
