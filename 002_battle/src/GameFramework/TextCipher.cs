using System;

namespace GameFramework
{
    /// <summary>
    /// The lines of the packed file lists (files.txt) are hidden from a reader with a key. This project decodes no
    /// hidden text, so Decrypt refuses: a run that reaches it has packed lists that it cannot read.
    /// </summary>
    public static class TextCipher
    {
        public static string Decrypt(string text, string key)
        {
            throw new NotSupportedException("The packed file lists are not decoded here.");
        }
    }
}
