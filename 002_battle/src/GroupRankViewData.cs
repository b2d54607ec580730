/*
 * Keeps the last group rank response and republishes this same object on its stream. The
 * constructor hands the instance to the stream's Hold, and fireDataUpdate pushes it to subscribers
 * again after the message is replaced.
 */
using FRP;

public class GroupRankViewData
{
    private groupproto.GetGroupRankRspMsg groupRankRspMsg;

    private FRP.EventStreamPower<GroupRankViewData> dataStream = FRP.EventStream<GroupRankViewData>.Create(1, null, null);

    public FRP.EventStreamPower<GroupRankViewData> DataStream
    {
        get { return dataStream; }
    }

    public GroupRankViewData()
    {
        ((FRP.IEventStreamSink<GroupRankViewData>)dataStream).Hold(this);
    }

    public groupproto.GetGroupRankRspMsg GroupRankRspMsg
    {
        get { return this.groupRankRspMsg; }
        set { this.groupRankRspMsg = value; }
    }

    public void fireDataUpdate()
    {
        dataStream.FireNonNull(this);
    }
}
