/*
 * Wraps a Thread whose task receives the wrapper and polls IsShuntdown to end itself; Stop only
 * sets that flag. Create leaves the thread unstarted, so Start must follow. StopNonNull returns
 * null so that a field can be stopped and cleared in one assignment.
 */
using System;
using System.Threading;

namespace MultiTasks
{
	public sealed class StopableThread
	{
		private StopableThread ()
		{
		}

		private volatile bool isForceShutdown = false ;


		public void Stop(){
			isForceShutdown = true;
			_th=null;
		}
		private Thread _th = null;

		public bool IsShuntdown{ 
			get{ 
				return isForceShutdown;
			} 
		}
		public void Start(){
			_th.Start ();
		}

		public static StopableThread Create(Action<StopableThread> task)
		{
			var t = new StopableThread ();
			t._th = new Thread ((object obj) => {
				task (t);
			});
			return t;
		}
	}

    public static class StopableThreadExt
    {
        public static StopableThread StopNonNull(this StopableThread th)
        {
            if (th != null)
                th.Stop();
            return null;
        }
    }
}
