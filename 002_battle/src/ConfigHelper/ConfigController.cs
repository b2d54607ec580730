/*
 * Base for per-table adapters. Each instance registers itself with AutoConfigMgr from its
 * constructor, and derived classes supply Load, UnLoad, name and CreateByMeta. Because name is
 * read during that base constructor, overrides must not depend on fields set by the derived
 * constructor.
 */
using System;
using LumenWorks.Framework.IO.Csv;

namespace ConfigHelper
{
    public abstract class ConfigController
    {
        public abstract void Load();
        public abstract void UnLoad();
        public abstract string name { get; }

        #region meta

        public void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(name, oneLine);
        }

        public ConfigController()
        {
            AutoConfigMgr.AddToPreLoadSet(this);
        }

        #endregion meta

        public virtual void check(){}

        public virtual void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            // Derived classes that do not override this throw when rows are read through it.
            throw new Exception("Not Implemented Yet! Regenerate using ConfigCheckerWin");
        }
    }
}
