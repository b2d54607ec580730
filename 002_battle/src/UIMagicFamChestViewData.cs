/*
 * Holds both chests' counts, prices and ids, the sweep flag, and the pending open id and count.
 * Fire pushes the object to the callback given to Register. Register must run before Fire, since
 * the monitor is created only there, and each new Register replaces the earlier callback.
 */
using System;

public class UIMagicFamChestViewData
{
    private ViewDataMonitor m_Monitor;

    public int OrdinaryNum, SeniorNum,OrdinaryCost,SeniorCost;

    /// <summary>
    /// Ids 1 and 2 match the chest ids that UIMagicFamChestView checks in ShowOpenEffent.
    /// </summary>
    public int OrdinaryBoxId = 1, SeniorBoxId = 2;

    public bool OpenTypeSweep;

    public int OpenBoxId, OpenBoxCount;

    public void Register(Action<UIMagicFamChestViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() => { updateFunc(this); });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void refreshData(int orBoxId,int orBoxNum,int seBoxId,int seBoxNum)
    {
        OrdinaryBoxId = orBoxId;
        SeniorBoxId = seBoxId;
        OrdinaryNum = orBoxNum;
        SeniorNum = seBoxNum;
    }

    public void SetOpenSign(bool sweep)
    {
        OpenTypeSweep = sweep;
    }

    public void SetBoxPrice(int orcost,int secost)
    {
        OrdinaryCost = orcost;
        SeniorCost = secost;
    }

    public void SetBoxOpenData(int id,int count)
    {
        OpenBoxId = id;
        OpenBoxCount = count;
    }
}
