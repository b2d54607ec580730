using UnityEngine;

/// <summary>
/// Month card kind. None = 0 means none was bought.
/// </summary>
public enum MonthCardType
{
    None,   //未购买
    Normal, //普通月卡
    Extr,   //至尊月卡
}

public enum MonthCardBtnStatus
{
    NotBuy, //未购买
    Buyed,  //已购买
}
