/*
 * Loads the Taoist magic skill table into a static dictionary keyed by skill id, from either a CSV
 * reader or config adapters, and answers questions about a skill at a given level: attribute
 * values, cost and plan lists. Lookups such as GetByKey call Load first. Load fills the table only
 * while it is null, then runs a callback that groups the rows into pages by tag, sorted by order,
 * with one open level per tag. As each row is built, its formula string is parsed into one formula
 * per attribute, sized by the consume table's highest level for that row. getConsumeCoin,
 * GetAttrString, findSeqPlanIdList and the page methods read the loaded state directly, so a Load
 * must have run before them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LumenWorks.Framework.IO.Csv;
using MultiTasks;
using FP;
using Common;

namespace CONFIG_TaoistMagic
{
    public class TaoistMagicCfg : MachineBase
    {
        /// <summary>配置表完整路径</summary>
        public const string cfgfilename = @"Assets/Config/TaoistMagic/TaoistMagicCfg.csv";

        /// <summary>技能ID</summary>
        public readonly int key;

        /// <summary>技能名称</summary>
        public readonly string skillName;

        /// <summary>tag，用于UI分页</summary>
        public readonly int tagNum;

        /// <summary>开放等级</summary>
        public readonly int openLevel;

        /// <summary>显示顺序</summary>
        public readonly int order;

        /// <summary>图标</summary>
        public readonly string skillIcon;

        /// <summary>属性字段，多个用;分号隔开。配合formulaParam数据使用（例AtkNormal;AtkNormalTo），将AtkNormal属性重新赋值为to值</summary>
        public readonly string attribute;

        /// <summary>战力公式里</summary>
        public readonly string formulaParam;

        /// <summary>属性系数（写ConsumeD列上，系数1读D，系数2读E）属性ItemID格式：属性名_增加比例类型_初始值_增加值</summary>
        public readonly string formulaPrecentParam;

        /// <summary>属性类型</summary>
        public readonly AttrValueType attrValueType;

        /// <summary>消費ID（读consume表）</summary>
        public readonly int consumeId;

        public readonly eSpecialItemId coinType;

        /// <summary>
        /// Shared table keyed by skill id. Null means not loaded. Each Load overload fills it only
        /// while it is null, so a second Load does nothing until UnLoad clears it.
        /// </summary>
        private static Dictionary<int, TaoistMagicCfg> cfgdict;

        /// <summary>所有属性Map</summary>
        private Dictionary<string, TaoistMagicFormula> attrFormulaMap = new Dictionary<string, TaoistMagicFormula>();

        /// <summary>
        /// Reads columns by fixed position to match Headers, and skips column 1 (remarks).
        /// int.TryParse leaves 0 for blank, missing or non-numeric cells. Enum.Parse on
        /// attrValueType and coinType throws on an unknown or missing name, and CreateByLine
        /// catches that, so the row is left out of the table.
        /// </summary>
        private TaoistMagicCfg(CsvReader csv)
        {
            int.TryParse(csv[0], out this.key);
            this.skillName = csv[2];
            int.TryParse(csv[3], out this.tagNum);
            int.TryParse(csv[4], out this.openLevel);
            int.TryParse(csv[5], out this.order);
            this.skillIcon = csv[6];
            this.attribute = csv[7];
            this.formulaParam = csv[8];
            this.formulaPrecentParam = csv[9];
            this.attrValueType = (AttrValueType) System.Enum.Parse(typeof (AttrValueType), csv[10]);
            int.TryParse(csv[11], out this.consumeId);
            this.coinType = (eSpecialItemId) System.Enum.Parse(typeof (eSpecialItemId), csv[12]);
            // Runs only after every field is set, because WhenConstructed parses formulaParam and
            // reads consumeId.
            this.WhenConstructed();
        }

        /// <summary>
        /// Same field mapping as the CSV constructor, but each value is looked up by header name
        /// through the adapter instead of by column position.
        /// </summary>
        public TaoistMagicCfg(ConfigHelper.Adapter adapter)
        {
            string[] fieldHeaders = Headers;
            adapter.tryGetFieldValue(fieldHeaders[0], out this.key);
            this.skillName = adapter.getFieldValue(fieldHeaders[2]);
            adapter.tryGetFieldValue(fieldHeaders[3], out this.tagNum);
            adapter.tryGetFieldValue(fieldHeaders[4], out this.openLevel);
            adapter.tryGetFieldValue(fieldHeaders[5], out this.order);
            this.skillIcon = adapter.getFieldValue(fieldHeaders[6]);
            this.attribute = adapter.getFieldValue(fieldHeaders[7]);
            this.formulaParam = adapter.getFieldValue(fieldHeaders[8]);
            this.formulaPrecentParam = adapter.getFieldValue(fieldHeaders[9]);
            this.attrValueType = adapter.getFieldValue<AttrValueType>(fieldHeaders[10]);
            adapter.tryGetFieldValue(fieldHeaders[11], out this.consumeId);
            this.coinType = adapter.getFieldValue<eSpecialItemId>(fieldHeaders[12]);
            this.WhenConstructed();
        }

        /// <summary>
        /// Registers the callback that each Load overload invokes after cfgdict is assigned. The
        /// callback rebuilds openLevelMap and pageMap from scratch out of the loaded rows.
        /// </summary>
        static TaoistMagicCfg()
        {
            OnDictionaryCreated = () => {
                openLevelMap = new Dictionary<int, int>();
                pageMap = new Dictionary<int, SortedList<int, TaoistMagicCfg>>();
                
                foreach(KeyValuePair<int, TaoistMagicCfg> kv in cfgdict)
                {
                    var cur = kv.Value;
                    int tOpenLevel;
                    // The first row seen for a tag fixes that page's open level. A later row of
                    // the same tag with a different openLevel only logs an error and leaves the
                    // stored value unchanged.
                    if(openLevelMap.TryGetValue(cur.tagNum, out tOpenLevel))
                    {
                        if(tOpenLevel != cur.openLevel)
                        {
                            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "");
                        }
                    }
                    else
                    {
                        openLevelMap.Add(cur.tagNum, cur.openLevel);
                    }

                    SortedList<int, TaoistMagicCfg> sortedlist;
                    if(!pageMap.TryGetValue(cur.tagNum, out sortedlist))
                    {
                        sortedlist = new SortedList<int, TaoistMagicCfg>();
                        pageMap.Add(cur.tagNum, sortedlist);
                    }
                    // Rows of a page are keyed by their order column. Two rows with the same tag
                    // and order make SortedList.Add throw, which stops the rest of the page maps
                    // from being built.
                    sortedlist.Add(cur.order, cur);
                }
            };
        }

        #region 静态全局操作
        /// <summary>
        /// Column names in file order. Both constructors index into this array, so the positions
        /// here must match the column indexes used in the CSV constructor. Each access builds a new
        /// array.
        /// </summary>
        public static string[] Headers
        {
            get
            {
                var fieldHeaders = new String[] {
                    "key", 
                    "remarks", 
                    "skillName", 
                    "tagNum", 
                    "openLevel", 
                    "order", 
                    "skillIcon", 
                    "attribute", 
                    "formulaParam", 
                    "formulaPrecentParam", 
                    "attrValueType", 
                    "consumeId", 
                    "coinType"
                };
                return fieldHeaders;
            }
        }

        /// <summary>
        /// Adapter-based load. Create here has no per-row catch, so a duplicate key or a bad value
        /// throws out of Load and leaves cfgdict null.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (null == cfgdict) 
            {
                cfgdict = Create(sources);
                
                OnDictionaryCreated.DoOnceNull();
            }
        }

        public static Dictionary<int, TaoistMagicCfg> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var dict = new Dictionary<int, TaoistMagicCfg>();
            foreach (var each in sources)
            {
                int key = each.getFieldValue<int>("key");
                dict.Add(key, new TaoistMagicCfg(each));
            }
            return dict;
        }

        /// <summary>
        /// Matches fieldName case-insensitively against the data columns (remarks is not among
        /// them) and unboxes the value to T. The cast must be exact: asking for key with T = long
        /// fails because a boxed int cannot unbox to long, so the method returns false and value is
        /// default. An unknown name also returns false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object res;
            bool returnValue = true;

            if (String.Compare(fieldName, "key", true) == 0)
            {
                res = key;
            }
            else if (String.Compare(fieldName, "skillName", true) == 0)
            {
                res = skillName;
            }
            else if (String.Compare(fieldName, "tagNum", true) == 0)
            {
                res = tagNum;
            }
            else if (String.Compare(fieldName, "openLevel", true) == 0)
            {
                res = openLevel;
            }
            else if (String.Compare(fieldName, "order", true) == 0)
            {
                res = order;
            }
            else if (String.Compare(fieldName, "skillIcon", true) == 0)
            {
                res = skillIcon;
            }
            else if (String.Compare(fieldName, "attribute", true) == 0)
            {
                res = attribute;
            }
            else if (String.Compare(fieldName, "formulaParam", true) == 0)
            {
                res = formulaParam;
            }
            else if (String.Compare(fieldName, "formulaPrecentParam", true) == 0)
            {
                res = formulaPrecentParam;
            }
            else if (String.Compare(fieldName, "attrValueType", true) == 0)
            {
                res = attrValueType;
            }
            else if (String.Compare(fieldName, "consumeId", true) == 0)
            {
                res = consumeId;
            }
            else if (String.Compare(fieldName, "coinType", true) == 0)
            {
                res = coinType;
            }
            else
            {
                // Gives the shared cast below a value that always converts, so only returnValue
                // reports the miss.
                res = default(T);
                returnValue = false;
            }

            try
            {
                value = (T)res;
            }
            catch (Exception)
            {
                value = default(T);
                returnValue = false;
            }
            return returnValue;
        }

        private static TaoistMagicCfg CreateFrom(CsvReader csv)
        {
             return new TaoistMagicCfg(csv);
        }
        #endregion // 静态全局操作

        #region 静态方法
        /// <summary>
        /// Row loop shared by all CSV paths. Headers are read once, then oneLine runs for each
        /// record with a 1-based data-row counter. An exception in one row is logged with that
        /// counter and the row's first cell, and the loop moves on, so one bad row does not stop
        /// the load.
        /// </summary>
        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
           var count = 0;
           csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
           var headers = csv.GetFieldHeaders();
           while (csv.ReadNextRecord())
           {
                ++count;
                try
                {
                    oneLine(headers, csv, count);
                }
                catch (Exception ex)
                {
                     GameDebug.LogException(ex, "key name={1}, line = {0}", count, csv[0]);
                }
             }
        }

        /// <summary>
        /// Does nothing when the callback is null. Otherwise it asks AutoConfigMgr for the named
        /// resource and feeds its reader through CustomLoader.
        /// </summary>
        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
             if (null == oneLine)
                return;

             ConfigHelper.AutoConfigMgr.UseResouce(configName, reader => CustomLoader(reader, oneLine));
         }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// Wraps the reader in a CsvReader that treats the first line as headers and disposes it
        /// when done. Errors outside the per-row catch, such as a failure while reading the
        /// headers, are logged and swallowed, and the rows already handled are kept.
        /// </summary>
        public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try
            {
                using (var csv = new CsvReader(reader, true))
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    CreateByLine(csv, oneLine);
                }
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
            }
        }
        /// <summary>
        /// Builds a table from any reader. A row whose first column is not an integer, or whose key
        /// repeats an earlier one, throws inside the callback and is skipped, so the first row with
        /// a given key wins.
        /// </summary>
        public static Dictionary<int, TaoistMagicCfg> Create(TextReader reader)
        {
            var result = new Dictionary<int, TaoistMagicCfg>(19);
            CustomLoader(
                reader,
                (headers, csv, rowCount) =>
                {
                    int key = int.Parse(csv[0]);
                    result.Add(key, TaoistMagicCfg.CreateFrom(csv));
                });
            return result;
        }

        public static void Load(TextReader reader)
        {
            if (null == cfgdict)
            {
                cfgdict = Create(reader);

                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// Parses the key first so keyPred can reject a row before the full row object is built.
        /// linePred then filters the constructed row. A null predicate accepts every row.
        /// </summary>
        private static void CreateOneLine(CsvReader csv, Dictionary<int, TaoistMagicCfg> dict, Predicate<int> keyPred, Predicate<TaoistMagicCfg> linePred = null)
        {
            int key = Int32.Parse(csv[0]);
            if (null != keyPred && !keyPred(key))
                return;

            var curline = TaoistMagicCfg.CreateFrom(csv);

            if (null != linePred && !linePred(curline))
                return;
			
			  dict.Add(key, curline);
        }

        /// <summary>
        /// Returns null when neither predicate is given. Otherwise it reads the default file
        /// through CreateByMeta and keeps only the rows that pass the predicates.
        /// </summary>
        private static Dictionary<int, TaoistMagicCfg> CreateByFilter(CsvReader csv, Dictionary<int, TaoistMagicCfg> dict, Predicate<int> keyPred, Predicate<TaoistMagicCfg> linePred = null)
        {
            if (null == keyPred && null == linePred)
                return null;
			
			Dictionary<int, TaoistMagicCfg> result = new Dictionary<int, TaoistMagicCfg>();
			CreateByMeta((string[] headers, CsvReader lineCsv, Int32 rowCount) => {
					
					CreateOneLine(lineCsv, result, keyPred, linePred);	
			});
			
			return result;
        }

        /// <summary>
        /// Reads the default config file through AutoConfigMgr, with the same per-row rules as
        /// Create(TextReader).
        /// </summary>
        public static Dictionary<int, TaoistMagicCfg> Create()
        {
            var result = new Dictionary<int, TaoistMagicCfg>(19);
            CreateByMeta(
                (headers, csv, rowCount) =>
                {
                    int key = int.Parse(csv[0]);
                    result.Add(key, TaoistMagicCfg.CreateFrom(csv));
                });
            return result;
        }

        /// <summary>
        /// Lazy entry point used by the lookups. It reads the default file only while cfgdict is
        /// null, then runs the page-building callback.
        /// </summary>
        public static void Load()
        {
            if (null == cfgdict)
            {
                cfgdict = Create();

                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// Hands back the current table and clears cfgdict so the next Load rereads the file.
        /// openLevelMap and pageMap keep their contents.
        /// </summary>
        public static Dictionary<int, TaoistMagicCfg> UnLoad()
        {
            var ret = cfgdict;
            cfgdict = null;
            return ret;
        }

        /// <summary>
        /// Runs Load through RunNonUITask. When it finishes, any exception carried in the result is
        /// logged, and then act runs if given, whether or not loading succeeded.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            UIThreadEventMgr.RunNonUITask(() => { Load(); }, result =>
            {
                result.doIfSomething(
                    arg => { GameDebug.LogException(arg); });
                
                
                if(act != null)
                    act();
            
            });
        }

        /// <summary>
        /// Loads the table on first use. An unknown id gives null rather than an exception.
        /// </summary>
        public static TaoistMagicCfg GetByKey(int key)
        {
            Load();

            try
            {
                TaoistMagicCfg ret;
                cfgdict.TryGetValue(key, out ret);
                return ret;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }
        /// <summary>
        /// Ensures the table is loaded, then returns the entries accepted by match. An exception
        /// here is logged and null is returned.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, TaoistMagicCfg>> Get(Predicate<KeyValuePair<int, TaoistMagicCfg>> match)
        {
            Load();

            try
            {
                return cfgdict.Filter(match);
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }
        /// <summary>
        /// Returns the live key collection of the current table. After UnLoad and a reload, callers
        /// must call again to see the new table.
        /// </summary>
        public static IEnumerable<Int32> Keys()
        {
            Load();

            try
            {
                return cfgdict.Keys;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }
        public static IEnumerable<TaoistMagicCfg> Values()
        {
            Load();

            try
            {
                return cfgdict.Values;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }
        #endregion// 静态方法

        /// <summary>
        /// Turns formulaParam into one formula per attribute. Entries are separated by ';', and
        /// each has the form name_params, where params are '|'-separated integers whose first four
        /// feed TaoistMagicFormula.Create; for example, AtkNormal_1|2|3|4 maps AtkNormal to
        /// Create(1, 2, 3, 4). An entry with no '_' or fewer than four numbers throws, as does a
        /// null or empty formulaParam, and in the CSV path that row is dropped.
        /// </summary>
        protected override void WhenConstructed()
        {
            string[] fp = formulaParam.Split(';');
            for(int i = 0, n = fp.Length; i < n; i++)
            {
                string[] fpParam = fp[i].Split('_');

                var mEachFormulaParam = fpParam[1].Split('|');
                int len = mEachFormulaParam.Length;
                int[] paramList = new int[len];
                for(int j = 0; j < len; j++)
                {
                        paramList[j] = int.Parse(mEachFormulaParam[j]);
                }
                TaoistMagicFormula formula = TaoistMagicFormula.Create(paramList[0], paramList[1], paramList[2], paramList[3]);
                // Passes the highest level that the consume table defines for consumeId to
                // cacheToLevel, so the consume table is read while this row is still being built.
                formula.cacheToLevel(TaoistConsumeCfg.getMaxLevel(consumeId));
                var attrName = fpParam[0];
                // A repeated attribute name keeps the first formula and ignores later ones.
                if(!attrFormulaMap.ContainsKey(attrName))
                {
                    attrFormulaMap.Add(attrName, formula);
                }
            }
        }

        /// <summary>
        /// Returns the internal map itself, not a copy, so changes made by callers alter this row's
        /// data.
        /// </summary>
        public Dictionary<string, TaoistMagicFormula> getFormulaMap()
        {
            return attrFormulaMap;
        }

        /// <summary>
        /// 通过道术id获取最大道术等级
        /// </summary>
        /// <param name="skillId">Skill identifier.</param>
        public static int getMaxCfgLevel(int skillId)
        {
            TaoistMagicCfg config = GetByKey(skillId);
            if(config != null)
            {
                return TaoistConsumeCfg.getMaxLevel(config.consumeId);
            }
            return 0;
        }

        /// <summary>
        /// Reads cfgdict directly without calling Load, so the table must already be loaded.
        /// Returns 0 for an unknown skill id; otherwise it takes the cost from the consume table
        /// for that level.
        /// </summary>
        public static int getConsumeCoin(int skillId, int level)
        {
            TaoistMagicCfg config = null;
            if(!cfgdict.TryGetValue(skillId, out config))
            {
                return 0;
            }
            return TaoistConsumeCfg.getConsumeCoin(config.consumeId, level);
        }

        /// <summary>
        /// Evaluates each of the skill's attribute formulas at the given level, giving a map from
        /// attribute name to value. Returns null for an unknown id. Like getConsumeCoin, it expects
        /// the table to be loaded already.
        /// </summary>
        public static Dictionary<string, int> GetAttrString(int skillId, int level)
        {
            TaoistMagicCfg config = null;
            if(!cfgdict.TryGetValue(skillId, out config))
            {
                return null;
            }
            Dictionary<string, int> ret = new Dictionary<string, int>();
            Dictionary<string, TaoistMagicFormula> formulaMap = config.getFormulaMap();
            foreach(var kv in formulaMap)
            {
                ret.Add(kv.Key, kv.Value.getValue(level));
            }
            return ret;
        }

        /// <summary>
        /// Two-step lookup: skill id gives consumeId, then consumeId and level give a consume row,
        /// whose seq list is returned. Returns null if either step misses, and expects the table to
        /// be loaded already.
        /// </summary>
        public static int[] findSeqPlanIdList(int skillId, int level)
        {
            TaoistMagicCfg config = null;
            if(!cfgdict.TryGetValue(skillId, out config))
            {
                return null;
            }
            TaoistConsumeCfg consumeCfg = TaoistConsumeCfg.getCfg(config.consumeId, level);
            if(consumeCfg == null)
            {
                return null;
            }
            return consumeCfg.getSeqList();
        }

        #region 页面配置分页
        /// <summary>
        /// Both page maps are built only by the callback set in the static constructor, so they
        /// stay null until a Load has run.
        /// </summary>
        private static Dictionary<int, int> openLevelMap; // key:页签, value:openLevel

        private static Dictionary<int, SortedList<int, TaoistMagicCfg>> pageMap; // key:页签, SortedList<int, TaoistMagicCfg> key:order

        /// <summary>
        /// Counts distinct tags, which is the number of pages.
        /// </summary>
        public static int getTotalPage()
        {
            return openLevelMap.Count;
        }

        /// <summary>
        /// Returns one page's rows in ascending order value, as the SortedList's live Values view.
        /// Returns null for a tag with no rows.
        /// </summary>
        public static IEnumerable<TaoistMagicCfg> getCfgByPage(int pageNum)
        {
            SortedList<int, TaoistMagicCfg> sortedList;
            if(pageMap.TryGetValue(pageNum, out sortedList))
            {
                return sortedList.Values;
            }
            return null;
        }

        /// <summary>
        /// Returns 0 for a page that has no rows.
        /// </summary>
        public static int getOpenLevel(int pageNum)
        {
            int openLevel;
            if(openLevelMap.TryGetValue(pageNum, out openLevel))
            {
                return openLevel;
            }
            return 0;
        }

        /// <summary>
        /// Walks openLevelMap in its enumeration order, keeping the last tag whose open level the
        /// main role's level reaches and stopping at the first one it does not reach. Returns 0 if
        /// the first entry is already out of reach. Example: entries (1, 10) and (2, 30) with role
        /// level 20 give 1.
        /// </summary>
        public static int GetOpenPange()
        {
            int curLevel = NSGameData.GameData.MainRole.Level;
            int openPage = 0;
            foreach(var kv in openLevelMap)
            {
                if(curLevel >= kv.Value)
                {
                    openPage = kv.Key;
                }
                else
                {
                    break;
                }
            }
            return openPage;
        }
        #endregion

        #region 合击相关
        // 通过技能ID和级别，获取到临界值领悟计划的id列表
        public static int[] getCriticalPlanIdList(int taoistID, int level)
        {
            // Unlike the other consume lookups, this one goes through GetByKey, so it loads the
            // table if needed. It logs an error before returning null for an unknown id.
            TaoistMagicCfg cfg = GetByKey(taoistID);
            if (cfg == null)
            {
                GameDebug.LogError("cannot parse TaoistMagicCfg by taoistID:" + taoistID);
                return null;
            }
            
            return TaoistConsumeCfg.getCriticalPlanIdList(cfg.consumeId, level);
        }
        #endregion 
    }
}
