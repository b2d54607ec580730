/*
 * Loads the rows of one group-secret level table from CSV into a static dictionary keyed by each
 * row's first column, and answers lookups from it. Rows are built either from a CsvReader, reading
 * columns by position, or from ConfigHelper.Adapter sources, reading fields by header name. Every
 * Load overload fills cfgdict only while it is null. GetByKey, Get, Keys and Values call the
 * parameterless Load first, so the first lookup reads the default file. UnLoad clears the cache so
 * the next lookup reads it again, and LoadAsyn runs that same Load through RunNonUITask.
 */
namespace CONFIG_GroupSecret
{
    using System.Collections.Generic;
    using System;
    using Common;

    public class GroupSecretLevelGetResCfg : MachineBase
    {
        /// <summary>
        /// Default resource path. The parameterless CreateByMeta, and through it Create() and
        /// Load(), read this file, and the controller reports it as its name.
        /// </summary>
        public const string cfgfilename = "Assets/Config/GroupSecret/GroupSecretLevelGetResCfg.csv";
        
        //GroupSecretLevelGetResCfg
        
        public readonly int level;
        public readonly int levelGroupId;
        public readonly int dropDiamondId;
        public readonly int robDiamond;
        public readonly int totalProduct;
        public readonly int robRatio;
        public readonly int totalGroupSupply;
        public readonly int robGSRatio;
        public readonly int totalGroupExp;
        public readonly int robGERatio;
        public readonly string dropIdBasedOnJoinTime;


        /// <summary>
        /// Shared cache for every static lookup. Null means not loaded; the Load overloads fill it
        /// and UnLoad sets it back to null.
        /// </summary>
        private static Dictionary<string, GroupSecretLevelGetResCfg> cfgdict;

        /// <summary>
        /// Reads by column position, not by header name. Index 0 (the key) and 1 (the remark) are
        /// skipped, and indexes 2 to 12 follow the order of Headers, so reordering the CSV columns
        /// would assign values to the wrong fields.
        /// </summary>
        private GroupSecretLevelGetResCfg(LumenWorks.Framework.IO.Csv.CsvReader csv)
        {
            int.TryParse(csv[2], out level);
            int.TryParse(csv[3], out levelGroupId);
            int.TryParse(csv[4], out dropDiamondId);
            int.TryParse(csv[5], out robDiamond);
            int.TryParse(csv[6], out totalProduct);
            int.TryParse(csv[7], out robRatio);
            int.TryParse(csv[8], out totalGroupSupply);
            int.TryParse(csv[9], out robGSRatio);
            int.TryParse(csv[10], out totalGroupExp);
            int.TryParse(csv[11], out robGERatio);
            // Kept as raw text with no parsing. It can be null when the row is short, because the
            // readers here use MissingFieldAction.ReplaceByNull.
            dropIdBasedOnJoinTime = csv[12];

            WhenConstructed();
        }

        /// <summary>
        /// Reads by name, using entries 2 to 12 of Headers, so the source field names must match
        /// Headers. The array is kept in a local because each Headers read allocates a new one.
        /// </summary>
        public GroupSecretLevelGetResCfg(ConfigHelper.Adapter adapter)
        {
            var headers = Headers;
            adapter.tryGetFieldValue(headers[2], out this.level);
            adapter.tryGetFieldValue(headers[3], out this.levelGroupId);
            adapter.tryGetFieldValue(headers[4], out this.dropDiamondId);
            adapter.tryGetFieldValue(headers[5], out this.robDiamond);
            adapter.tryGetFieldValue(headers[6], out this.totalProduct);
            adapter.tryGetFieldValue(headers[7], out this.robRatio);
            adapter.tryGetFieldValue(headers[8], out this.totalGroupSupply);
            adapter.tryGetFieldValue(headers[9], out this.robGSRatio);
            adapter.tryGetFieldValue(headers[10], out this.totalGroupExp);
            adapter.tryGetFieldValue(headers[11], out this.robGERatio);
            this.dropIdBasedOnJoinTime= adapter.getFieldValue(headers[12]);
            
            WhenConstructed();
        }
        
        /// <summary>
        /// Returns a new array on every call, so changing it does not affect other callers. The
        /// order matches the column indexes used by the CSV constructor.
        /// </summary>
        public static string[] Headers
        {
            get
            {
                return new string[] { "Key", "remark", "level", "levelGroupId", "dropDiamondId", "robDiamond", "totalProduct", "robRatio", "totalGroupSupply", "robGSRatio", "totalGroupExp", "robGERatio", "dropIdBasedOnJoinTime" };
            }
        }

