using DataSyn;
using GroupCopyCmd;
using Xunit;

// A request and a reply go through ProtobufHelper as SocketClient sends and MessageMonitor
// receives them, and come back with every nested and repeated field they carried.
public class MessageTests
{
    [Fact]
    public void RequestAndReplyRoundTripThroughProtobufHelper()
    {
        var request = new GroupCopyCmdReqMsg();
        request.reqType = GroupCopyReqType.BUFF_DONATE;
        request.id = "copy-7";
        request.version = "12";
        request.donateData = new GroupCopyDonateData();
        request.donateData.donateTime = 3;
        request.donateData.level = "5";

        GroupCopyCmdReqMsg sentRequest = ProtobufHelper.DeSerialize<GroupCopyCmdReqMsg>(ProtobufHelper.Serialize(request));
        Assert.Equal(GroupCopyReqType.BUFF_DONATE, sentRequest.reqType);
        Assert.Equal("copy-7", sentRequest.id);
        Assert.Equal("12", sentRequest.version);
        Assert.False(sentRequest.itemIDSpecified);
        Assert.Equal(3, sentRequest.donateData.donateTime);
        Assert.Equal("5", sentRequest.donateData.level);

        var reply = new MsgDataSynList();
        var heroes = new MsgDataSyn();
        heroes.synType = eSynType.Herosdata;
        heroes.synOpType = eSynOpType.UPDATE_LIST;
        heroes.version = 4;
        heroes.SynData.Add(new SynData { id = "h1", jsonData = "{\"level\":10}" });
        heroes.SynData.Add(new SynData { id = "h2", jsonData = "{\"level\":20}" });
        reply.msgDataSyn.Add(heroes);

        MsgDataSynList received = ProtobufHelper.DeSerialize<MsgDataSynList>(ProtobufHelper.Serialize(reply));
        Assert.Single(received.msgDataSyn);
        MsgDataSyn got = received.msgDataSyn[0];
        Assert.Equal(eSynType.Herosdata, got.synType);
        Assert.Equal(eSynOpType.UPDATE_LIST, got.synOpType);
        Assert.Equal(4, got.version);
        Assert.Equal(new[] { "h1", "h2" }, got.SynData.ConvertAll(s => s.id).ToArray());
        Assert.Equal("{\"level\":20}", got.SynData[1].jsonData);

        // A second sync merged into the first keeps the earlier entries and adds the new one;
        // a single value that the second sync sets replaces the earlier one.
        var more = new MsgDataSyn();
        more.synOpType = eSynOpType.ADD_SINGLE;
        more.SynData.Add(new SynData { id = "h3", jsonData = "{}" });
        byte[] moreBytes = ProtobufHelper.Serialize(more);
        MsgDataSyn merged = ProtobufHelper.Merge(got, moreBytes, moreBytes.Length);
        Assert.Equal(new[] { "h1", "h2", "h3" }, merged.SynData.ConvertAll(s => s.id).ToArray());
        Assert.Equal(eSynOpType.ADD_SINGLE, merged.synOpType);
        Assert.Equal(eSynType.Herosdata, merged.synType);
        Assert.Equal(4, merged.version);
    }
}
