/*
 * Wraps a goto-way config that is looked up once, at construction, by casting the id to GoToType.
 */
using CONFIG_GotoWay;
using NSGameData;

public class FightUpChannelPartData : IFightUpChannelPartData
{
    GotoWayCfg cfg;
    public FightUpChannelPartData(int id)
    {
        cfg = GotoWayCfg.GetByKey((GoToType)id);
    }

    public GotoWayCfg WayConfig
    {
        get { return cfg; }
    }
}
