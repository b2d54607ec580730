/*
 * Keeps one synced exchange config object; Syn forwards a sync message to the holder and returns
 * its result. CommonSoulConfigSyn exposes three read-only flags for which kinds of soul may be
 * exchanged, plus a fixed Id.
 */
using DataSyn;

public partial class CommonSoulConfigHolder
{
    SynDataSingleHolder<CommonSoulConfigSyn> holder = new SynDataSingleHolder<CommonSoulConfigSyn>();

    public static CommonSoulConfigHolder Instance
    {
        get { return SingletonPool.Get<CommonSoulConfigHolder>(); }
    }

    public bool Syn(MsgDataSyn msgDataSyn)
    {
        bool isSyn = holder.Syn(msgDataSyn);
        return isSyn;
    }
}

public partial class CommonSoulConfigSyn:SynItem
{
    private bool canExchangeMainRoleSoul;
    private bool canExchangeOwnedHeroSoul;
    private bool canExchangeNotOwnedHeroSoul;

    public string Id
    {
        get { return "CommonSoulConfigSyn"; }
    }

    public bool CanExchangeMainRoleSoul
    {
        get { return canExchangeMainRoleSoul; }
    }

    public bool CanExchangeOwnedHeroSoul
    {
        get { return canExchangeOwnedHeroSoul; }
    }

    public bool CanExchangeNotOwnedHeroSoul
    {
        get { return canExchangeNotOwnedHeroSoul; }
    }
}
