/*
 * Event keys the store module uses for syncing (with or without refresh), buying, exchanging,
 * refreshing, closing, triggering and viewing.
 */
using UnityEngine;

namespace Store
{
    public enum StoreEvents
    {
        SyncStore,
        SyncStoreNotRefresh,
        BuyCommodity,
        RefreshStore,
        CloseStore,
        TriggerStore,
        StoreAniFinished,
        ExchangeCommodity,
        /// <summary>
        /// x 唤醒转盘END事件
        /// </summary>
        WakenRewardDraw,
        /// <summary>
        /// 刷新积分商店 x
        /// </summary>
        RefreshExchangeItem,
        ViewStore,
    }
}
