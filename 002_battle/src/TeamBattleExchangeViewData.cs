/*
 * Holds the exchange list's state: the store entries, the currency id and the player's score. The
 * state is fired to the list view through the callback stored by Register.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Table;

public class TeamBattleExchangeViewData
{
    private ViewDataMonitor m_Monitor;

    private int intergralId;                                     //积分Id
    public  int IntergralId { get { return intergralId; } }
    private int myIntergral;
    public  int MyIntergral { get { return myIntergral; } }

    List<TeamStoreCfg> exchangeItems = new List<TeamStoreCfg>();
    public List<TeamStoreCfg> ExchangeItems { get { return exchangeItems; } }

    public void Register(Action<TeamBattleExchangeViewData> updateFunc)
    {
        // Replaces any earlier monitor; Fire needs Register to have run first.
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

    public void SetViewData(List<TeamStoreCfg> items,int id,int count)
    {
        // The list is stored by reference, not copied.
        exchangeItems = items;
        intergralId = id;
        myIntergral = count;
    }
}
