using UnityEngine;
using FRP;
using groupproto;
/*
 * @brief 公会解散倒计时界面
 */
public  class GroupCountViewData {

	private int dismissLeftTime;

	EventStream<GroupCountViewData> dataStream = EventStream<GroupCountViewData>.Create();

	/// <summary>
	/// Initializes a new instance of the <see cref="GroupCountViewData"/> class.
	/// </summary>
	public GroupCountViewData(){
		// Holds this instance as the current stream value so views subscribing later receive it at
		// once.
		dataStream.Hold(this);
	}

	/// <summary>
	/// 剩余时间
	/// </summary>
	/// <value>The dismiss left time.</value>
	public int DismissLeftTime {
		get {
			return dismissLeftTime;
		}
		set {
			dismissLeftTime = value;
		}
	}
	/// <summary>
	/// 倒数一秒
	/// </summary>
	public void countDown(){
		// No lower bound; the caller stops ticking once the value is no longer above 0.
		dismissLeftTime--;
	}

	public EventStreamPower<GroupCountViewData> DataStream {
		get {
			return dataStream;
		}
	}

	public void fireDataUpdate(){
		dataStream.FireNonNull(this);
	}
}
