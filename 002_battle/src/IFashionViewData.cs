/*
 * Fashion view data contract. Each item-set method takes a Comparison to order the items, returns
 * them, and passes their count out through an out parameter. It also gives owned counts, the
 * current tab, and two used-fashion values, one of them named as a view cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public interface IFashionViewData
{
    IEnumerable<FashionItem> SuitItemSet(out int length, Comparison<FashionItem> p);

    IEnumerable<FashionItem> WingItemSet(out int length, Comparison<FashionItem> p);

    IEnumerable<FashionItem> PetItemSet(out int length, Comparison<FashionItem> p);

    IEnumerable<FashionItem> OwnedItemSet(out int length, Comparison<FashionItem> p);

    int GetOwnedCnt();

    int GetOwnedSuitCnt();

    FashTab Tab { get; }

    FashionService.FashionUsed FashionUsedViewCache { get; }

    FashionService.FashionUsed FashionUsed { get; }
}
