/*
 * A guidance provider is initialised with a support object and can be shut down and resumed. The
 * support hands out three ViewID event streams through out parameters and looks up target objects
 * by name and views by visibility. FindTarget also reports whether the target is 2D and what its
 * root object is.
 */
using UnityEngine;

namespace GuidanceImpl
{
    public interface GuidanceProvider
    {
        void init(GuidanceSupport supporter);
        void ShutDown();
        void Resume();
    }

    public interface GuidanceSupport
    {
        void GetEventStream(out FRP.IEventStream<ViewID> activeEventSubscriber, out FRP.IEventStream<ViewID> deactiveEventSubscriber, out FRP.IEventStream<ViewID> onhideEventSubscriber);
        GameObject FindTarget(string gameObjectName, out bool is2D, out GameObject targetRoot);
        GameObject FindTarget(string gameObjectName, out bool is2D, out GameObject targetRoot, bool isVisible);
        bool IsVisible(string vidStr);
        bool IsVisible(ViewID vid);
        bool isNormalView(ViewID vid);
        bool IsTopNormalView(ViewID vid);
        ViewID[] GetClickables();
        bool CheckClickableView(ViewID vid);
        ViewID GetCurrentTopNormalViewID();
    }

    public enum SpecialEvent
    {
        FailNetworkRequest,
    }
}
