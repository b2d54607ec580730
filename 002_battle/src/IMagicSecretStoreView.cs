/*
 * Closeable secret store view: it redraws from store data, sets coin, power and reset price texts
 * from strings, and resets its goods from an array.
 */
using UnityEngine;
using FRP;

public interface IMagicSecretStoreView : FRP.ICloseableView
{
    IEventStream<UIButton> OncloseBtnClick { get;}
    void UpdateView(SecretStoreData secretStoreData);
    void ChangeCoinAmount(string inputText);
    void ChangePowerAmount(string inputText);
    void ChangeResetPrice(string inputText);
    void ResetStoreGoodItems(MagicSecretShopGoodData[] goodDatas);
}
