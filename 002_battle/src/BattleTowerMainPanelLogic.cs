/*
 * Contract for a battle tower main panel that is given a countdown event stream.
 */
using BattleTowerServer;

public interface BattleTowerMainPanelLogic
{
    void SetCountdownTiming(FRP.IEventStream<object> timing);
}
