using System;

namespace GameFramework
{
    /// <summary>
    /// A one-off call that TimerManager makes after a delay (or on the next frame) unless it is
    /// cancelled first, or its owner has been destroyed.
    /// </summary>
    public class TimerTask
    {
        internal float delay;
        internal Action action;
        internal UnityEngine.Object owner;
        internal bool hasOwner;
        internal bool canceled;

        internal TimerTask(float delay, Action action, UnityEngine.Object owner)
        {
            this.delay = delay;
            this.action = action;
            this.owner = owner;
            this.hasOwner = !ReferenceEquals(owner, null);
        }

        public void Cancel()
        {
            canceled = true;
        }
    }
}
