/*
 * Holds nine integer resource amounts behind read-only properties. No member of this class writes
 * the fields, so any values must be set from outside it.
 */
using UnityEngine;

public class ESpecialItemInfo
{
    private int coin;
    private int gold;
    private int power;
    private int playerExp;
    private int arenaCoin;
    private int braveCoin;
    private int guildCoin;
    private int unendingWarCoin;
    private int peakArenaCoin;

    public int Coin { get { return coin; } }

    public int Gold { get { return gold; } }

    public int Power { get { return power; } }

    public int PlayerExp { get { return playerExp; } }

    public int ArenaCoin { get { return arenaCoin; } }

    public int BraveCoin { get { return braveCoin; } }

    public int GuildCoin { get { return guildCoin; } }

    public int UnendingWarCoin { get { return unendingWarCoin; } }

    public int PeakArenaCoin { get { return peakArenaCoin; } }
}
