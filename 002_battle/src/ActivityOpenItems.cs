/*
 * Gathers the current items from each activity type holder into one IActivityItem list and sorts
 * it for display. Rate-type, retrieve-reward and charge-rebate items are added only when Open()
 * returns true; the others are added as held. The order comes from ActivitySortCfgHelper: a lower
 * sort number for an item's CfgId goes first, unknown ids get 999, and ties fall back to comparing
 * CfgId strings.
 */
using System.Collections.Generic;

public class ActivityOpenItems
{
    public static List<IActivityItem> GetOpenItems()
    {
        List<ActivityCountTypeItem> countTypeList = ActivityCountTypeItemHolder.Instance.GetItemList();
        List<ActivityTimeCardTypeItem> monthTypeList = ActivityTimecardTypeItemHolder.Instance.GetItemList();
        List<ActivityDailyTypeItem> weekTypeList = ActivityDailyTypeItemHolder.Instance.GetItemList();
        List<ActivityRateTypeItem> rateTypeList = ActivityRateTypeItemHolder.Instance.GetItemList();
        List<ActivityVitalityTypeItem> vitalityTypeList = ActivityVitalityTypeItemHolder.Instance.GetItemList();
        List<ActivityExchangeTypeItem> exchangeTypeList = ActivityExchangeTypeItemHolder.Instance.GetItemList();
        // Rank items come from a static GetItemList, unlike the Instance-based holders above.
        List<ActivityRankTypeItem> rankTypeList = ActivityRankTypeItemHolder.GetItemList();
        List<ActivityDailyDiscountTypeItem> dailyDiscountList = ActivityDailyDiscountTypeItemHolder.Instance.GetItemList();
        List<ActivityRedEnvelopeTypeItem> redEnvelopeTypeList = ActivityRedEnvelopeItemHolder.Instance.GetItemList();
        List<ActivityDailyChargeTypeItem> dailyChargeTypeList = ActivityDailyChargeTypeItemHolder.Instance.GetItemList();
        List<ActivityRetrieveRewardSynItem> retrieveRewardItems = ActivityRetrieveRewardDataHolder.Instance.GetItemList();
        List<ActivityGrowthFundItem> growthFundList = ActivityGrowthFundHolder.Instance.GetItemList();
        List<ActivityChargeRankItem> chargeRankItems = ActivityChargeRankItemHolder.Instance.GetItemList();

        List<IActivityItem> items = new List<IActivityItem>();
        // Each foreach casts the element to IActivityItem, which lets one list hold every activity
        // type.
        foreach (IActivityItem item in countTypeList)
        {
            items.Add(item);
        }
        foreach (IActivityItem item in monthTypeList)
        {
            items.Add(item);
        }
        foreach (IActivityItem item in weekTypeList)
        {
            items.Add(item);
        }
        // Rate-type items appear only while Open() reports true.
        foreach (IActivityItem item in rateTypeList)
        {
            if (item.Open())
            {
                items.Add(item);
            }
        }
        foreach (IActivityItem item in vitalityTypeList)
        {
            items.Add(item);
        }

        foreach (IActivityItem item in exchangeTypeList)
        {
            items.Add(item);
        }

        foreach (IActivityItem item in rankTypeList)
        {
            items.Add(item);
        }

        foreach (IActivityItem item in dailyDiscountList)
        {
            items.Add(item);
        }

        foreach (IActivityItem item in redEnvelopeTypeList)
        {
            items.Add(item);
        }

        foreach (IActivityItem item in dailyChargeTypeList)
        {
            items.Add(item);
        }

        foreach (IActivityItem item in retrieveRewardItems)
        {
            // Null entries are skipped before Open() is called; the rest appear only while open.
            if (item != null && item.Open())
            {
                items.Add(item);
            }
        }

        foreach (IActivityItem item in growthFundList)
        {
            items.Add(item);
        }

        foreach (IActivityItem item in chargeRankItems)
        {
            items.Add(item);
        }

        // Charge-rebate items are read straight from their holder and filtered by Open() like the
        // rate type.
        foreach (IActivityItem item in ChargeRebateDataHolder.Instance.GetItemList())
        {
            if (item.Open())
            {
                items.Add(item);
            }
        }

        items.Sort(SortItem);

        return items;
    }

    static int SortItem(IActivityItem arg1, IActivityItem arg2)
    {
        // Example: sort numbers 2 and 7 give -5, so arg1 comes first; a CfgId missing from the
        // sort config gets 999 and lands after the configured ones.
        var s1 = ActivitySortCfgHelper.instance.GetSortNum(arg1.CfgId);
        var s2 = ActivitySortCfgHelper.instance.GetSortNum(arg2.CfgId);

        var num = s1 - s2;
        if (num != 0)
        {
            return num;
        }

        // Equal sort numbers are ordered by string.Compare on CfgId, which is a culture-sensitive
        // comparison.
        return string.Compare(arg1.CfgId, arg2.CfgId);
    }
}
