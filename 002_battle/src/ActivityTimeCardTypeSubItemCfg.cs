/*
 * Holds one row of the time card tier config. TimeCardType tells the Normal row from the Extr row,
 * and the card item's lookups search by it. Gold is shown as daily gold, DaysLimit is compared
 * with the days left, and ChargeType is the value passed to BuyMonthCardReq. Every member is
 * read-only over a private field.
 */
using UnityEngine;
using DataSyn;

public class ActivityTimeCardTypeSubItemCfg
{
    string id;
    int gold;
    int days;
    int daysLimit;
    string desc1;
    string desc2;
    string desc3;


    /// <summary>
    /// These stay None and 0 for a row whose fields are not filled, and such a row matches neither
    /// tier lookup.
    /// </summary>
    MonthCardType timeCardType = MonthCardType.None;
    string chargeId;
    int chargeType = 0;
    public string ChargeId
    {
        get
        {
            return chargeId;
        }
    }
    public int ChargeType
    {
        get
        {
            return chargeType;
        }
    }
    public MonthCardType TimeCardType
    {
        get
        {
            return timeCardType;
        }
    }
    public string Id
    {
        get { return id; }
    }

    public int Gold
    {
        get
        {
            return gold;
        }
    }
    public int Days
    {
        get
        {
            return days;
        }
    }
    public string Desc1
    {
        get
        {
            return desc1;
        }
    }

    public string Desc2
    {
        get
        {
            return desc2;
        }
    }
    public string Desc3
    {
        get
        {
            return desc3;
        }
    }

    public int DaysLimit
    {
        get
        {
            return daysLimit;
        }
    }
}
