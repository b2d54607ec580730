using UnityEngine;
using FRP;

public interface ITowerStoreView : FRP.ICloseableView
{
    IEventStream<UIButton> OncloseBtnClick { get;}
    /// <summary>
    /// Redraws the tower store, including its reset count.
    /// </summary>
    void UpdateView(TowerStoreData towerStoreData);
    void ChangeCoinAmount(string inputText);
    void ChangeTicketAmount(string inputText);
    void ChangeResetPrice(string inputText);
    void ResetStoreGoodItems(MagicSecretShopGoodData[] goodDatas);
    void RefreshResetCount();
}
