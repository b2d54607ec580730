// Stand-in for UnityEngine.Texture2D (the Unity engine is not on this machine): a picture; LoadImage takes its
// size from the PNG or JPEG header and keeps the file's bytes (nothing is drawn).
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        byte[] m_Image;

        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }

        /// <summary>The blank texture that stands in for missing art (AssetStore.Placeholder).</summary>
        Texture2D() { }

        /// <summary>Reads a PNG or JPEG file's size; false, as in the engine, for data that is neither.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null) return false;
            int w, h;
            if (!ReadSize(data, out w, out h)) return false;
            m_Width = w; m_Height = h; m_Image = (byte[])data.Clone();
            return true;
        }

        static bool ReadSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }
}
