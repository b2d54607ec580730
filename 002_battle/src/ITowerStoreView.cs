/*
 * Closeable tower store view: it redraws from store data, sets coin, ticket and reset price texts
 * from strings, resets its goods from an array, and refreshes the reset count.
 */
using UnityEngine;
using FRP;

public interface ITowerStoreView : FRP.ICloseableView
{
    IEventStream<UIButton> OncloseBtnClick { get;}
    void UpdateView(StoreData towerStoreData);
    void ChangeCoinAmount(string inputText);
    void ChangeTicketAmount(string inputText);
    void ChangeResetPrice(string inputText);
    void ResetStoreGoodItems(CommodityData[] goodDatas);
    void RefreshResetCount();
}
