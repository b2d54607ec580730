/*
 * Derives the first-charge status from the shared charge info each time it is read, and offers an
 * update hook through a monitor.
 */
using System;

public class FirstChargeViewData
{
    private ViewDataMonitor m_Monitor;
    private FirstChargeStatus status;
    public FirstChargeStatus ChargeStatus
    {
        get 
        {
            ChargeInfo chargeInfo = ChargeInfoHolder.Instance.get();
            // No info or a count of 0 gives NotCharge. A count of 1 with the award untaken gives
            // NotGainReward, and with the award taken gives RewardGained.
            if (chargeInfo != null && chargeInfo.Count > 0)
            {
                if (chargeInfo.IsFirstAwardTaken)
                {
                    return FirstChargeStatus.RewardGained;   
                }
                return FirstChargeStatus.NotGainReward;
            }
            return FirstChargeStatus.NotCharge;
        }
    }

    public void Register(Action<FirstChargeViewData> updateFunc)
    {
        // Each call replaces the monitor, so only the latest callback fires. Register must run
        // before Fire, which uses m_Monitor without a null check.
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }
}
