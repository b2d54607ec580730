/*
 * Nine privilege-property lookup helpers, each bound to one enum type and one property table. Each
 * class is a lazily created singleton reached through Instance. Its get<T> accepts a value of any
 * struct type and checks at run time that T is the class's own enum. When it is, it returns the
 * entry from that enum's table via GetByKey. A value of any other type logs an error and yields
 * null, so callers must pass the exact enum the helper serves and check the result.
 */
using System;
using Privilege;
using GameFramework;
using DataSyn;
using NSGameData;
using CONFIG_Privilege;

namespace CONFIG_Privilege {
    /// <summary>
    /// Serves ArenaPrivilegeNames keys from arenaPrivilegeProperties; the eight classes below
    /// repeat this shape with their own enum and table.
    /// </summary>
    public class arenaPrivilegePropertiesHelper : IPriProHelper {

        /// <summary>
        /// Created on the first read of Instance and kept for the life of the process; the
        /// constructor is public, so other instances can still be made directly.
        /// </summary>
        private static arenaPrivilegePropertiesHelper _ins;

        public arenaPrivilegePropertiesHelper() { }

        /// <summary>
        /// Creates the object on first access without any locking; every later read returns that
        /// same object.
        /// </summary>
        public static arenaPrivilegePropertiesHelper Instance {
            get {
                if (_ins == null) {
                    _ins = new arenaPrivilegePropertiesHelper();
                }
                return _ins;
            }
        }

        /// <summary>
        /// The struct constraint admits any value type, so the match against the served enum is
        /// checked here at run time rather than by the compiler.
        /// </summary>
        public IPrivilegeProperty get<T>(T val) where T : struct {
            Type type = typeof(T);
            // Compares exact types: an int holding the same number, or a different privilege enum,
            // does not match.
            if (typeof(T).Equals(typeof(ArenaPrivilegeNames))) {
                // A generic T cannot be cast straight to a concrete enum, so the value is boxed to
                // object and unboxed, which succeeds because T was just checked.
                ArenaPrivilegeNames names = (ArenaPrivilegeNames)(object)val;
                // GetByKey's result is passed back unchanged.
                return arenaPrivilegeProperties.GetByKey(names);
            }
            // Wrong key type: logs an error with an empty message and returns null.
            GameDebug.LogError(string.Empty);
            return null;
        }

    }

    /// <summary>
    /// Same pattern as the arena helper, keyed by PeakArenaPrivilegeNames and reading
    /// peakArenaPrivilegeProperties.
    /// </summary>
    public class peakArenaPrivilegePropertiesHelper : IPriProHelper {

        private static peakArenaPrivilegePropertiesHelper _ins;

        public peakArenaPrivilegePropertiesHelper() { }

        public static peakArenaPrivilegePropertiesHelper Instance {
            get {
                if (_ins == null) {
                    _ins = new peakArenaPrivilegePropertiesHelper();
                }
                return _ins;
            }
        }

        public IPrivilegeProperty get<T>(T val) where T : struct {
            Type type = typeof(T);
            if (typeof(T).Equals(typeof(PeakArenaPrivilegeNames))) {
                PeakArenaPrivilegeNames names = (PeakArenaPrivilegeNames)(object)val;
                return peakArenaPrivilegeProperties.GetByKey(names);
            }
            GameDebug.LogError(string.Empty);
            return null;
        }

    }

    /// <summary>
    /// Same pattern, keyed by PvePrivilegeNames and reading pvePrivilegeProperties.
    /// </summary>
    public class PVEPrivilegePropertiesHelper : IPriProHelper {

        private static PVEPrivilegePropertiesHelper _ins;

        public PVEPrivilegePropertiesHelper() { }

        public static PVEPrivilegePropertiesHelper Instance {
            get {
                if (_ins == null) {
                    _ins = new PVEPrivilegePropertiesHelper();
                }
                return _ins;
            }
        }

        public IPrivilegeProperty get<T>(T val) where T : struct {
            Type type = typeof(T);
            if (typeof(T).Equals(typeof(PvePrivilegeNames))) {
                PvePrivilegeNames names = (PvePrivilegeNames)(object)val;
                return pvePrivilegeProperties.GetByKey(names);
            }
            GameDebug.LogError("can not get pvePrivilegeProperties by key:{0}", (PvePrivilegeNames)(object)val);
            return null;
        }

    }

    /// <summary>
    /// Same pattern, keyed by GroupPrivilegeNames and reading groupPrivilegeProperties.
    /// </summary>
    public class groupPrivilegePropertiesHelper : IPriProHelper {

        private static groupPrivilegePropertiesHelper _ins;

        public groupPrivilegePropertiesHelper() { }

        public static groupPrivilegePropertiesHelper Instance {
            get {
                if (_ins == null) {
                    _ins = new groupPrivilegePropertiesHelper();
                }
                return _ins;
            }
        }

