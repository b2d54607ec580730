/*
 * Creates activity views on demand and caches one per ActivityMainType, so repeated GetView calls
 * for a type share the same view until Clear empties the cache.
 */
using System.Collections.Generic;
public class ActivityViewFactory
{

    /// <summary>
    /// Holds at most one view per main type and is filled only by GetView.
    /// </summary>
    private Dictionary<ActivityMainType, IActivityItemView> viewDict = new Dictionary<ActivityMainType, IActivityItemView>();

    public static ActivityViewFactory Instance
    {
        get { return SingletonPool.Get<ActivityViewFactory>(); }
    }

    /// <summary>
    /// Dropping the cache makes the next GetView for each type construct a fresh view.
    /// </summary>
    public void Clear()
    {
        viewDict.Clear();
    }

    public IActivityItemView GetView(ActivityMainType mainType)
    {
        // A cached view is returned without constructing a new one.
        if (viewDict.ContainsKey(mainType))
        {
            return viewDict[mainType];
        }
        
        IActivityItemView view = null;
        // Each main type maps to its own view class; GROWTHFUND_GIFT and GROWTHFUND_REWARD get
        // different views. A type with no case is logged and yields null. Null is never cached, so
        // every later request for that type logs again.
        switch (mainType)
        {
            case ActivityMainType.COUNT_TYPE:
                view = new ActivityCountTypeItemView();
                break;

            case ActivityMainType.TIME_CARD:
                view = new ActivityTimeCardTypeItemView();
                break;

            case ActivityMainType.DAILY_TYPE:
                view = new ActivityDailyTypeItemView();
                break;

            case ActivityMainType.RATE_TYPE:
                view = new ActivityRateTypeItemView();
                break;

            case ActivityMainType.VITALITY_TYPE:
                view = new ActivityVitalityTypeItemView();
                break;

            case ActivityMainType.EXCHANGE_TYPE:
                view = new ActivityExchangeTypeItemView();
                break;

            case ActivityMainType.RANK_TYPE:
                view = new ActivityRankTypeItemView();
                break;

            case ActivityMainType.DAILY_DISCOUNT:
                view = new ActivityDailyDiscountTypeItemView();
                break;

            case ActivityMainType.RED_ENVELOPE:
                view = new ActivityRedEnvelopeTypeView();
                break;

            case ActivityMainType.DAILYRECHARGE:
                view = new ActivityDailyChargeTypeItemView();
                break;
            case ActivityMainType.RETRIEVE_REWARD:
                view = new ActivityRetrieveRewardView();
                break;
            case ActivityMainType.GROWTHFUND_GIFT:
                view = new ActivityGrowthFundView();
                break;
            case ActivityMainType.GROWTHFUND_REWARD:
                view = new ActivityNumberPackView();
                break;
            case ActivityMainType.CHARGE_REBATE:
                view = new ActivityRechargeRebateView();
                break;
            case ActivityMainType.CHARGE_RANK:
                view = new RechargeRankView();
                break;
            default:
                GameDebug.LogError("Please Set View Type");
                break;
        }
        if (view != null && !viewDict.ContainsKey(mainType))
        {
            viewDict[mainType] = view;
        }

        return view;
    }
}
