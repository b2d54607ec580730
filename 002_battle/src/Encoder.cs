/*
 * Scrambles and restores ints, floats and strings by XORing each of their bytes with one key byte;
 * the same call undoes itself, so EnDecodeInt(EnDecodeInt(x, k), k) gives back x.
 */
using System;
using System.Text;

public class Encoder
{
    private static void XorByteArray(ref byte[] array, byte key)
    {
        for (int i = 0, l = array.Length; i < l; i++)
        {
            array[i] = (byte)(array[i] ^ key);
        }
    }
    public static string EnDecodeStr(string param, byte key)
    {
        // A string is XORed as its UTF-8 bytes and turned back into text as UTF-8.
        byte[] _byte = Encoding.UTF8.GetBytes(param);
        XorByteArray(ref _byte, key);
        return Encoding.UTF8.GetString(_byte);
    }

    public static int EnDecodeInt(int param, byte key)
    {
        byte[] _byte = BitConverter.GetBytes(param);
        XorByteArray(ref _byte, key);
        return BitConverter.ToInt32(_byte, 0);
    }

    public static float EnDecodeFloat(float param, byte key)
    {
        byte[] _byte = BitConverter.GetBytes(param);
        XorByteArray(ref _byte, key);
        return BitConverter.ToSingle(_byte, 0);
    }
}
