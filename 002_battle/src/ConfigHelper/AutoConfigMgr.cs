/*
 * Keeps the list of ConfigController objects and loads or unloads all of them in registration
 * order. Controllers add themselves through AddToPreLoadSet from their base constructor, so each
 * joins both the ordered list and a name-keyed map that LoadByMeta uses. Instance creates the
 * single manager, which hooks the game's OnDestroy event to UnLoadAll. LoadAll counts each
 * controller it has tried in loaded, and MonitorLoadProgress polls that counter while AsynLoad
 * runs LoadAll on a background task. UseResouce is the shared entry the config classes use to read
 * a TextAsset as text.
 */
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using UnityEngine;

namespace ConfigHelper
{
    public class AutoConfigMgr
    {
        public const bool csvFileHasHeader = true;

        #region eventsys init
        static AutoConfigMgr instance;
        Action cancel;
        AutoConfigMgr()
        {
            // Keeps the unregister callback so the finalizer can detach the handler.
            cancel = UIEventSystem.UIEventMgr.Register(Main.GameMainEvent.OnDestroy.ToString(), (typ, arg) => UnLoadAll());
            new CSVConfigCollection();
        }
        /// <summary>
        /// These are static, so controllers can register before Instance is called. Release sets
        /// both to null, after which adding and removing do nothing.
        /// </summary>
        static LinkedList<ConfigController> loaders = new LinkedList<ConfigController>();
        static Dictionary<string, ConfigController> cfgCtrl = new Dictionary<string, ConfigController>();

        #endregion eventsys init

        #region resouce only
        /// <summary>
        /// loads a TextAsset resource and hands its text reader to act
        /// </summary>
        public static bool UseResouce(string resPath, Action<System.IO.TextReader> act)
        {
            if (act == null)
            {
                return false;
            }
            // !ta is true both for null and for a destroyed Unity object, so either case returns
            // false without calling act.
            TextAsset ta = AssetManager.Instance.LoadRes(resPath, typeof(TextAsset), false) as TextAsset;
            if (!ta)
                return false;
            using (var stream = new System.IO.MemoryStream(ta.bytes))
            using (var sr = new System.IO.StreamReader(stream))
            {
                // The reader is disposed when this returns, so act must finish reading before it
                // returns.
                act(sr);
                return true;
            }
        }

        #endregion resouce only


        public static AutoConfigMgr Instance() {
            if (instance == null)
            {
                instance = new AutoConfigMgr();
            }

            return instance;
        }


        public static void Release()
        {
            instance = null;
            loaders = null;
            cfgCtrl = null;
        }

        public static void AddToPreLoadSet(ConfigController ctrl)
        {
            if (ctrl != null && loaders != null)
            {
                loaders.AddLast(ctrl);
                // Names must be unique, because Dictionary.Add throws on a second controller with
                // the same name.
                cfgCtrl.Add(ctrl.name, ctrl);
            }
        }

        public static void RemoveFromPreLoadSet(ConfigController ctrl)
        {
            if(ctrl != null && loaders != null)
            {
                loaders.Remove(ctrl);
                cfgCtrl.Remove(ctrl.name);
            }
        }

        public static void RemoveFromPreLoadSet(string cfgMame)
        {
            ConfigController ctrl;
            if (cfgMame != null && loaders != null && cfgCtrl.TryGetValue(cfgMame,out ctrl))
            {
                loaders.Remove(ctrl);
                cfgCtrl.Remove(ctrl.name);
            }
        }

        /// <summary>
        /// Returns false for null arguments or for a name with no registered controller. Otherwise
        /// the controller's CreateByMeta runs the callback on each row.
        /// </summary>
        public static bool LoadByMeta(string cfgname,Action<string[], CsvReader, int> oneLine)
        {
            if (cfgname != null && oneLine != null)
            {
                ConfigController ctrl;
                if (cfgCtrl.TryGetValue(cfgname, out ctrl))
                {
                    ctrl.CreateByMeta(cfgname, oneLine);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the manager, for instance after Release drops
        /// the static reference.
        /// </summary>
        ~AutoConfigMgr()
        {
            UnLoadAll();
            if (cancel != null)
                cancel();
        }

        /// <summary>
        /// The number of controllers tried in the current LoadAll, failed ones included;
        /// MonitorLoadProgress reads it.
        /// </summary>
        int loaded = 0;
        public void LoadAll()
        {
            if (loaders != null)
            {
                loaded = 0;
                foreach (var loader in loaders)
                {
                    try
                    {
                        loader.Load();
                    }
                    catch (Exception e)
                    {
                       // A failing controller is logged and skipped, so the rest still load.
                       GameDebug.LogException(e, "load {0} error:", loader.name);
                    }

                    // Counted whether or not Load threw, so progress can reach the total.
                    ++loaded;
                }
            }
        }

        public void UnLoadAll()
        {
            if (loaders != null)
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "AutoConfigMgr UnLoadAll fired");
                foreach (var loader in loaders)
                {
                    try
                    {
                        loader.UnLoad();
                    }
                    catch (Exception e)
                    {
                        GameDebug.LogException(e, "unload {0} error:", loader.name);
                    }
                }
                loaded = 0;
            }
        }

        public void ReLoadAll()
        {
            UnLoadAll();
            LoadAll();
        }

        public void AsynLoad(Action onFinished)
        {
            Debug.LogWarning("AsynLoad start");
            AssetManager aMgr = AssetManager.Instance;
            // LoadAll runs off the UI thread. The callback logs any exception and then calls
            // onFinished.
            MultiTasks.UIThreadEventMgr.RunNonUITask(LoadAll, maybeExp => {
                GameDebug.LogWithFormat(GameDebug.LogLevel.INFO, "AsynLoad finished");
                maybeExp.doIfSomething(e => GameDebug.LogException(e, "AsynLoad All Config throw some exception:"));
                if (onFinished != null)
                    onFinished();
            });
        }

        public void MonitorLoadProgress(Action<int,int> updateProgressAct)
        {
            // With no list, it reports once and uses the counter for both values.
            if (loaders == null)
            {
                updateProgressAct(loaded, loaded);
                return;
            }
            // total is taken once here, so controllers added later are not counted.
            int total = loaders.Count;
            int local = loaded;
            var locUpdater = new Func<bool>(() =>
            {
                // Reports only when the counter has moved since the last poll. For example, with
                // 40 controllers and 12 done, it calls updateProgressAct(12, 40).
                if (local < loaded)
                {
                    local = loaded;
                    updateProgressAct(loaded, total);
                }
                // Handed to RunLoop as the loop's result; it becomes true once every controller
                // has been tried.
                return loaded >= total;
            });
            // The counter is polled every 0.05 seconds.
            YieldInstruction interval = new WaitForSeconds(0.05f);
            MultiTasks.AsynUITask.RunLoop(locUpdater, interval, null);
        }
    }
}