        /// <summary>
        /// Only the first call while cfgdict is null takes effect. Later calls, even with other
        /// sources, are ignored until UnLoad runs.
        /// </summary>
        public static void Load(IEnumerable<global::ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null){
                cfgdict = Create(sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// Unlike the CSV path, this loop has no per-row catch. A duplicate or null key makes
        /// Dictionary.Add throw, and the whole build ends with no dictionary returned.
        /// </summary>
        public static Dictionary<string, GroupSecretLevelGetResCfg> Create(IEnumerable<global::ConfigHelper.Adapter> sources)
        {
            var ret = new Dictionary<string, GroupSecretLevelGetResCfg>();

            foreach (var adapter in sources)
            {
                string key = adapter.getFieldValue("key");
                ret.Add(key, new GroupSecretLevelGetResCfg(adapter));
            }

            return ret;
        }

        /// <summary>
        /// Matches the name ignoring case, boxes the field and unboxes it to T. The unbox needs the
        /// exact type: GetByFieldName&lt;int&gt;("LEVEL", out v) succeeds, but &lt;long&gt; throws
        /// InvalidCastException, which is caught, so v is 0 and the result is false. Key and remark
        /// cannot be read this way.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object o;
            var succeed = true;
            if (string.Compare(fieldName, "level", true) == 0)
            {
                o = level;
            }
            else if (string.Compare(fieldName, "levelGroupId", true) == 0)
            {
                o = levelGroupId;
            }
            else if (string.Compare(fieldName, "dropDiamondId", true) == 0)
            {
                o = dropDiamondId;
            }
            else if (string.Compare(fieldName, "robDiamond", true) == 0)
            {
                o = robDiamond;
            }
            else if (string.Compare(fieldName, "totalProduct", true) == 0)
            {
                o = totalProduct;
            }
            else if (string.Compare(fieldName, "robRatio", true) == 0)
            {
                o = robRatio;
            }
            else if (string.Compare(fieldName, "totalGroupSupply", true) == 0)
            {
                o = totalGroupSupply;
            }
            else if (string.Compare(fieldName, "robGSRatio", true) == 0)
            {
                o = robGSRatio;
            }
            else if (string.Compare(fieldName, "totalGroupExp", true) == 0)
            {
                o = totalGroupExp;
            }
            else if (string.Compare(fieldName, "robGERatio", true) == 0)
            {
                o = robGERatio;
            }
            else if (string.Compare(fieldName, "dropIdBasedOnJoinTime", true) == 0)
            {
                o = dropIdBasedOnJoinTime;
            }
            else
            {
                // An unknown name still goes through the cast below. For a value type T the boxed
                // default unboxes, and false comes from succeed being cleared here.
                o = default(T);
                succeed = false;
            }

            try
            {
                value = (T)o;
            }
            catch (Exception)
            {
                value = default(T);
                succeed = false;
            }

            return succeed;
        }


        private static GroupSecretLevelGetResCfg CreateFrom(LumenWorks.Framework.IO.Csv.CsvReader csv){
            return new GroupSecretLevelGetResCfg(csv);
        }

        /// <summary>
        /// oneLine 委托中， header的类型为string[]， csv是一个LumenWorks.Framework.IO.Csv.CsvReader，
        ///  string类型的， rowCount类型是一个int
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="oneLine"></param>
        private static void CreateByLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine){
            // Counts data rows from 1; the header row is not counted. The number is passed to the
            // callback and used in error logs.
            int rowCount = 0;
			// With this setting a short row yields null fields instead of throwing while a field
			// is read.
			csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;
            // Headers are read once before the loop and the same array is passed to every row
            // callback.
            string[] headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                ++rowCount;
                // A throwing callback is logged with its row number and key, and the loop goes on.
                // For example, a second row with key "5" makes Add throw; that row is logged and
                // skipped, and the first "5" stays.
                try
                {
                    oneLine(headers, csv, rowCount);
                }
                catch(Exception ex)
                {
                    GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
                }
            }
        }

