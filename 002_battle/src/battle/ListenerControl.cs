/*
 * Holds one character's listeners. It forwards each trigger event to all of them in the order they
 * were added. On each tick it first drops invalid listeners and then advances the lifecycle timers
 * of the rest.
 */
using System.Collections.Generic;

namespace battle
{
    public class ListenerControl
    {
        private List<BaseListener> _listeners;

        public ListenerControl()
        {
            _listeners = new List<BaseListener>();
        }

        public void AddListener(BaseListener listener)
        {
            if(listener==null)
            {
                return;
            }

            _listeners.Add(listener);
        }

        public void Handler(TriggerDataEvent dataEvent)
        {
            for(int i=0;i< _listeners.Count;i++)
            {
                _listeners[i].HandleTriggerDataEvent(dataEvent);
            }
        }

        public void Update(float delta)
        {
            // Iterates backward so RemoveAt does not shift an unvisited listener into the current
            // index.
            for (int i = _listeners.Count - 1; i >= 0; i--)
            {
                if (_listeners[i].IsInvalid())
                {
                    _listeners.RemoveAt(i);
                }
            }

            // A listener that turns invalid during this pass is removed on the next Update.
            for (int i = 0; i < _listeners.Count; i++)
            {
                _listeners[i].Update(delta);
            }
        }
    }
}
