using System;
using UnityEngine;
using GameObject = UnityEngine.GameObject;

namespace FRP
{
    public static class EventStream {
        public const GameDebug.LogLevel debuglevel = GameDebug.LogLevel.NONE;
        public static EventStreamPower<T> Create<T>(int maxLoopingCount = 1, Action afterFire = null, Action onClose = null){
            return EventStream<T>.Create(maxLoopingCount, afterFire, onClose);
        }

    }

    /// <summary>
    /// Event stream closed through Dispose, which is registered on Main's OnDestroy so it runs when
    /// the game shuts down.
    /// </summary>
    sealed class EventStream<T> : IDisposable, IEventStream<T>, EventStreamPower<T>, IEventStreamSink<T> {
        protected Action afterFire;
        protected Action onClose;
        private T last = default(T);

        private Action<T,bool> evtDel = null;
        private int MaxLoopingCount = 1;
        private bool firing = false;
        private bool isClose = false;
        private Action cancelGameMainOnDestroyEvent = null;

        private int fireCounting = 0;

        private EventStream(int maxLoopingCount = 1, Action afterFire = null, Action onClose = null) {
            // Values of 0 or less become 1. The limit bounds nested Fire calls: with 1, a Fire
            // from inside a subscriber of this same stream is dropped.
            this.MaxLoopingCount = maxLoopingCount <= 0 ? 1 : maxLoopingCount;
            this.afterFire = afterFire;
            this.onClose = onClose;
            this.cancelGameMainOnDestroyEvent = UIEventSystem.UIEventMgr.Register (Main.GameMainEvent.OnDestroy.ToString(), (a,b) => this.Dispose());
        }

        public bool isOpen(){
            return !isClose;
        }

        public static EventStream<T> Create (int maxLoopingCount = 1, Action afterFire = null, Action onClose = null)
        {
            return new EventStream<T>(maxLoopingCount, afterFire, onClose);
        }

        #region functions of eventStreamPower
        /**
         * 1) the onFire argument when shot the onFire callback has the signature <T, bool> i.e. T sampleVal,
         name  bool isClose
         */
        public Action Subscribe (Action<T, bool> onFire)
        {
            // Subscribing to a closed stream throws. A null onFire subscribes nothing and returns
            // a null canceller.
            if (isClose)
                throw new System.Exception ("the event stream is close");
            Action f = null;
            if (onFire != null) {
                evtDel += onFire;
                f = () => {
                    if (evtDel != null)
                        evtDel -= onFire;
                };
            }
            return f;
        }

        public Action SubscribeAndFire(Action<T,bool> onFire)
        {
            // onFire is called at once with the held value, or default(T) if nothing was fired or
            // held yet.
            var canceller = this.Subscribe(onFire);
            if (canceller != null)
                onFire(this.last, isClose);
            return canceller;
        }

        public Action NoCloseSubscribe(Action<T> onFire)
        {
            if (onFire == null)
                return null;

            // The closing notification is filtered out, so onFire sees ordinary values only.
            return this.Subscribe ((arg, isClose) => {
                if(isClose) return;
                onFire(arg);
            });
        }

        public Action NoCloseSubscribeAndFire(Action<T> onFire)
        {
            if (onFire == null)
                return null;

            return this.SubscribeAndFire ((arg, isClose) => {
                if(isClose) return;
                onFire(arg);
            });
        }

        /* Fire this event with argument 
         * 2) big questions: if I always fire the primitive event stream with the maximum 
             iteration number for the who network, then the syncSignal dose not make sense at 
             all. However if I fire with out the maximum looping time, then the iteration dosen't
             make any sense either, so there is no point for me to reverse the calling direction.
         * 3) the problem of using maxlooping is that the downstream node handler could get fired multiple
         * time, because of it has different arrival path from some primitive event stream
         */
        public bool isFiring ()
        {
            return this.fireCounting > 0;
        }

