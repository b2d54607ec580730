/*
 * Rebuilds a new file from an old one and a bsdiff patch. The header gives the lengths of the
 * control and diff blocks and the size of the output. Three more patch streams are then positioned
 * at the control, diff and extra blocks, and each is decompressed as it is read. The old file is
 * loaded whole into memory, and each control triple then writes add bytes (old plus diff), copies
 * extra bytes unchanged, and moves the read point in the old data by the seek.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.BZip2;

namespace GameFramework
{
    /// <summary>
    /// Applies a bsdiff patch (format BSDIFF40: a 32-byte header, then bzip2 blocks of control
    /// triples, diff bytes and extra bytes) to the old file's stream, writing the new file.
    /// openPatchStream is called once per block, each stream read from its own offset.
    /// </summary>
    public static class BinaryPatchUtility
    {
        private const long c_fileSignature = 0x3034464649445342L; // "BSDIFF40"
        private const int c_headerSize = 32;

        public static void Apply(Stream input, Func<Stream> openPatchStream, Stream output)
        {
            long controlLength, diffLength, newSize;
            using (Stream patchStream = openPatchStream())
            {
                byte[] header = ReadExactly(patchStream, c_headerSize);
                if (ReadInt64(header, 0) != c_fileSignature)
                    throw new InvalidOperationException("Corrupt patch.");
                controlLength = ReadInt64(header, 8);
                diffLength = ReadInt64(header, 16);
                newSize = ReadInt64(header, 24);
                if (controlLength < 0 || diffLength < 0 || newSize < 0)
                    throw new InvalidOperationException("Corrupt patch.");
            }

            using (Stream compressedControl = openPatchStream())
            using (Stream compressedDiff = openPatchStream())
            using (Stream compressedExtra = openPatchStream())
            {
                // Each seek is relative to where the fresh stream starts, so openPatchStream must
                // return seekable streams at position 0. The extra block starts after the header,
                // control and diff blocks; for example, 32 + 100 + 200 = 332 bytes in.
                compressedControl.Seek(c_headerSize, SeekOrigin.Current);
                compressedDiff.Seek(c_headerSize + controlLength, SeekOrigin.Current);
                compressedExtra.Seek(c_headerSize + controlLength + diffLength, SeekOrigin.Current);

                using (Stream controlStream = new BZip2InputStream(compressedControl))
                using (Stream diffStream = new BZip2InputStream(compressedDiff))
                using (Stream extraStream = new BZip2InputStream(compressedExtra))
                {
                    MemoryStream oldCopy = new MemoryStream();
                    input.CopyTo(oldCopy);
                    byte[] oldData = oldCopy.ToArray();
                    long oldPosition = 0, newPosition = 0;
                    // Each pass writes addLength + copyLength bytes, and the check below keeps
                    // newPosition from passing newSize, so the loop ends exactly at newSize.
                    while (newPosition < newSize)
                    {
                        byte[] control = ReadExactly(controlStream, 24);
                        long addLength = ReadInt64(control, 0);
                        long copyLength = ReadInt64(control, 8);
                        long seekLength = ReadInt64(control, 16);
                        if (addLength < 0 || copyLength < 0 || newPosition + addLength + copyLength > newSize)
                            throw new InvalidOperationException("Corrupt patch.");

                        // add: new byte = old byte + diff byte
                        byte[] diff = ReadExactly(diffStream, (int)addLength);
                        for (int i = 0; i < diff.Length; i++)
                        {
                            long at = oldPosition + i;
                            // Old bytes outside the old data count as zero, since a negative or
                            // large seek can move oldPosition out of range.
                            if (at >= 0 && at < oldData.Length)
                                diff[i] += oldData[at];
                        }
                        output.Write(diff, 0, diff.Length);
                        newPosition += addLength;
                        oldPosition += addLength;

                        // copy: the extra bytes as they are
                        byte[] extra = ReadExactly(extraStream, (int)copyLength);
                        output.Write(extra, 0, extra.Length);
                        newPosition += copyLength;
                        // seekLength may be negative, which moves the old read point back before
                        // the next add.
                        oldPosition += seekLength;
                    }
                }
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                    throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        // bsdiff's offtin: eight bytes, low first, the top bit of the last one the sign.
        private static long ReadInt64(byte[] buf, int offset)
        {
            // Example: the bytes 05 01 00 00 00 00 00 00 give 1 * 256 + 5 = 261, and the same
            // bytes with 80 as the last one give -261.
            long value = buf[offset + 7] & 0x7F;
            for (int i = 6; i >= 0; i--)
            {
                value = value * 256 + buf[offset + i];
            }
            if ((buf[offset + 7] & 0x80) != 0)
                value = -value;
            return value;
        }
    }
}
