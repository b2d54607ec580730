/*
 * Donation option contract with its ID, enabled flag, config and income pairs; each pair matches
 * an income kind to an int, and the income kinds are numbered from 1.
 */
using UnityEngine;
using System;

public interface IDonateInfo
{
    int DonateID { get; }
    bool IsEnable { get; set; }
    GroupDonateCfg donateCfg { get; }
    FP.Tuple<DonateIncomeType, int>[] IncomeTuple { get; }
}

public enum DonateIncomeType
{
    Resource = 1,
    Exp = 2,
    DonateAddtion = 3,
}
