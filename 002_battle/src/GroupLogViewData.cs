/*
 * Has no fields of its own; it provides the stream, holding this instance, that the log view is
 * shown with and that fireDataUpdate pushes again.
 */
using FRP;

public class GroupLogViewData
{
    private EventStreamPower<GroupLogViewData> dataStream = EventStream<GroupLogViewData>.Create();

    public GroupLogViewData()
    {
        this.dataStream.Hold(this);
    }

    public void fireDataUpdate()
    {
        this.dataStream.FireNonNull(this);
    }

    public EventStreamPower<GroupLogViewData> DataStream
    {
        get { return this.dataStream; }
    }
}
