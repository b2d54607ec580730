/*
 * Repeats a callback every duration seconds until counter times duration exceeds the total, then
 * cancels its own timer. realTimeThread chooses whether ticks come from RealTimeCounter's worker
 * thread or from UnScaleUIThreadTimer. func extends the total while isLoop is set, which keeps the
 * repeat going.
 */
using System;

namespace MultiTasks
{
	public class TimingEventGenerator : TimingController{

		private Action cancel;
		private int counter;
		private float duration;
		private float total;

		private TimingEventGenerator(float totalSecond, float timingDurationSec, Action<TimingController> act, bool realTimeThread)
		{
			this.total = totalSecond;
			this.duration = timingDurationSec;

			Action cbk = () =>
			{
				++counter;
				if (act != null)
				{
					act(this);
				}
				// Checked after the callback, so the callback can extend the total first. With
				// total 1 and duration 0.3, tick 3 gives 0.9 and continues, and tick 4 gives 1.2
				// and cancels, so act runs 4 times.
				if (this.willTimeOut())
					this.cancel = this.cancel.DoOnceNull();
			};

			if (realTimeThread)
			{
				RealTimeCounter.Subscribe(cbk, (int)(this.duration * 1000), out cancel);
			}
			else
			{
				UnScaleUIThreadTimer.ScheduleLoop(duration, cbk, out cancel);
			}
		}

		public static Action func(float DefaultTime, float TimeDuration, Action<TimingController> callback, bool isLoop = true)
		{
			Action action = Schedule(DefaultTime, TimeDuration, (ctl) => {
				if (callback != null)
				{
					callback(ctl);
				}
				// Total minus elapsed is the time left. When less than one step remains, the total
				// grows by DefaultTime before willTimeOut is checked.
				if (ctl.getTotal() - ctl.getDuration() < TimeDuration)
				{
					if(isLoop)
						ctl.resetTotalSecond(ctl.getTotal() + DefaultTime);
				}
			});
			return action;
		}

		public static Action Schedule(float totalSecond, float timingDurationSec, Action<TimingController> act, bool realTimeThread = false, bool runFirstTime = false)
		{
			var gen = new TimingEventGenerator (totalSecond, timingDurationSec, act, realTimeThread);
			// The optional first run happens at once on the calling thread and is not counted as a
			// tick.
			if (runFirstTime) {
				try{
					act (gen);
				}catch (Exception e){
					GameDebug.LogException (e);
				}
			}

			// Cancel for the underlying timer; null when the realtime path rejects a duration that
			// truncates to 0 ms.
			return gen.cancel;
		}

		public int getCount()
		{
			return counter;
		}
		public bool willTimeOut()
		{
			return counter* duration > total;
		}

		public float getDuration()
		{
			return counter* duration;
		}

		public float getTotal()
		{
			return total;
		}

        public void resetTotalSecond(float totalSecond)
        {
            this.total = totalSecond;
        }

    }
}
