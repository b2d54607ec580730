/*
 * Donate item contract that accepts a write-only click handler receiving an int.
 */
using UnityEngine;
using System;

public interface IDonateItemScript
{
    Action<int> OnDonateBtnClick { set; }
}
