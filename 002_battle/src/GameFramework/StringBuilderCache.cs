using System;
using System.Text;

namespace GameFramework
{
    /// <summary>
    /// One StringBuilder kept per thread for building log text: Acquire hands it out cleared (or a
    /// new one when it is taken or too small for the asked capacity), GetStringAndRelease returns
    /// the text and keeps the builder for the next Acquire.
    /// </summary>
    public static class StringBuilderCache
    {
        private const int MAX_BUILDER_SIZE = 1024;

        [ThreadStatic]
        private static StringBuilder _cached;

        public static StringBuilder Acquire(int capacity)
        {
            if (capacity <= MAX_BUILDER_SIZE)
            {
                StringBuilder sb = _cached;
                if (sb != null && capacity <= sb.Capacity)
                {
                    _cached = null;
                    sb.Length = 0;
                    return sb;
                }
            }
            return new StringBuilder(capacity);
        }

        public static string GetStringAndRelease(StringBuilder sb)
        {
            string result = sb.ToString();
            if (sb.Capacity <= MAX_BUILDER_SIZE)
            {
                _cached = sb;
            }
            return result;
        }
    }
}
