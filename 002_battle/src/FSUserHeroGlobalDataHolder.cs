/// <summary>
/// Wraps one SynDataSingleHolder of FSUserHeroGlobalData behind a SingletonPool instance; SynData
/// forwards a sync message and returns the holder's result, and Get returns its current value.
/// </summary>
public class FSUserHeroGlobalDataHolder {

    private SynDataSingleHolder<FSUserHeroGlobalData> holder = new SynDataSingleHolder<FSUserHeroGlobalData>();

    public FSUserHeroGlobalDataHolder() {

    }
    public static FSUserHeroGlobalDataHolder Instance {
        get {
            return SingletonPool.Get<FSUserHeroGlobalDataHolder>();
        }
    }

    public bool SynData(DataSyn.MsgDataSyn synData) {
        return holder.Syn(synData);

    }

    public FSUserHeroGlobalData Get() {
        return holder.get();
    }
}
