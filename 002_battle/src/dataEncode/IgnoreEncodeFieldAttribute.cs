/*
 * Marker placed on a field so ClassInfo4Encode leaves it out of encoding.
 */
using System;

namespace dataEncode
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false)]
    public class IgnoreEncodeFieldAttribute : Attribute
    {
        public IgnoreEncodeFieldAttribute()
        {

        }
    }
}
