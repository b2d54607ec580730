/*
 * Holds the player's charge state as read-only values: the enabled flag, the first-award flag, the
 * charge count, the charged ids, the last charge and the totals. No member writes the fields after
 * their initializers.
 */
using System.Collections.Generic;

public class ChargeInfo
{
    /// <summary>
    /// Initial values are charging enabled, first award not taken and test mode off.
    /// </summary>
    private bool isChargeOn = true;
    private bool isFirstAwardTaken = false;
    private int count;
    private List<string> alreadyChargeIds = new List<string>();
    private int lastCharge;
    private long lastChargeTime;
    private int totalChargeMoney;
    private int totalChargeGold;

    public List<string> AlreadyChargeIds
    {
        get
        {
            // Returns the stored list itself, so changes a caller makes to it show up in this
            // object.
            return alreadyChargeIds;
        }
    }

    private bool isTest = false;
    public bool IsTest
    {
        get
        {
            return isTest;
        }
    }

    public bool IsChargeOn
    {
        get
        {
            return isChargeOn;
        }
    }
    public bool IsFirstAwardTaken
    {
        get
        {
            return isFirstAwardTaken;
        }
    }
    public int Count
    {
        get
        {
            return count;
        }
    }
    public int LastCharge
    {
        get
        {
            return lastCharge;
        }
    }
    public long LastChargeTime
    {
        get
        {
            return lastChargeTime;
        }
    }
    public int TotalChargeMoney
    {
        get
        {
            return totalChargeMoney;
        }
    }
    public int TotalChargeGold
    {
        get
        {
            return totalChargeGold;
        }
    }
}
