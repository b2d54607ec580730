/*
 * Contract for a source of an equipment item, with its open flag, gain type, a sort ID used across
 * types and a comparison within one type.
 */
using UnityEngine;
using EvleTra;

public interface IEquipItemGainData
{
    bool IsOpen { get; }

    EquipItemGainType GainType{ get;}

    // 数据展示顺序排序的ID.
    int DiffTypeSortId { get;}

    int InnerTypeSort(IEquipItemGainData arg);
}

public enum EquipItemGainType
{
    Shop,
    Trial,
    Copy,
    Unlink,
}
