/*
 * Keeps the player's synced competition totals together with the value held before the latest
 * sync, so GetNewAddScore can report the change in score.
 */
using DataSyn;


public class GCompMemberDataHolder
{
    //保存最新的同步数据
    private SynDataSingleHolder<GCompMember> holder = new SynDataSingleHolder<GCompMember>();
    private GCompMember old;
    

    public static GCompMemberDataHolder Instance
    {
        get
        {
            return SingletonPool.Get<GCompMemberDataHolder>();
        }
    }

    /// <summary>
    /// 同步数据
    /// </summary>
    /// <returns></returns>
    public bool Syn(MsgDataSyn datas)
    {
        // The snapshot is taken before the sync replaces the stored value, and every Syn call
        // overwrites it even when the sync fails.
        old = holder.get();
        bool result = holder.Syn(datas);
        return result;
    }

    /// <summary>
    /// 获取个人公会战积分
    /// </summary>
    /// <returns></returns>
    public GCompMember GetMemberInfo()
    {
        return holder.get();
    }
    /// <summary>
    /// 本次匹配赛成功后增加的个人积分
    /// </summary>
    /// <returns></returns>
    public int GetNewAddScore()
    {
        if (old == null)
        { 
            return 0;
        }
        GCompMember member = GetMemberInfo();
        if (member == null)
        {
            return 0;
        }
        // For example, an old Score of 120 and a new one of 150 give 30; 0 comes back when either
        // value is missing.
        return member.Score - old.Score;
    }
}
