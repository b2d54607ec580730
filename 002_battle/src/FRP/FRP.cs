/*
 * Event stream contracts. The sink side fires or holds values and clears subscribers. The stream
 * side subscribes handlers, merges with another stream and samples its current value. Each
 * subscribe call returns an Action.
 */
using System;

namespace FRP
{
    public interface ICloseableView
    {
        IEventStream<object> OnClose { get; }
    }

    public interface IDestroyObservable
    {
        IEventStream<FP.Dummy> destObs { get; }
    }

    public interface IEventStreamSink<T> : IDisposable
    {
        void Fire(T arg);
        void Fire();
        void Hold(T arg);
        /// <summary>
        /// IDisposable also declares Dispose, so one implementing method serves both.
        /// </summary>
        void Dispose();
        void ClearSubscribers();
        bool isFiring();
    }

    public interface IEventStream<T> : IEventStream
    {
        Action Subscribe(Action<T, bool> onFire);
        Action SubscribeAndFire(Action<T, bool> onFire);
        Action NoCloseSubscribe(Action<T> onFire);
        Action NoCloseSubscribeAndFire(Action<T> onFire);
        IEventStream<T> Merge(IEventStream<T> other);
        bool isOpen();
        T Sample();
        void ClearSubscribers();
    }
}
