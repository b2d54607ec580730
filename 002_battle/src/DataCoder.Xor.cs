/// <summary>
/// The rest of DataCoder: the xor that hides a frame after its header.
/// </summary>
public partial class DataCoder
{
    /// <summary>
    /// Xors data[start..end) with the frame's random factor, the byte just before start (byte 3),
    /// which stays in plain text; applying it twice restores the data.
    /// </summary>
    static void XorByteArray(ref byte[] data, int start, int end)
    {
        byte factor = data[start - 1];
        for (int i = start; i < end; i++)
        {
            data[i] ^= factor;
        }
    }
}
