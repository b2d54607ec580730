/*
 * A shared one-second timer that holds a countdown and registers itself with TimerManager when the
 * singleton is built. The timer's stop flag tracks whether the count is above zero.
 */
using UnityEngine;

/// <summary>
/// 定时器相关
/// </summary>
public class GCompTimeManager : GameFramework.ITimerBehaviour
{

	public static GCompTimeManager Instance
	{
		get
		{
			return SingletonPool.Get<GCompTimeManager>();
		}
	}
	private int countDown;

	private GameFramework.TimerInfo timerInfo;

	public GCompTimeManager()
	{
		InitTimerInfo();
	}

	private void InitTimerInfo()
	{
		countDown = 0;
		timerInfo = new GameFramework.TimerInfo(this, 1f, 0f, false);
		GameFramework.TimerManager.Instance.AddTimerEvent(timerInfo);
	}

	/// <summary>
	/// 停止定时器
	/// </summary>
	public void StopTimer()
	{
		// Only the count is zeroed here; the stop flag changes at the next OpenStopSwitch call.
		countDown = 0;
		
	}

	public void ResetTimer(int cd)
	{
		countDown = cd;
		OpenStopSwitch();
		
	}

	public void TimerUpdate()
	{
		OpenStopSwitch();
		countDown--;
	}

	/// <summary>
	/// 打开停止开关
	/// </summary>
	private void OpenStopSwitch()
	{
		// The flag changes only when it disagrees with countDown > 0.
		if (timerInfo.stop && countDown > 0)
		{
			timerInfo.stop = false;
		}
		else if (!timerInfo.stop && countDown <= 0)
		{
			timerInfo.stop = true;
		}
	}
}
