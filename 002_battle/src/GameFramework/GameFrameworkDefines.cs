/*
 * Core UI framework contracts and enums. IController keeps commands under message names, either as
 * a command Type or as a view's commands, and runs them for an IMessage that carries a name, a
 * body object and a type string. ICommand.Execute and IView.OnMessage each receive such a message.
 * The remaining enums and ViewDeployData describe scene kinds, object pools, sounds and how a view
 * is shown, typed, collided and deployed.
 */
using System;

namespace GameFramework
{
    public enum GameSceneType
    {
        Login,
        MainCity,
        Battle,
        UnendingWar,
        GroupPrepare,
        WorldBoss,
    }

    public interface ICommand
    {
        void Execute(IMessage message);
    }

    public interface IController
    {
        void RegisterCommand(string messageName, Type commandType);
        void RegisterViewCommands(IView view, string[] commandNames);
        void RegisterViewCommand(IView view, string command);
        void ExecuteCommand(IMessage message);
        void RemoveCommand(string messageName);
        void RemoveViewCommands(IView view, string[] commandNames);
        void RemoveViewCommand(IView view, string command);
        bool HasCommand(string messageName);
    }

    public interface IMessage
    {
        string Name { get; }
        object Body { get; set; }
        string Type { get; set; }
        string ToString();
    }

    public interface ITimerBehaviour
    {
        void TimerUpdate();
    }

    public interface IView
    {
        void OnMessage(IMessage message);
    }

    public interface IViewAnimation
    {
        void EnterAnimation(EventDelegate.Callback onComplete);
        void QuitAnimation(EventDelegate.Callback onComplete);
        void ResetAnimation();
    }

    public enum NetWorkType
    {
        NetworkIPV4,
        NetworkIPV6,
    }

    public enum PoolType
    {
        COMMMON_POOL,
        MODEL_POOL,
        AUDIO_POOL,
        BATTLE_POOL,
        /// <summary>
        /// ALL and MAX_POOL_COUNT both hold 4, so converting 4 back to a name may give either of
        /// them.
        /// </summary>
        ALL,
        /// <summary>
        /// The number of real pools: the pools are the members before ALL.
        /// </summary>
        MAX_POOL_COUNT = ALL,
    }

    internal enum SoundRefEvent
    {
        RefChange,
    }

    public delegate void UIActiveEvent(View activeView);

    public enum UISeqPopupExecuteEvent
    {
        ToShow,
        Wait,
        Clean,
    }

    public enum UIViewColliderMode
    {
        None,
        Normal,
        WithBg,
        AbsColloder,
    }

    public enum UIViewShowMode
    {
        DoNothing,
        HideOther,
        NeedBackgroundView,
        NoNeedBackgroundView,
        ExtenalStandalone,
        NormalView,
    }

    public enum UIViewType
    {
        Normal,
        Fixed,
        PopUp,
    }

    /// <summary>
    /// Plain value struct: assigning it copies all three fields. Its default has null paths and
    /// isEnable false.
    /// </summary>
    public struct ViewDeployData
    {
        public string prefabPath;
        public string luaPath;
        public bool isEnable;
    }
}
