/*
 * Runs a local TCP server and an HTTP version server on free ports and talks to them the way the
 * client does. Send puts a message into a Request carrying a command and sequence id, then frames
 * it with DataCoder. Receive reads the length prefix, rebuilds the frame and decodes a Response.
 * The socket tests set replies, errors, pushes and drops on the server before or between sends,
 * then check what comes back and what the server recorded. The HTTP test posts a version query and
 * parses the answer.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using AccountLogin;
using GameServer;
using Xunit;

// The server stand-in against the client's own frame code: a request packed as NetworkTaskMgr packs it and
// framed by DataCoder/ByteBuffer as NetworkAgent.Send writes it; the reply read back as SocketClient and
// NetworkAgent read it. (SocketClient/NetworkManager/NetworkTaskMgr are not in the build yet.)
public class ServerTests
{
    /// <summary>
    /// The body is serialized on its own into serialized_content, then the whole Request is
    /// serialized again and framed, and the frame goes out in one Write.
    /// </summary>
    static void Send(Stream stream, MsgDef.Command command, int seqId, ProtoBuf.IExtensible body)
    {
        request.Request req = new request.Request();
        req.header = new request.RequestHeader();
        req.body = new request.RequestBody();
        req.header.command = command;
        req.header.seqID = seqId;
        req.body.serialized_content = ProtobufHelper.Serialize(body);
        byte[] frame = DataCoder.EncodeSendingData(ProtobufHelper.Serialize(req)).ToBytes();
        stream.Write(frame, 0, frame.Length);
    }

    static response.Response Receive(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        // BinaryReader reads the length as a little-endian Int32 and blocks until the stream
        // supplies it.
        int length = reader.ReadInt32();
        MemoryStream message = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(message);
        // The length is written back in front of the payload so ByteBuffer gets the frame as it
        // was sent, and the bytes it yields go to DataCoder for decoding.
        writer.Write(length);
        writer.Write(reader.ReadBytes(length));
        byte[] data = DataCoder.DecodeRecieveData(new ByteBuffer(message.ToArray()).ReadBytes());
        return ProtobufHelper.DeSerialize<response.Response>(data, data.Length);
    }

    /// <summary>
    /// The account id player1 is what the first test later finds in the request the server
    /// recorded.
    /// </summary>
    static AccountLoginRequest LoginRequest()
    {
        AccountLoginRequest login = new AccountLoginRequest();
        login.loginType = eAccountLoginType.ACCOUNT_LOGIN;
        login.account = new SDKVerify.AccountInfo();
        login.account.accountId = "player1";
        return login;
    }

    [Fact]
    public void LoginRequestGetsTheReplyTheTestSet()
    {
        // Port 0 lets the system pick a free port, which is read back through server.Port before
        // the client connects.
        using (SocketServer server = new SocketServer(0))
        using (TcpClient client = new TcpClient("127.0.0.1", server.Port))
        {
            AccountLoginResponse set = new AccountLoginResponse();
            set.loginType = eAccountLoginType.ACCOUNT_LOGIN;
            set.resultType = eLoginResultType.SUCCESS;
            set.zoneList.Add(new ZoneInfo { zoneId = 3, serverIp = "127.0.0.1", port = "9000" });
            // The reply is set before the request goes out, so the server answers LOGIN_PLATFORM
            // with this message.
            server.SetReply(MsgDef.Command.LOGIN_PLATFORM, set);

            Send(client.GetStream(), MsgDef.Command.LOGIN_PLATFORM, 7, LoginRequest());
            response.Response reply = Receive(client.GetStream());

            Assert.Equal(MsgDef.Command.LOGIN_PLATFORM, reply.header.command);
            // The sequence id 7 comes back unchanged, so a reply can be matched to its request.
            Assert.Equal(7, reply.header.seqID);
            Assert.Equal(200, reply.header.StatusCode);
            AccountLoginResponse got = ProtobufHelper.DeSerialize<AccountLoginResponse>(reply.serialized_content);
            Assert.Equal(eLoginResultType.SUCCESS, got.resultType);
            Assert.Equal(3, Assert.Single(got.zoneList).zoneId);
            request.Request asked;
            // The recorded request is awaited for up to 5000 ms, so the test fails instead of
            // hanging if nothing was recorded.
            Assert.True(server.Requests.TryTake(out asked, 5000));
            Assert.Equal("player1", ProtobufHelper.DeSerialize<AccountLoginRequest>(asked.body.serialized_content).account.accountId);
        }
    }

    [Fact]
    public void UnsetCommandGetsAnEmptySuccessThenErrorPushAndDrop()
    {
        using (SocketServer server = new SocketServer(0))
        using (TcpClient client = new TcpClient("127.0.0.1", server.Port))
        {
            Stream stream = client.GetStream();
            Send(stream, MsgDef.Command.LOGIN_PLATFORM, 1, LoginRequest());
            // With nothing set for the command, the answer is still status 200 with an empty body,
            // whose resultType reads as the enum's zero value.
            response.Response empty = Receive(stream);
            Assert.Equal(200, empty.header.StatusCode);
            Assert.Equal(1, empty.header.seqID);
            Assert.Equal((eLoginResultType)0, ProtobufHelper.DeSerialize<AccountLoginResponse>(empty.serialized_content).resultType);

            // An error set between requests applies to the next request on the same connection.
            server.SetError(MsgDef.Command.LOGIN_PLATFORM, 503, "closed");
            Send(stream, MsgDef.Command.LOGIN_PLATFORM, 2, LoginRequest());
            response.Response error = Receive(stream);
            Assert.Equal(503, error.header.StatusCode);
            Assert.Equal("closed", error.header.ErrorMsg);

            // A push arrives without a request and is read like any reply.
            server.Push(MsgDef.Command.HEART_BEAT, new AccountLoginResponse());
            Assert.Equal(MsgDef.Command.HEART_BEAT, Receive(stream).header.command);

            server.DropConnections();
            // Read returning 0 means the server closed the connection.
            Assert.Equal(0, stream.Read(new byte[4], 0, 4));
        }
    }

    [Fact]
    public void VersionServiceAnswersTheClientsOwnVersion()
    {
        // The second argument is the login server address that the version answer must carry.
        using (HttpServer server = new HttpServer(0, "127.0.0.1:9000"))
        using (HttpClient http = new HttpClient())
        {
            string asked = "{\"channel\":\"android\",\"main\":1,\"sub\":2,\"third\":3,\"patch\":4,\"package\":\"default\"}";
            string url = "http://127.0.0.1:" + server.Port + "/FSVerWeb-0.0.1-SNAPSHOT/service";
            // Both .Result calls block, keeping the request and the body read synchronous.
            string text = http.PostAsync(url, new StringContent(asked, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;

            // Only the part before the first @ is parsed as the version object.
            ResVersion version = DataSynHelper.ToNoOptObj<ResVersion>(text.Split('@')[0]);
            // The answer must not ask the client to update, and it echoes the channel and patch
            // from the query.
            Assert.NotEqual("1", version.Update);
            Assert.Equal("android", version.Channel);
            Assert.Equal(4, version.Patch);
            Assert.Equal("127.0.0.1:9000", version.LoginServerDomain);
        }
    }
}
