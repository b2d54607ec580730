/*
 * Internal closeable view with a button label, a click stream, an update from a byte array and a
 * hide call, plus its consume event.
 */
using UnityEngine;
using FRP;
using InterLayer;

internal interface IHeroExpConsumeView : FRP.ICloseableView
{
    string BtnInfo { get;}
    IEventStream<UIButton> OnClickBtn { get;}
    void Update(byte[] values);
    void Hide();
}

internal enum HeroExpConsumeEvent
{
    HeroExpConsume
}
