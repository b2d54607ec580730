/*
 * Frames outgoing payloads for the network and unframes incoming ones. EncodeSendingData gzips a
 * payload into a shared static buffer behind an 8-byte header: two 0xf0 bytes, one 0xf1, a random
 * factor byte with its low bit set, and the uncompressed length. It then runs XorByteArray from
 * byte 4 to the end and writes the result into a ByteBuffer. DecodeRecieveData checks the three
 * tag bytes, reads the compressed flag from bit 0 of byte 3 and applies XorByteArray over the same
 * range. It then gunzips from offset 8 or strips the 4-byte header, and returns untagged data
 * unchanged. GZip and UnGZip both work in fixed static buffers, so each call overwrites the result
 * of the one before.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using GameFramework;

public partial class DataCoder
{
    public const int BufferSize = 1024 * 1024;  //缓存区大小
    const int UnZipBufSize = 100;   //sharp zip unzip buffer
    const int ZipMaxSize = 1024 * 1024; //sharp zip max buffer
    /// <summary>
    /// Caps both the compressed byte count and the declared original length that decoding accepts,
    /// and sets the size of UnZipFixedBuffer.
    /// </summary>
    const int UnZipMaxSize = 4194304;   //register for sharp zip

    /// <summary>
    /// Backing store for GZip; a MemoryStream built over an existing array can't grow, so a
    /// compressed result past 1 MiB makes the write throw.
    /// </summary>
    static byte[] ZipFixedBuffer = new byte[DataCoder.ZipMaxSize];  //fixed-buffer use for zip
    static byte[] UnZipFixedBuffer = new byte[DataCoder.UnZipMaxSize];

    private const byte Tag_Mark_1 = 0xf0;   //标识符
    private const byte Tag_Mark_2 = 0xf1;

    private const int NeedCompressLength = 512; //需要压缩的阈值
    /// <summary>
    /// Header size reserved ahead of the gzip stream: 3 tag bytes, 1 factor byte and 4 length
    /// bytes.
    /// </summary>
    private const int ExtraByteCount = 8;//默认扩展字节数

    //随机种子
    static Random ranGen = new Random();

    /// <summary>
    /// Encode network data
    /// </summary>
    /// <param name="dataBuff"></param>
    /// <returns>encoded buffer</returns>
    public static ByteBuffer EncodeSendingData(byte[] dataBuff)
    {
        int srcLength = dataBuff.Length;

        ByteBuffer finalByteBuff = new ByteBuffer();

        //先压缩数据
        byte[] compressBuff;
        // compressBuff is ZipFixedBuffer itself, with the gzip stream starting at offset
        // ExtraByteCount and bytes 0-7 left free for the header written next; it must be consumed
        // before the next GZip call.
        int compressLength = GZip(ref dataBuff, out compressBuff, srcLength, ExtraByteCount);

        compressBuff[0] = compressBuff[1] = Tag_Mark_1;   //标识压缩
        compressBuff[2] = Tag_Mark_2;

        int rand = ranGen.Next();   //随机xor因子
        // Setting bit 0 marks the packet as compressed for DecodeRecieveData, which tests
        // dataBuff[3] & 1; the other bits vary from packet to packet.
        compressBuff[3] = (byte)(rand | 1);

        //4字节长度字段
        byte[] length = System.BitConverter.GetBytes(srcLength);
        // BitConverter uses the machine's byte order, the same order BitConverter.ToInt32 reads on
        // decode.
        Buffer.BlockCopy(length, 0, compressBuff, 4, 4);    //解压后的数据长度

        //整体异或
        XorByteArray(ref compressBuff, 4, compressLength);

        //写入压缩后的长度
        finalByteBuff.WriteBytesByLength(compressBuff, compressLength);
        return finalByteBuff;
    }

    /// <summary>
    /// Decode network data
    /// </summary>
    /// <param name="dataBuff"></param>
    /// <returns>buff from buff</returns>
    public static byte[] DecodeRecieveData(byte[] dataBuff)
    {
        int srcLength = dataBuff.Length;

        byte[] unPackedBuff = null;

        if (srcLength >= 4
            && dataBuff[0] == Tag_Mark_1
            && dataBuff[1] == Tag_Mark_1
            && dataBuff[2] == Tag_Mark_2) //压缩数据
        {
            //首先是异或
            bool hasCompress = ((dataBuff[3] & 1) == 1);   //是否压缩
            // Runs before the length is read at offset 4, because encoding applied the same call
            // to bytes 4 onward; byte 3 lies outside the range, so the flag above is read as it
            // was sent.
            XorByteArray(ref dataBuff, 4, srcLength);

            // A packet flagged as compressed but shorter than 8 bytes has no length field and
            // matches neither branch, so null is returned.
            if (hasCompress && srcLength >= 8)    //是否压缩
            {
                int orgLen = System.BitConverter.ToInt32(dataBuff, 4);  //原始长度
                // Rejects a length that is zero or less, or larger than UnZipFixedBuffer, before
                // any decompression.
                if (orgLen <= 0 || orgLen > DataCoder.UnZipMaxSize)
                {
                    return null;
                }

                byte[] unzipBuff = null;
                int unzipLength = UnGZip(ref dataBuff, 8, srcLength - 8, ref unzipBuff, orgLen);
                if (unzipLength > 0) //还原后的长度
                {
                    unPackedBuff = new byte[unzipLength];
                    // Copies out of the shared UnZipFixedBuffer so the returned array survives the
                    // next decode.
                    Buffer.BlockCopy(unzipBuff, 0, unPackedBuff, 0, unzipLength);
                }
            }
            else if (!hasCompress) //没有压缩
            {
                int actualLength = srcLength - 4;
                // A header with no payload after it gives null.
                if (actualLength > 0)
                {
                    unPackedBuff = new byte[actualLength];
                    Buffer.BlockCopy(dataBuff, 4, unPackedBuff, 0, actualLength);
                }
            }
        }
        else
        {
            // Data without the tag bytes is returned as the same array.
            unPackedBuff = dataBuff;
        }

        //解码完成
        return unPackedBuff;
    }

    static int GZip(ref byte[] data, out byte[] result, int orgLen, int offset)
    {
        int compressLength;

        using (MemoryStream mem = new MemoryStream(ZipFixedBuffer))
        {
            // Leaves the first offset bytes of the buffer untouched for the caller's header.
            mem.Seek(offset, SeekOrigin.Begin);
            using (GZipOutputStream gos = new GZipOutputStream(mem))
            {
                // Compresses the whole array; orgLen is not used here.
                gos.Write(data, 0, data.Length);
                gos.Finish();

                // Read inside the inner using, while the memory stream is still open, because
                // disposing the gzip stream closes the underlying stream by default.
                compressLength = (int)(mem.Position + 1);
            }
            //这里不能做数组拷贝互相等价转换，此处无数据拷贝
            result = ZipFixedBuffer;

        }

        return compressLength;
    }

    static int UnGZip(ref byte[] comp, int offset, int count, ref byte[] result, int orgLen)
    {
        // Both limits keep the write into the fixed 4 MiB MemoryStream, which can't grow, from
        // throwing; 0 signals failure to the caller.
        if (count <= 0 || count > DataCoder.UnZipMaxSize) return 0;
        if (orgLen <= 0 || orgLen > DataCoder.UnZipMaxSize) return 0;

        using (MemoryStream ms = new MemoryStream(UnZipFixedBuffer))
        {
            ms.Write(comp, offset, count);
            ms.Position = 0;
            // Truncates the stream to the compressed bytes so the gzip reader sees only this
            // packet.
            ms.SetLength(count);

            using (GZipInputStream myGzip = new GZipInputStream(ms, orgLen))
            {
                myGzip.Flush();
                int actualLength = ReadAllBytesFromStream(myGzip);

                result = UnZipFixedBuffer;
                return actualLength;
            }
        }
    }


    /// <summary>
    /// Reads until the stream ends, in UnZipBufSize chunks, filling UnZipFixedBuffer from index 0.
    /// For 250 decompressed bytes the reads return 100, 100, 50 and then 0, giving 250. Output that
    /// reaches the end of the buffer, or any exception, yields 0, which DecodeRecieveData treats as
    /// failure.
    /// </summary>
    static int ReadAllBytesFromStream(Stream stream)
    {
        int offset = 0;
        int totalAcutalCount = 0;

        try
        {
            while (true)
            {
                int chunkSize = Math.Min(UnZipBufSize, UnZipFixedBuffer.Length - offset);
                if (chunkSize <= 0)
                {
                    totalAcutalCount = 0;
                    break;
                }
                int chunkActualLength = stream.Read(UnZipFixedBuffer, offset, chunkSize);
                if (chunkActualLength == 0)
                {
                    break;
                }
                offset += chunkActualLength;
                totalAcutalCount += chunkActualLength;
            }
        }
        catch (Exception)
        {
            totalAcutalCount = 0;
        }

        return totalAcutalCount;
    }
}
