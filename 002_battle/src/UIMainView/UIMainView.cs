/*
 * Main-view event keys, plus a main-view contract exposing battle-button clicks and active state
 * as event streams.
 */
using UnityEngine;

namespace UIMainView
{
    internal enum MainViewEvents
    {
        StatueTitleUpdate,
        ClickNpc,
        DeleteMainRole,
        DeleteMainPet,
    }

    public interface IMainView
    {
        FRP.IEventStream<UIButton> BattleBtnClickEvt { get; }

        FRP.IEventStream<bool> ActiveState { get; }

        /// <summary>
        /// 将玩家自己的角色,挪动到屏幕中间处理
        /// </summary>
        void ResetToMiddle();

    }
}
