using System;
using System.Text;

namespace GameFramework
{
    /// <summary>
    /// Reads the lines of the packed file lists (files.txt): each line is the Base64 of its text's
    /// UTF-8 bytes, each XORed with the key's UTF-8 bytes taken in turn.
    /// </summary>
    public static class TextCipher
    {
        public static string Decrypt(string text, string key)
        {
            byte[] data = Convert.FromBase64String(text);
            byte[] k = Encoding.UTF8.GetBytes(key);
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = (byte)(data[i] ^ k[i % k.Length]);
            }
            return Encoding.UTF8.GetString(data);
        }
    }
}
