/*
 * Plain data holder for one application: the applying role's id and name and the time it was made,
 * each kept in a private field behind a get/set property that does no checking.
 */
using UnityEngine;
using GameFramework;

/**申请的类
 * 
 * 
 */
public class ApplyInfo
{
    private string roleID;//角色id
    private string roleName;//角色名字
    private long applyTime;//申请时间

    public ApplyInfo()
    {
    }

    public string RoleID
    {
        get
        {
            return roleID;
        }

        set
        {
            roleID = value;
        }
    }

    public string RoleName
    {
        get
        {
            return roleName;
        }

        set
        {
            roleName = value;
        }
    }

    public long ApplyTime
    {
        get
        {
            return applyTime;
        }

        set
        {
            applyTime = value;
        }
    }
}
