/*
 * Button event streams for close, confirm and challenge; the last two carry a
 * PeakArenaService.TeamInfo sequence.
 */
using System.Collections.Generic;

namespace Embattle
{
    public interface EmbattleEvent
    {
        FRP.IEventStream<IEnumerable<PeakArenaService.TeamInfo>> OnConfirmBtnClick { get; }
        FRP.IEventStream<IEnumerable<PeakArenaService.TeamInfo>> OnChallengeBtnClick { get; }
        FRP.IEventStream<object> OnCloseBtnClick { get; }
    }
}
