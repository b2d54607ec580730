using System;

namespace GameFramework
{
    /// <summary>
    /// What one connect attempt hands to its completion: the callbacks, and whether the wait for it
    /// already timed out (then the late completion reports nothing).
    /// </summary>
    public class ConnectEvent
    {
        public Action SuccessEvent;
        public Action FailEvent;
        public bool handleOutTime;
    }
}
