using System.IO;

/// <summary>
/// A network frame: written as a 4-byte length followed by that many bytes
/// (WriteBytesByLength), and read back the same way (ReadBytes), as SocketClient frames them.
/// </summary>
public class ByteBuffer
{
    private MemoryStream stream;
    private BinaryWriter writer;
    private BinaryReader reader;

    public ByteBuffer()
    {
        stream = new MemoryStream();
        writer = new BinaryWriter(stream);
    }

    public ByteBuffer(byte[] data)
    {
        stream = data != null ? new MemoryStream(data) : new MemoryStream();
        reader = new BinaryReader(stream);
    }

    public void WriteBytesByLength(byte[] bytes, int length)
    {
        writer.Write(length);
        writer.Write(bytes, 0, length);
    }

    /// <summary>Writes the bytes as they are, with no length before them.</summary>
    public void WriteBytesWithoutLength(byte[] bytes)
    {
        writer.Write(bytes);
    }

    /// <summary>Reads one length-prefixed block.</summary>
    public byte[] ReadBytes()
    {
        int length = reader.ReadInt32();
        return reader.ReadBytes(length);
    }

    public byte[] ToBytes()
    {
        if (writer != null)
        {
            writer.Flush();
        }
        return stream.ToArray();
    }

    public void Close()
    {
        if (writer != null) writer.Close();
        if (reader != null) reader.Close();
        stream.Close();
        writer = null;
        reader = null;
    }
}
