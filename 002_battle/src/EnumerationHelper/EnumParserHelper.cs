using System;

using UnityEngine;

namespace EnumerationHelper
{
    public static class EnumParserHelper
    {
        /// <summary>
        /// Tries to parse to the specified enumeration value, restricted to belong to spectific Engumeration setting.
        /// </summary>
        /// <returns>The parse.</returns>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T TryParse<T>(string value) where T : struct
        {
            // Parsing ignores case. On failure it logs and returns default(T), which looks the
            // same as the enum's zero value.
            T setting = default(T);
            try {
                setting = (T)Enum.Parse (typeof(T), value, true);
            } catch (Exception e) {
                GameDebug.LogException (e, "enumeration parsing error:");
            }
            return setting;
        }

        /// <summary>
        /// Tries to parse to the specified enumeration value, which is optional, i.e. the caller accept
        /// null
        /// </summary>
        /// <returns>The parse optional.</returns>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static T? TryParseOptional<T>(string value) where T : struct
        {
            // Unlike TryParse, this parse is case-sensitive. Any failure is logged and yields
            // null.
            T? setting = default (T?);
            try {
                setting = (T)Enum.Parse (typeof(T), value);
            } catch (Exception e) {
                GameDebug.LogException (e, "enumeration parsing error:");
            }
            return setting;
        }
    }
}
