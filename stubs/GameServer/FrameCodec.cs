// Stands in for the game's servers: their side of the client's frame format, as GameFramework/SocketClient,
// NetworkAgent, ByteBuffer and DataCoder write and read it. A frame is a 4-byte little-endian length and a body;
// a marked body is f0 f0 f1, a random byte with its low bit set (compressed), the original length (4 bytes),
// then gzip data, everything after byte 3 xor-ed with byte 3. An unmarked body is taken as it is.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;

namespace GameServer
{
    public static class FrameCodec
    {
        const byte Mark1 = 0xf0;
        const byte Mark2 = 0xf1;
        static readonly Random s_Random = new Random();

        /// <summary>The next frame's body, or null when the stream ends.</summary>
        public static byte[] ReadFrame(Stream stream)
        {
            byte[] head = ReadExactly(stream, 4);
            return head == null ? null : ReadExactly(stream, BinaryPrimitives.ReadInt32LittleEndian(head));
        }

        /// <summary>The message a body carries.</summary>
        public static byte[] Decode(byte[] body)
        {
            if (body.Length < 4 || body[0] != Mark1 || body[1] != Mark1 || body[2] != Mark2)
            {
                return body;
            }
            byte[] data = (byte[])body.Clone();
            for (int i = 4; i < data.Length; i++)
            {
                data[i] ^= data[3];
            }
            if ((data[3] & 1) == 0)
            {
                byte[] plain = new byte[data.Length - 4];
                Buffer.BlockCopy(data, 4, plain, 0, plain.Length);
                return plain;
            }
            // The client's gzip data may be followed by a spare byte, so exactly the original length is read.
            int length = BitConverter.ToInt32(data, 4);
            using (GZipStream gzip = new GZipStream(new MemoryStream(data, 8, data.Length - 8), CompressionMode.Decompress))
            {
                return ReadExactly(gzip, length);
            }
        }

        /// <summary>A whole frame (length and marked, compressed body) for the message, as the client writes its own.</summary>
        public static byte[] Encode(byte[] message)
        {
            MemoryStream body = new MemoryStream();
            body.Write(new byte[8], 0, 8);
            using (GZipStream gzip = new GZipStream(body, CompressionLevel.Fastest, true))
            {
                gzip.Write(message, 0, message.Length);
            }
            byte[] data = body.ToArray();
            data[0] = data[1] = Mark1;
            data[2] = Mark2;
            lock (s_Random)
            {
                data[3] = (byte)(s_Random.Next() | 1);
            }
            BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(data, 4, 4), message.Length);
            for (int i = 4; i < data.Length; i++)
            {
                data[i] ^= data[3];
            }
            byte[] frame = new byte[4 + data.Length];
            BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(frame, 0, 4), data.Length);
            Buffer.BlockCopy(data, 0, frame, 4, data.Length);
            return frame;
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }
    }
}