        public void Fire(T arg)
        {
            
            // fireCounting is both the nesting guard and the state isFiring reports. It is always
            // decremented, because subscriber exceptions are caught inside.
            if (this.fireCounting < this.MaxLoopingCount) {
                this.fireCounting ++;
                try{
                    if(evtDel != null) {
                        evtDel.RunSubDelegates(arg, isClose);
                         
                    }
                    if(afterFire != null)
                        afterFire();
                }catch(Exception e) {
                    GameDebug.LogException(e);
                }
                // last is set after the subscribers run, so Sample inside a subscriber returns the
                // previous value.
                this.last = arg;
                this.fireCounting --;
            }
        }

        public void Fire () { Fire(last); }

        public T Sample () { return last; }

        /// <summary>
        /// Stores a value without notifying anyone. A later Fire() or SubscribeAndFire delivers it.
        /// </summary>
        public void Hold (T arg)
        {
            if (isClose)
                throw new System.Exception ("the event stream is close");

            this.last = arg;
        }

        /// <summary>
        /// Clears the subscribers. in this version the execution of subscribers are atomic ops and hard wired.
        /// </summary>
        public void ClearSubscribers()
        {
            evtDel = null;
        }

        /// <summary>
        /// Closing order: mark closed, fire last with isClose true so subscribers see the close,
        /// run onClose once, then drop the delegates and the OnDestroy registration. Later calls
        /// return at once.
        /// </summary>
        public void Dispose()
        {
            if (isClose)
                return;
            isClose = true;
            this.Fire ();
            if (onClose != null) {
                onClose ();
                onClose = null;
            }
            evtDel = null;
            afterFire = null;
            
            if (this.cancelGameMainOnDestroyEvent != null) {
                this.cancelGameMainOnDestroyEvent ();
                this.cancelGameMainOnDestroyEvent = null;
            }
        }
        #endregion

        #region functions of eventStream

        /// <summary>
        /// 2) Wether the event stream is handled by the event handler depends on the state the download stream after
        /// the upstream node triggered the event.
        /// 3) little hard to handle: synchronizing the closing state of the prime events
        /// </summary>
        /// <returns>The merge.</returns>
        /// <param name="other">Other.</param>
        public IEventStream<T> Merge (IEventStream<T> other)
        {
            var result = EventStream<T>.Create ();
            Action cancel = null;
            // Each source's values are forwarded while it is open. The result closes only after
            // both sources have sent their close notification.
            bool thisClose = false;
            bool otherClose = false;
            cancel = other.Subscribe ((arg, isClose) => {
                otherClose = isClose;
                if (!isClose) {
                    result.Fire (arg);
                }
                if (otherClose && thisClose) {
                    result.Dispose ();    
                }
            });

            cancel += this.Subscribe ((arg, isClose) => {
                thisClose = isClose;
                if (!isClose) {
                    result.Fire (arg);
                }
                if (otherClose && thisClose) {
                    result.Dispose ();
                }
            });

            // Closing the result unsubscribes it from both sources.
            result.onClose = () => {
                if (cancel != null) {
                    cancel ();
                    cancel = null;
                }
            };
            return result;
        }
        #endregion
    }


    /// <summary>
    /// this must be contained in a subclass of MonoBehaviour(i.e. an attach able COmponent to GameObject)
    /// </summary>
    public class DestroyObservable : IDestroyObservable {
        // in reality, a IEventStreamSink, we don't want anyone to fire it, but can dispose only
        private readonly EventStreamPower<FP.Dummy> dest; // IEventStreamSink

        protected DestroyObservable () {
            dest = EventStream.Create<FP.Dummy> (1, null);
        }

        public IEventStream<FP.Dummy> destObs {
            get {
                return dest;
            }
        }

        public static DestroyObservable Create () 
        {
            return new DestroyObservable ();
        }

        ~DestroyObservable () {
            // The finalizer runs on the collector's thread: the close goes to the UI thread.
            MultiTasks.UIThreadEventMgr.CheckRunInUIThread(((IEventStreamSink<FP.Dummy>)dest).Dispose);
        }
    }
}
