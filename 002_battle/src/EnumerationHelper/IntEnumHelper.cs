using System;

namespace EnumerationHelper
{
    /// <summary>
    /// Enumeration members by name and by position in their declaration order (the order
    /// DefaultIntEnum and VEnum index them in).
    /// </summary>
    public static class IntEnumHelper
    {
        public static E[] getEnums<E>() where E : struct
        {
            return (E[])Enum.GetValues(typeof(E));
        }

        /// <summary>
        /// Position of v among enumTy's members, -1 when it is none of them.
        /// </summary>
        public static int getIndex(Type enumTy, object v)
        {
            return Array.IndexOf(Enum.GetValues(enumTy), Enum.ToObject(enumTy, v));
        }

        public static T Parse<T>(string name, bool ignoreCase) where T : struct
        {
            return (T)Enum.Parse(typeof(T), name, ignoreCase);
        }

        /// <summary>
        /// Sets result to the member named name; false (result unchanged) for a name of no member.
        /// </summary>
        public static bool tryParse<T>(string name, bool ignoreCase, ref T result) where T : struct
        {
            T parsed;
            if (string.IsNullOrEmpty(name) || !Enum.TryParse(name, ignoreCase, out parsed) || !Enum.IsDefined(typeof(T), parsed))
                return false;
            result = parsed;
            return true;
        }
    }
}
