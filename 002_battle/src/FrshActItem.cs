/*
 * Holds one newbie activity record: identifiers, type, config id, start and end times, a status
 * bit field and a current value string. Its config row is looked up lazily, and its claim state is
 * derived from the status bits.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class FrshActItem
{

    private string id;
    private string ownerId;
    private eActivityType type;
    private int cfgId;
    private long startTime;
    private long endTime;
    private byte status;
    private FrshActCfg cfg;
    private string currentValue;

    public enum State
    {
        /// <summary>
        /// 未完成
        /// </summary>
        unfinish = 0,

        /// <summary>
        /// 未领取
        /// </summary>
        unreceive = 1, 

        /// <summary>
        /// 已领取
        /// </summary>
        received = 2
    }

    public eActivityType Type
    {
        get { return type; }
        set { this.type = value; }
    }
    public int CfgId
    {
        get { return cfgId; }
    }

    public long StartTime
    {
        get { return this.startTime; }
    }

    public long EndTime
    {
        get { return this.endTime; }
    }

    public byte Status
    {
        get { return status; }
        set { this.status = value; }
    }

    public bool IsFinish
    {
        get { return ((this.status & 0x1) > 0); }
    }

    public bool IsGiftTaken 
    {
        get { return ((this.status & 0x2) > 0); }
    }

    public bool IsClosed
    {
        get { return ((this.status & 0x4) > 0); }
    }

    /// <summary>
    /// Looks up the config on first access and caches it. When the id has no row, it logs an error
    /// and returns null, and the lookup runs again on the next access.
    /// </summary>
    public FrshActCfg Cfg
    {
        get
        {
            if (this.cfg == null)
            {
                this.cfg = ICfgHelper<FrshActCfgHelper, FrshActCfg>.instance.GetCfg(this.cfgId);
                if (this.cfg == null)
                {
                    GameDebug.LogError("FrshActCfg不存在id=" + this.cfgId);
                }
            }
            return this.cfg;
        }
    }

    /// <summary>
    /// Bit 0x2 wins, so any status with it set is received; bit 0x1 without it gives unreceive, and
    /// neither gives unfinish. For example, 1 gives unreceive, 3 gives received, and 0 or 4 gives
    /// unfinish; the 0x4 bit plays no part here.
    /// </summary>
    public FrshActItem.State state
    {
        get { 
            if (this.IsFinish && !this.IsGiftTaken)
            {
                return State.unreceive;

            }
            if (this.IsGiftTaken)
            {
                return State.received;
            }
            return State.unfinish;
        }
    }

    public string CurrentValue { get { return currentValue; } }
}
