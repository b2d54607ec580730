/*
 * A singleton that keeps the synced WBData and the last fight state it saw. After each successful
 * Syn it raises Data_Update. When the state differs from the recorded one, it raises HideWall on
 * leaving FightStart and PreStart, then ShowIcon. isFightState answers from that recorded state,
 * not from the data directly.
 */
using DataSyn;
using GameFramework;
using UIEventSystem;


public class WBDataHolder
{
    SynDataSingleHolder<WBData> dataSingleHolder = new SynDataSingleHolder<WBData>();
    WBState curState;//记录当前状态

    public static WBDataHolder Instance
    {
        get
        {
            return SingletonPool.Get<WBDataHolder>();
        }
    }

    public enum eWorldBossDataholder
    {
        Data_Update,
    }
    public bool Syn(DataSyn.MsgDataSyn msgDataSyn)
    {
        var rt = dataSingleHolder.Syn(msgDataSyn);
        if (rt)
        {
            UIEventMgr.Raise( eWorldBossDataholder.Data_Update.ToString());
            var data = Get();
            // Comparing with the recorded state makes HideWall and ShowIcon fire once per state
            // change, not on every sync.
            if (data != null && data.State != curState)
            {
                curState = data.State;
                //退出状态显示结算界面
                if(curState != WBState.FightStart && curState != WBState.PreStart)
                {
                    UIEventMgr.Raise(WBEvtEnum.HideWall.ToString());
                }
                //控制icon显示
                UIEventMgr.Raise(WBEvtEnum.ShowIcon.ToString());

            }
        }
        return rt;
    }

    public WBData Get()
    {
        return dataSingleHolder.get();
    }

    public int GetVersion()
    {
        return dataSingleHolder.getVersion();
    }

    public bool isFightState()
    {
        return curState == WBState.FightStart;
    }
}
