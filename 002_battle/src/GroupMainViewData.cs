/*
 * Holds the group rank index and a stream that carries this same object. The constructor passes
 * the instance to the stream's Hold, and fireDataUpdate fires it again so subscribers redraw.
 */
using FRP;
using GameFramework;
using groupproto;

public class GroupMainViewData
{
	private int groupRankIndex = 0;

	public GroupMainViewData()
	{
		((IEventStreamSink<GroupMainViewData>)dataStream).Hold(this);
	}
	
	public int GroupRankIndex
	{
		get{return groupRankIndex;}
		set{groupRankIndex = value;}
	}
	
	/// <summary>
	/// 数据流
	/// </summary>
	private EventStreamPower<GroupMainViewData> dataStream = 
		EventStream<GroupMainViewData>.Create();
	public EventStreamPower<GroupMainViewData> DataStream
	{
		get
		{
			return dataStream;
		}
	}
	
	public void fireDataUpdate()
	{
		dataStream.FireNonNull(this);
	}
}
