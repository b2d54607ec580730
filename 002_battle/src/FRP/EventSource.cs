/*
 * Keeps, per event name, a set of stream-and-callback pairs; the HashSet stores each pair once.
 */
using System;
using System.Collections.Generic;

namespace FRP
{
    public partial class EventSource
    {
        private Dictionary<string, HashSet<KeyValuePair<IEventStream, Delegate>>> eventCallbacks = new Dictionary<string, HashSet<KeyValuePair<IEventStream, Delegate>>>();
    }
}
