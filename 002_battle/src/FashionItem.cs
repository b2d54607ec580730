/*
 * Wraps one fashion record (store id, item id, type, expiry, battle plan id and bought flag) plus
 * the config row looked up by item id when cfg is read. Three static comparisons order items for
 * lists. FashSorter orders by bought flag, then expiry, then Id. FashTypeSorter ranks by fashion
 * type, and OwnedSorter groups by type first and falls back to FashSorter.
 */
using System;

using FP;

using DataSyn;

using CONFIG_fashion;

using UnityEngine;

using FashionType = FashionService.FashionType;

public class FashionItem
{
    FP.Lazy<FashionCommonCfg> cfgLazy;
    FP.Lazy<int> costLazy;

    public readonly static Comparison<FashionItem> FashSorter;
    public readonly static Comparison<FashionItem> OwnedSorter;

    public readonly static Comparison<FashionItem> FashTypeSorter;

    static FashionItem()
    {
        // Unbought items come before bought ones, ties go to the earlier ExpiredTime, then to the
        // smaller Id. Example: two bought items expiring at 100 and 200 sort with 100 first.
        FashSorter = (x, y) =>
        {
            if (x.IsBrought != y.IsBrought)
            {
                return x.IsBrought && !y.IsBrought ? 1 : -1;
            }

            if (x.ExpiredTime != y.ExpiredTime)
                return x.ExpiredTime - y.ExpiredTime <= 0 ? -1 : 1;

            return x.Id - y.Id;
        };

        // FashTypeSorter is still null when this lambda is created, but the lambda reads that
        // static field only when invoked, after the constructor has assigned it.
        OwnedSorter = (x, y) =>
        {
            if (x.FashType != y.FashType)
            {
                return FashTypeSorter(x, y);
            }
            return FashSorter(x, y);
        };

        FashTypeSorter = (x, y) =>
        {
            // Ornament ranks 0, Part 1 and Pet 2. Any other type also ranks 0 and so sorts
            // together with ornaments.
            Func<FashionType, int> f = (type) =>
            {
                switch (type)
                {
                    case FashionType.Ornament:
                        return 0;
                    case FashionType.Part:
                        return 1;
                    case FashionType.Pet:
                        return 2;
                }
                return 0;
            };
            return f(x.FashType) - f(y.FashType);
        };
    }

    public FashionItem()
    {
        InitLazy();
    }

    public FashionItem(int id, int type)
    {
        fashionId = id;
        this.type = type;
        InitLazy();
    }

    /// <summary>
    /// Both constructors must call this, since reading cfg or cost through a null lazy would throw
    /// NullReferenceException.
    /// </summary>
    void InitLazy()
    {
        cfgLazy = Lazy.Create(() =>
        {
            // A missing config row is reported through ConfigErrorLog and cfg becomes null.
            // PartFashionItem shows such an item the same way as an empty slot.
            var cfg = FashionCommonCfg.GetByKey(fashionId);
            if (cfg == null)
            {
                GameUtil.ConfigErrorLog("FashionCfg不存在 fashionId =" + fashionId, true);
                return null;
            }
            return cfg;
        });
        costLazy = Lazy.Create(() =>
        {
            return 0;
        });
    }


    public FashionCommonCfg cfg { get { return cfgLazy.Value; } }
    public int cost { get { return costLazy.Value; } }

    /// <summary> 过期时间 秒单位的时间戳</summary>
    public long ExpiredTime { get { return expiredTime; } }
    /// <summary> 战力类型 </summary>
    public int BattleIncrPlanId { get { return battleIncrPlanId; } }

    /// <summary> 购买唯一ID </summary>
    public string StoreId { get { return id; } }
    /// <summary> 商品ID </summary>
    public int Id { get { return fashionId; } }
    /// <summary>
    /// Gets a value indicating whether this <see cref="FashionItem"/> is brought.
    /// </summary>
    /// <value><c>true</c> if is brought; otherwise, <c>false</c>.</value>
    public bool IsBrought { get { return isBrought; } }
    /// <summary>
    /// 时装类型
    /// </summary>
    public FashionType FashType { get { return (FashionType)type; } }

    public bool IsTried { get; set; }

    string id;
    int fashionId;

    int type;

    //过期时间
    long expiredTime;

    //战力类型
    //BattleIncrPlanCfg
    int battleIncrPlanId;

    // 激活商品
    bool isBrought;
}
