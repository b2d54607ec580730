using System;
using System.IO;
using System.Text;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The framework's network codec: what the client sends (DataCoder.EncodeSendingData in a
    /// ByteBuffer) is the frame SocketClient reads back (4-byte length, then the body), and the body
    /// decodes to the payload.
    /// </summary>
    public class FrameworkTests
    {
        private static byte[] ReadBodyAsSocketClientDoes(byte[] wire)
        {
            // SocketClient hands the whole frame (length included) to a ByteBuffer; NetworkAgent
            // then reads the length-prefixed body.
            using (BinaryReader r = new BinaryReader(new MemoryStream(wire)))
            {
                int length = r.ReadInt32();
                Assert.Equal(wire.Length - 4, length);
            }
            return new ByteBuffer(wire).ReadBytes();
        }

        [Fact]
        public void EncodedFrameDecodesToThePayload()
        {
            byte[] payload = Encoding.UTF8.GetBytes(new string('x', 700) + "end");
            byte[] wire = DataCoder.EncodeSendingData(payload).ToBytes();

            byte[] body = ReadBodyAsSocketClientDoes(wire);
            Assert.Equal(0xf0, body[0]);
            Assert.Equal(0xf1, body[2]);
            Assert.Equal(1, body[3] & 1);
            Assert.True(body.Length < payload.Length, "the body is compressed");

            Assert.Equal(payload, DataCoder.DecodeRecieveData(body));
        }

        [Fact]
        public void FrameWithoutMarkerPassesThrough()
        {
            byte[] plain = { 1, 2, 3, 4, 5 };
            Assert.Same(plain, DataCoder.DecodeRecieveData(plain));
        }

        [Fact]
        public void CompressedFrameTooShortForItsLengthIsDropped()
        {
            byte[] body = new ByteBuffer(DataCoder.EncodeSendingData(Encoding.UTF8.GetBytes("payload")).ToBytes()).ReadBytes();
            // Marked compressed, but cut before the 4-byte original length.
            Array.Resize(ref body, 6);
            Assert.Null(DataCoder.DecodeRecieveData(body));
        }
    }
}