        public static void CreateByMeta(string configName, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine){
            // A null callback returns at once, without asking for the resource.
            if(oneLine == null){return;}
            // The reader supplied for the named resource is parsed by CustomLoader, which runs
            // oneLine once for each data row.
            ConfigHelper.AutoConfigMgr.UseResouce(configName, reader=>CustomLoader(reader, oneLine));
        }
        public static void CreateByMeta(Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// Treats the first CSV line as headers (true). Errors from opening or parsing are logged
        /// and swallowed, so callers get whatever rows were added before the failure, never an
        /// exception.
        /// </summary>
        public static void CustomLoader(System.IO.TextReader reader, Action<string[], LumenWorks.Framework.IO.Csv.CsvReader, int> oneLine)
        {
            try
            {
                using (var csv = new LumenWorks.Framework.IO.Csv.CsvReader(reader, true))
                {
                    csv.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByNull;

                    CreateByLine(csv, oneLine);
                }
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
            }
        }
        public static Dictionary<string, GroupSecretLevelGetResCfg> Create(System.IO.TextReader reader)
        {
            // 58 is only an initial capacity. Rows beyond it still load.
            var ret = new Dictionary<string, GroupSecretLevelGetResCfg>(58);
            
            CustomLoader(reader, (headers, csv, rowCount) =>
            {
                var key = csv[0];
                ret.Add(key, CreateFrom(csv));
            });

            return ret;
        }

        public static void Load(System.IO.TextReader reader)
        {
            if (cfgdict == null){
                cfgdict = Create(reader);
                OnDictionaryCreated.DoOnceNull();
            }
        }
        
        
        /// <summary>
        /// The key filter runs before the row object is built, so rejected keys are never parsed.
        /// The row filter then sees the whole object. Both filters must pass before the row is
        /// added.
        /// </summary>
        private static void CreateOneLine(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, GroupSecretLevelGetResCfg> dict, Predicate<string> keyPred, Predicate<GroupSecretLevelGetResCfg> linePred = null){
            var key = csv[0];
            if (keyPred != null && !keyPred(key))
            {
                return;
            }
            
            var item = CreateFrom(csv);
            if (linePred != null && !linePred(item))
            {
                return;
            }
            
            dict.Add(key, item);
        }

        private static Dictionary<string, GroupSecretLevelGetResCfg> CreateByFilter(LumenWorks.Framework.IO.Csv.CsvReader csv, Dictionary<string, GroupSecretLevelGetResCfg> dict, Predicate<string> keyPred, Predicate<GroupSecretLevelGetResCfg> linePred = null){
            // With no filter at all the result is null, not every row.
            if (keyPred == null && linePred == null)
            {
                return null;
            }
            
            // Rows come from the default file through CreateByMeta. Rows that pass both filters go
            // into this new dictionary, not into cfgdict.
            var ret = new Dictionary<string, GroupSecretLevelGetResCfg>();
            CreateByMeta((headers, lineCsv, rowCount) => {
                CreateOneLine(lineCsv, ret, keyPred, linePred);
            });
            return ret;
        }
        
        
        
        /// <summary>
        /// Builds the full table from cfgfilename. Duplicate keys are logged per row and the first
        /// one wins, as handled in CreateByLine.
        /// </summary>
        public static Dictionary<string, GroupSecretLevelGetResCfg> Create(){
            var ret = new Dictionary<string, GroupSecretLevelGetResCfg>(58);
            
            CreateByMeta((headers, csv, rowCount) =>
            {
                var key = csv[0];
                ret.Add(key, CreateFrom(csv));
            });

            return ret;
        }

        /// <summary>
        /// The lookup methods call this overload, so the first lookup loads the default file.
        /// </summary>
        public static void Load()
        {
            if (cfgdict == null){
                cfgdict = Create();
                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// Hands back the previous dictionary, which may be null, and clears the cache so the next
        /// lookup reloads from the file.
        /// </summary>
        public static Dictionary<string, GroupSecretLevelGetResCfg> UnLoad()
        {
            var dict = cfgdict;
            cfgdict = null;
            return dict;
        }

        /// <summary>
        /// Built once on the first LoadAsyn call and reused by later calls.
        /// </summary>
        private static Action loadAction;

        public static void LoadAsyn(Action act)
        {
            if (loadAction == null)
            {
                loadAction = () =>
                {
                    Load();
                };
            }

            // act runs after the task completes whether or not loading failed. Any result content
            // is passed to GameDebug.LogException first.
            MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result => {
                result.doIfSomething(arg => GameDebug.LogException(arg));
                if (act != null)
                {
                    act();
                }
            });
        }
        public static GroupSecretLevelGetResCfg GetByKey(string key)
        {
            // Loads on demand. A null key returns null before the lookup, and a key that is not
            // present also gives null, because TryGetValue leaves cfg at its default.
            Load();
            try{
                if (key == null)
                {
                    return null;
                }

                GroupSecretLevelGetResCfg cfg;
				cfgdict.TryGetValue(key, out cfg);
                return cfg;
            }catch(Exception ex){
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair<string, GroupSecretLevelGetResCfg>> Get(Predicate<KeyValuePair<string, GroupSecretLevelGetResCfg>> match)
        {
            Load();
            try
            {
                // Any exception is logged and null is returned, so callers must handle null as
                // well as an empty sequence.
                return cfgdict.Filter(match);
            }catch(Exception ex){
                GameDebug.LogException(ex);
                return null;
            }
        }
        
        public static IEnumerable<string> Keys(){
            Load();
            try{
                // Returns the dictionary's live KeyCollection. After UnLoad it still reflects the
                // old dictionary, not the reloaded one.
                return cfgdict.Keys;
            }catch(Exception ex){
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<GroupSecretLevelGetResCfg> Values()
        {
            Load();
            try
            {
                // Like Keys, this is the live collection of the current cache, or null if an
                // exception is logged.
                return cfgdict.Values;
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }
    }
}
