using System.Collections.Generic;

namespace Welrovo.AI
{
    /// <summary>
    /// An agent the HTN tasks run on. It holds named values, such as its "UID".
    /// </summary>
    public class Actor
    {
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

        public void SetValue<T>(string key, T value)
        {
            mValues[key] = value;
        }

        /// <summary>
        /// Copies the value held under key into value and returns true. A missing key, or a value
        /// of another type, leaves value unchanged and returns false.
        /// </summary>
        public bool GetValue<T>(string key, ref T value)
        {
            object held;
            if (mValues.TryGetValue(key, out held) && held is T)
            {
                value = (T)held;
                return true;
            }
            return false;
        }
    }
}
