using System;
using System.Globalization;

namespace Welrovo.Util
{
    /// <summary>
    /// Converts config text to the type of the member it is written to.
    /// </summary>
    public static class Configer
    {
        /// <summary>
        /// Strings are returned as they are, enums are parsed by name or number (ignoring case), and
        /// other types go through Convert with the invariant culture, so "1.5" reads the same
        /// everywhere. Text that does not fit the type throws.
        /// </summary>
        public static object GetValueOfType(string value, Type type)
        {
            if (type == typeof(string))
            {
                return value;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, value, true);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