        public IPrivilegeProperty get<T>(T val) where T : struct {
            Type type = typeof(T);
            if (typeof(T).Equals(typeof(GroupPrivilegeNames))) {
                GroupPrivilegeNames names = (GroupPrivilegeNames)(object)val;
                return groupPrivilegeProperties.GetByKey(names);
            }
            GameDebug.LogError(string.Empty);
            return null;
        }

    }

    /// <summary>
    /// Same pattern, keyed by StorePrivilegeNames and reading storePrivilegeProperties.
    /// </summary>
    public class storePrivilegePropertiesHelper : IPriProHelper {

        private static storePrivilegePropertiesHelper _ins;

        public storePrivilegePropertiesHelper() { }

        public static storePrivilegePropertiesHelper Instance {
            get {
                if (_ins == null) {
                    _ins = new storePrivilegePropertiesHelper();
                }
                return _ins;
            }
        }

        public IPrivilegeProperty get<T>(T val) where T : struct {
            Type type = typeof(T);
            if (typeof(T).Equals(typeof(StorePrivilegeNames))) {
                StorePrivilegeNames names = (StorePrivilegeNames)(object)val;
                return storePrivilegeProperties.GetByKey(names);
            }
            GameDebug.LogError(string.Empty);
            return null;
        }

    }

    /// <summary>
    /// Same pattern, keyed by CopyPrivilegeNames and reading copyPrivilegeProperties.
    /// </summary>
    public class copyPrivilegePropertiesHelper : IPriProHelper {

        private static copyPrivilegePropertiesHelper _ins;

        public copyPrivilegePropertiesHelper() { }

        public static copyPrivilegePropertiesHelper Instance {
            get {
                if (_ins == null) {
                    _ins = new copyPrivilegePropertiesHelper();
                }
                return _ins;
            }
        }

        public IPrivilegeProperty get<T>(T val) where T : struct {
            Type type = typeof(T);
            if (typeof(T).Equals(typeof(CopyPrivilegeNames))) {
                CopyPrivilegeNames names = (CopyPrivilegeNames)(object)val;
                return copyPrivilegeProperties.GetByKey(names);
            }
            GameDebug.LogError(string.Empty);
            return null;
        }

    }

    /// <summary>
    /// Same pattern, keyed by HeroPrivilegeNames and reading heroPrivilegeProperties.
    /// </summary>
    public class heroPrivilegePropertiesHelper : IPriProHelper {

        private static heroPrivilegePropertiesHelper _ins;

        public heroPrivilegePropertiesHelper() { }

        public static heroPrivilegePropertiesHelper Instance {
            get {
                if (_ins == null) {
                    _ins = new heroPrivilegePropertiesHelper();
                }
                return _ins;
            }
        }

        public IPrivilegeProperty get<T>(T val) where T : struct {
            Type type = typeof(T);
            if (typeof(T).Equals(typeof(HeroPrivilegeNames))) {
                HeroPrivilegeNames names = (HeroPrivilegeNames)(object)val;
                return heroPrivilegeProperties.GetByKey(names);
            }
            GameDebug.LogError(string.Empty);
            return null;
        }

    }

    /// <summary>
    /// Same pattern, keyed by LoginPrivilegeNames and reading loginPrivilegeProperties.
    /// </summary>
    public class loginPrivilegePropertiesHelper : IPriProHelper {

        private static loginPrivilegePropertiesHelper _ins;
        public loginPrivilegePropertiesHelper() { }

        public static loginPrivilegePropertiesHelper Instance {
            get {
                if (_ins == null) {
                    _ins = new loginPrivilegePropertiesHelper();
                }
                return _ins;
            }
        }

        public IPrivilegeProperty get<T>(T val) where T : struct {
            Type type = typeof(T);
            if (typeof(T).Equals(typeof(LoginPrivilegeNames))) {
                LoginPrivilegeNames names = (LoginPrivilegeNames)(object)val;
                return loginPrivilegeProperties.GetByKey(names);
            }
            GameDebug.LogError(string.Empty);
            return null;
        }

    }

    /// <summary>
    /// Same pattern, keyed by GeneralPrivilegeNames and reading generalPrivilegeProperties.
    /// </summary>
    public class generalPrivilegePropertiesHelper : IPriProHelper {

        private static generalPrivilegePropertiesHelper _ins;
        public generalPrivilegePropertiesHelper() { }

        public static generalPrivilegePropertiesHelper Instance {
            get {
                if (_ins == null) {
                    _ins = new generalPrivilegePropertiesHelper();
                }
                return _ins;
            }
        }

        public IPrivilegeProperty get<T>(T val) where T : struct {
            Type type = typeof(T);
            if (typeof(T).Equals(typeof(GeneralPrivilegeNames))) {
                GeneralPrivilegeNames names = (GeneralPrivilegeNames)(object)val;
                return generalPrivilegeProperties.GetByKey(names);
            }
            GameDebug.LogError(string.Empty);
            return null;
        }

    }

}
