/*
 * Maps each value of E to its position in one shared array, which IntEnumHelper.getEnums fills
 * once per E. getIndex finds that position by scanning the array.
 */
using System;


namespace EnumerationHelper
{
    public sealed class DefaultIntEnum<E> : IntEnum<E> where E : struct {
        public static readonly DefaultIntEnum<E> instance = new DefaultIntEnum<E> ();

        protected static E[] values = IntEnumHelper.getEnums<E> ();
        public DefaultIntEnum () { }
        public E[] getEnums () { return values; }

        public int getIndex (E e)
        {
            for (int idx = 0; idx < values.Length; idx++) {
                if (values [idx].Equals (e))
                    return idx;
            }
            GameDebug.LogWithFormat (GameDebug.LogLevel.ERROR, 
                "bug in IntEnumHelper.getEnums<{0}>, not all enumeration is collected", typeof(E));
            // Returns -1 after logging an error when e is not in values.
            return -1;
        }
    }
}
