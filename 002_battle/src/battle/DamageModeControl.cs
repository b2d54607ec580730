/*
 * Keeps the active damage strategy in a static field. SetMode ignores null, and it also ignores a
 * mode whose GetMode string equals the current one, so the existing instance stays. GetMode logs
 * an error when no mode has been set and still returns null.
 */
using UnityEngine;

namespace battle
{
    public class DamageModeControl
    {
        private static BaseDamageMode _mode;

        public static void SetMode(BaseDamageMode mode)
        {
            if (mode == null)
            {
                return;
            }

            if (_mode != null && _mode.GetMode().Equals(mode.GetMode()))
            {
                return;
            }

            _mode = mode;
        }

        public static BaseDamageMode GetMode()
        {
            if (_mode == null)
            {
                Debug.LogError("[DamageModeControl mode is null]");
            }
            return _mode;
        }
    }
}
