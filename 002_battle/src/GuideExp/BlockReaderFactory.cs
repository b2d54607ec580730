/*
 * Adapts a stream to a BlockReader whose callback reads up to number bytes, stores each byte as
 * one char in block from index, and returns the count read.
 */
using System.IO;

namespace GuideExp {
    public static class BlockReaderFactory {
        public static BlockReader Raw(Stream stream) {
            return new BlockReader((block, index, number) => {
                var data = new byte[number];
                var actual = stream.Read(data, 0, number);
                for(int i = 0, j = index; i < actual; i ++, j++) {
                    block[j] = (char)data[i];
                }
                return actual;
            });
        }
    }
}
