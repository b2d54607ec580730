/*
 * Loads the rows of the battle drop table (Drop.csv) into a static dictionary keyed by each row's
 * first column, and hands out read-only Drop records from it. A row becomes a Drop either from a
 * CsvReader, which reads columns by position, or from an Adapter, which reads fields by header
 * name; in both cases the key and remarks columns are not stored on the record. The dictionary is
 * built lazily: GetByKey, Get, Keys and Values each call Load first, which fills cfgdict once and
 * then runs OnDictionaryCreated through DoOnceNull, and UnLoad drops it so the next lookup
 * rebuilds it. CreateByMeta and CustomLoader let other code walk the raw rows with its own
 * per-line callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;
using System.Collections;

namespace CONFIG_battle
{
    using XTable = System.Collections.Generic.Dictionary<string, Drop>;

    [AutoConfig]
    public class Drop : Common.MachineBase
    {
        /// <summary>
        /// 物理文件名
        /// </summary>
        public const string cfgfilename = "Assets/Config/battle/Drop.csv";

        /// <summary>
        /// 字段。 id
        /// </summary>
        public readonly int id;

        /// <summary>
        /// 字段。 持续时间
        /// </summary>
        public readonly float duration;

        /// <summary>
        /// 字段。 显示模型路径
        /// </summary>
        public readonly string modelPath;

        /// <summary>
        /// 字段。 飞行时间
        /// </summary>
        public readonly float flyDuration;

        /// <summary>
        /// 字段。 飞行路径
        /// </summary>
        public readonly string flyPath;

        /// <summary>
        /// 字段。 地上移动路径
        /// </summary>
        public readonly string gainPath;

        /// <summary>
        /// 字段。 飘在右边的图标
        /// </summary>
        public readonly string icon;

        /// <summary>
        /// 字段。 范围
        /// </summary>
        public readonly string range;

        /// <summary>
        /// Columns are read by index, so the CSV column order must match Headers; a numeric cell
        /// that fails to parse leaves its field at 0 rather than throwing, e.g. a duration cell of
        /// "abc" gives a duration of 0.
        /// </summary>
        private Drop(CsvReader csv)
        {
            int.TryParse(csv[2], out this.id);
            float.TryParse(csv[3], out this.duration);
            this.modelPath = csv[4];
            float.TryParse(csv[5], out this.flyDuration);
            this.flyPath = csv[6];
            this.gainPath = csv[7];
            this.icon = csv[8];
            this.range = csv[9];
            WhenConstructed();
        }

        /// <summary>
        /// Same mapping as the CsvReader constructor, but by header name, using Headers[2] through
        /// Headers[9]; the key and remarks columns are skipped here too.
        /// </summary>
        public Drop(Adapter adapter)
        {
            string[] _Headers = Headers;
            adapter.tryGetFieldValue(_Headers[2], out this.id);
            adapter.tryGetFieldValue(_Headers[3], out this.duration);
            this.modelPath = adapter.getFieldValue(_Headers[4]);
            adapter.tryGetFieldValue(_Headers[5], out this.flyDuration);
            this.flyPath = adapter.getFieldValue(_Headers[6]);
            this.gainPath = adapter.getFieldValue(_Headers[7]);
            this.icon = adapter.getFieldValue(_Headers[8]);
            this.range = adapter.getFieldValue(_Headers[9]);
            WhenConstructed();
        }

        /// <summary>
        /// A new array is built on each read, so a caller that changes the returned array does not
        /// affect later reads. Because the member hides the base Headers with new, only code that
        /// names Drop gets this list.
        /// </summary>
        public static new string[] Headers
        {
            get
            {
                string[] array = new string[]
			    {
				    "key", 
				    "Remarks", 
				    "id", 
				    "duration", 
				    "modelPath", 
				    "flyDuration", 
				    "flyPath", 
				    "gainPath", 
				    "icon", 
				    "range"
			    };
                return array;
            }
        }

        /// <summary>
        /// Does nothing once cfgdict is set, so a second Load with different sources is ignored
        /// until UnLoad clears the dictionary.
        /// </summary>
        public static void Load(IEnumerable<Adapter> sources)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(sources);
                Common.MachineBase.OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key and nothing here catches it, so one duplicate
        /// key among the sources ends the whole build with an exception to the caller.
        /// </summary>
        public static XTable Create(IEnumerable<Adapter> sources)
        {
            XTable result = new XTable();
            foreach (Adapter source in sources)
            {
                string key = source.getFieldValue("key");
                result.Add(key, new Drop(source));
            }
            return result;
        }

        static private XTable cfgdict;
        static System.Action loadAction;

        /// <summary>
        /// Field names match case-insensitively, so "ID" and "id" both hit. The cast unboxes, so T
        /// must be the field's exact type or object: asking for duration as double fails the cast
        /// and returns false with the default value. An unknown name also returns false, with value
        /// set to default(T).
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object v;
            bool hit = true;
            if (string.Compare(fieldName, "id", true) == 0)
            {
                v = this.id;
            }
            else if (string.Compare(fieldName, "duration", true) == 0)
            {
                v = this.duration;
            }
            else if (string.Compare(fieldName, "modelPath", true) == 0)
            {
                v = this.modelPath;
            }
            else if (string.Compare(fieldName, "flyDuration", true) == 0)
            {
                v = this.flyDuration;
            }
            else if (string.Compare(fieldName, "flyPath", true) == 0)
            {
                v = this.flyPath;
            }
            else if (string.Compare(fieldName, "gainPath", true) == 0)
            {
                v = this.gainPath;
            }
            else if (string.Compare(fieldName, "icon", true) == 0)
            {
                v = this.icon;
            }
            else if (string.Compare(fieldName, "range", true) == 0)
            {
                v = this.range;
            }
            else
            {
                v = default(T);
                hit = false;
            }
            try
            {
                value = (T)v;
            }
            catch (Exception)
            {
                value = default(T);
                hit = false;
            }
            return hit;
        }

        static private Drop CreateFrom(CsvReader csv)
        {
            return new Drop(csv);
        }

        /// <summary>
        /// The row counter is 1 for the first record after the header line. An exception thrown by
        /// oneLine is logged with that row number and the row's column-0 key, and reading goes on
        /// with the next row, so one bad row does not stop the load.
        /// </summary>
        static private void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowcount = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            string[] headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                ++rowcount;
                try
                {
                    oneLine(headers, csv, rowcount);
                }
                catch (Exception e)
                {
                    GameDebug.LogException(e, "key name={1}, line = {0}", rowcount, csv[0]);
                }
            }
        }

        /// <summary>
        /// Returns without reading anything when oneLine is null; otherwise
        /// AutoConfigMgr.UseResouce hands the resource named configName to the callback as a
        /// reader, which is parsed through CustomLoader.
        /// </summary>
        static public void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if (oneLine == null)
                return;
            AutoConfigMgr.UseResouce(configName, a =>
            {
                CustomLoader(a, oneLine);
            });
        }

        static public void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// The CsvReader is built with headers on, so the first line is taken as column names and
        /// is not passed to oneLine. Errors while opening or reading the CSV are logged and not
        /// rethrown, so the caller sees a normal return with whatever rows were handled before the
        /// failure.
        /// </summary>
        static public void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try
            {
                using (CsvReader csv = new CsvReader(reader, true))
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    CreateByLine(csv, oneLine);
                }
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
            }
        }

        /// <summary>
        /// 读取表格生成ID索引字典
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static public XTable Create(TextReader reader)
        {
            // The 9 is only the starting capacity of the dictionary; it grows as rows are added.
            XTable result = new XTable(9);
            CustomLoader(reader, (headers, csv, rowCount) =>
            {
                // 键不允许为null
                string key = csv[0];
                // A repeated key makes Add throw inside this callback; CreateByLine catches and
                // logs it, so the first row with that key is kept and later ones are dropped.
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }

        static public void Load(TextReader reader)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(reader);
                Common.MachineBase.OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// The key filter runs before the row is parsed, so rejected keys cost no parsing, while
        /// the line filter sees the built Drop. A row is added only when each non-null predicate
        /// returns true.
        /// </summary>
        static private void CreateOneLine(CsvReader csv, XTable dict, Predicate<string> keyPred, Predicate<Drop> linePred = null)
        {
            string key = csv[0];
            if (keyPred != null && !keyPred(key))
            {
                return;
            }
            Drop item = CreateFrom(csv);
            if (linePred != null && !linePred(item))
            {
                return;
            }

            dict.Add(key, item);
        }

        /// <summary>
        /// Returns null when both filters are null. Otherwise it reads the table at cfgfilename
        /// through CreateByMeta into a new dictionary, and a repeated key is logged and skipped as
        /// in Create.
        /// </summary>
        static private XTable CreateByFilter(CsvReader csv, XTable dict, Predicate<string> keyPred, Predicate<Drop> linePred = null)
        {
            if (keyPred == null && linePred == null)
                return null;
            XTable result = new XTable();
            CreateByMeta((headers, lineCsv, rowCount) =>
                {
                    CreateOneLine(lineCsv, result, keyPred, linePred);
                });
            return result;
        }

        /// <summary>
        /// Reads the table at cfgfilename through AutoConfigMgr; parse errors are logged in
        /// CustomLoader, and the dictionary returned holds only the rows that were read.
        /// </summary>
        static public XTable Create()
        {
            XTable result = new XTable(9);
            CreateByMeta((headers, csv, rowCount) =>
            {
                // 键不允许为null
                string key = csv[0];
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }

        /// <summary>
        /// Create returns a dictionary even when no rows were read, so after the first call cfgdict
        /// is non-null and later calls do not retry the read.
        /// </summary>
        static public void Load()
        {
            if (cfgdict == null)
            {
                cfgdict = Create();
                Common.MachineBase.OnDictionaryCreated.DoOnceNull();
            }
        }



        /// <summary>
        /// Returns the dictionary that was loaded, or null if none was, and clears the cache; the
        /// next GetByKey, Get, Keys or Values call reads the table again.
        /// </summary>
        static public XTable UnLoad()
        {
            XTable result = cfgdict;
            cfgdict = null;
            return result;
        }

        /// <summary>
        /// The Load delegate is built on the first call and reused after that. It is handed to
        /// RunNonUITask, and the completion lambda logs whatever doIfSomething passes it from the
        /// result, then calls act when it is not null.
        /// </summary>
        static public void LoadAsyn(Action act)
        {
            if (loadAction == null)
            {
                loadAction = () =>
                {
                    Load();
                };
            }
            MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, (result) =>
            {
                result.doIfSomething((arg) =>
                {
                    GameDebug.LogException(arg);
                });
                if (act != null)
                    act();
            });
        }
        /// <summary>
        /// A null key returns null before the lookup, since Dictionary.TryGetValue throws on a null
        /// key; a key that is not in the table also returns null.
        /// </summary>
        static public Drop GetByKey(string key)
        {
            Load();
            try
            {
                if (key == null)
                    return null;
                Drop result = null;
                cfgdict.TryGetValue(key, out result);
                return result;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                return null;
            }
        }

        /// <summary>
        /// match is passed to the Filter extension on the loaded dictionary; any exception from it
        /// is logged and null is returned, so callers must handle a null result.
        /// </summary>
        static public IEnumerable<KeyValuePair<string, Drop>> Get(Predicate<KeyValuePair<string, Drop>> match)
        {
            Load();
            IEnumerable<KeyValuePair<string, Drop>> result;
            try
            {
                result = cfgdict.Filter(match);
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Keys and Values return the dictionary's own live collections rather than copies, so
        /// after UnLoad they still refer to the dictionary that was unloaded.
        /// </summary>
        static public IEnumerable<string> Keys()
        {
            Load();
            IEnumerable<string> result;
            try
            {
                result = cfgdict.Keys;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                result = null;
            }
            return result;
        }

        static public IEnumerable<Drop> Values()
        {
            Load();
            IEnumerable<Drop> result;
            try
            {
                result = cfgdict.Values;
            }
            catch (Exception e)
            {
                GameDebug.LogException(e);
                result = null;
            }
            return result;
        }
    }
}
