namespace CONFIG_fashion
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using FP;
    using LumenWorks.Framework.IO.Csv;
    using MultiTasks;

    public class FashionCommonCfg : global::Common.MachineBase
    {
        public const string cfgfilename = "Assets/Config/fashion/FashionCommonCfg.csv";

        public readonly int               id;
        public readonly FashionService.FashionType fashionType;
        public readonly string            name;
        public readonly string            desc;
        public readonly string            voice;
        public readonly string            actionName;
        public readonly string            specialEffect;
        public readonly int               rank;
        public readonly int               frameIconId;
        public readonly string            femaleVoice;
        public readonly bool              notAllowBuy;
        public readonly bool              notAllowRenew;

        private static Dictionary<int, FashionCommonCfg> cfgdict;

        private static Action loadAction;

        private FashionCommonCfg(CsvReader csv)
        {
            int.TryParse(csv[0], out this.id);
            this.fashionType = EnumerationHelper.EnumParserHelper.TryParse<FashionService.FashionType>(csv[2]);
            this.name = csv[3];
            this.desc = csv[4];
            this.voice = csv[5];
            this.actionName = csv[6];
            this.specialEffect = csv[7];
            int.TryParse(csv[8], out this.rank);
            int.TryParse(csv[9], out this.frameIconId);
            this.femaleVoice = csv[10];
            bool.TryParse(csv[11], out this.notAllowBuy);
            bool.TryParse(csv[12], out this.notAllowRenew);
            WhenConstructed();
        }

        public FashionCommonCfg(ConfigHelper.Adapter adapter)
        {
	        var __l_0 = Headers;
	        adapter.tryGetFieldValue( __l_0[0], out  this.id );
	        this.fashionType = adapter.getFieldValue<FashionService.FashionType>( __l_0[2] );
	        this.name = adapter.getFieldValue( __l_0[3] );
	        this.desc = adapter.getFieldValue( __l_0[4] );
	        this.voice = adapter.getFieldValue( __l_0[5] );
	        this.actionName = adapter.getFieldValue( __l_0[6] );
	        this.specialEffect = adapter.getFieldValue( __l_0[7] );
	        adapter.tryGetFieldValue( __l_0[8], out  this.rank );
	        adapter.tryGetFieldValue( __l_0[9], out  this.frameIconId );
	        this.femaleVoice = adapter.getFieldValue( __l_0[10] );
	        adapter.tryGetFieldValue( __l_0[11], out  this.notAllowBuy );
	        adapter.tryGetFieldValue( __l_0[12], out  this.notAllowRenew );
            WhenConstructed();
        }

        public static string[] Headers => new string[]{ "id", "Remarks", "fashionType", "name", "desc", "voice", "actionName", "specialEffect", "rank", "frameIconId", "femaleVoice", "notAllowBuy", "notAllowRenew" };

        /// <summary>
        /// 从数据源列表创建
        /// </summary>
        /// <param name="sources">数据源列表</param>
        public static void Load (IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null) {
                cfgdict = Create (sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// 从数据源创建
        /// </summary>
        /// <param name="sources">数据源列表</param>
        /// <returns>FashionCommonCfg Dictionary表</returns>
        public static Dictionary<int, FashionCommonCfg> Create (IEnumerable<ConfigHelper.Adapter> sources)
        {
            var __l_dict_rv = new Dictionary<int, FashionCommonCfg> ();
            foreach(var adapter in sources) {
                var key = adapter.getFieldValue<int>(Headers[0]);
                __l_dict_rv.Add(key,  new FashionCommonCfg(adapter));
            }
            return __l_dict_rv;
        }

        /// <param name="fieldName">查找的字段名</param>
        /// <param name="value">引用查找的字段值</param>
        /// <typeparam name="T">查找的字段值类型</typeparam>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object __local_ref_value;
            var __local_ref_result = true;
            if(string.Compare(fieldName, "id", true) == 0) {
                __local_ref_value = this.id;
            } else if(string.Compare(fieldName, "fashionType", true) == 0) {
                __local_ref_value = this.fashionType;
            } else if(string.Compare(fieldName, "name", true) == 0) {
                __local_ref_value = this.name;
            } else if(string.Compare(fieldName, "desc", true) == 0) {
                __local_ref_value = this.desc;
            } else if(string.Compare(fieldName, "voice", true) == 0) {
                __local_ref_value = this.voice;
            } else if(string.Compare(fieldName, "actionName", true) == 0) {
                __local_ref_value = this.actionName;
            } else if(string.Compare(fieldName, "specialEffect", true) == 0) {
                __local_ref_value = this.specialEffect;
            } else if(string.Compare(fieldName, "rank", true) == 0) {
                __local_ref_value = this.rank;
            } else if(string.Compare(fieldName, "frameIconId", true) == 0) {
                __local_ref_value = this.frameIconId;
            } else if(string.Compare(fieldName, "femaleVoice", true) == 0) {
                __local_ref_value = this.femaleVoice;
            } else if(string.Compare(fieldName, "notAllowBuy", true) == 0) {
                __local_ref_value = this.notAllowBuy;
            } else if(string.Compare(fieldName, "notAllowRenew", true) == 0) {
                __local_ref_value = this.notAllowRenew;
            } else {
                __local_ref_value = default(T);
                __local_ref_result = false;
            };
            try {
                value =  (T)__local_ref_value;
            } catch (Exception) {
                value =  default(T);
                __local_ref_result = false;
            }
            return __local_ref_result;
        }

        private static FashionCommonCfg CreateFrom(CsvReader csv)
        {
            return new FashionCommonCfg(csv);
        }

        private static void CreateByLine (CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            // 列名
            string[] headers = csv.GetFieldHeaders();
            // 一行行地循环读取
            while (csv.ReadNextRecord()) {
                rowCount++;
                try {
                    // CreateFrom 数据解析 #oneLine
                    oneLine(headers, csv, rowCount);
                } catch (Exception ex) {
                    GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
                }
            }
        }

        /// <summary>
        /// 从用户meta信息读取
        /// </summary>
        public static void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine)
        {
            if (null == oneLine)
                return;
#if UNITY_EDITOR
            if (UnityEditor.EditorApplication.isPlaying == false) {
                ConfigHelper.AutoConfigMgr.USE_EDITOR = true;
            }

#endif
            ConfigHelper.AutoConfigMgr.UseResouce (configName, (reader) => { CustomLoader (reader, oneLine); });
        }

        public static void CreateByMeta (Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        public static void CustomLoader (TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try {
                using (var csv = new CsvReader (reader, true)) {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    CreateByLine (csv, oneLine);
                }
            } catch (Exception ex) {
                GameDebug.LogException(ex);
            }
        }

        public static Dictionary<int, FashionCommonCfg> Create(TextReader reader)
        {
            var _dict = new Dictionary<int, FashionCommonCfg>(17);
            CustomLoader(reader, (ones, csv, lines) =>
                {
                    int key = int.Parse(csv[0]);
                    _dict.Add(key, CreateFrom(csv));
                });
            return _dict;
        }

        public static void Load(TextReader reader)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(reader);
                OnDictionaryCreated.DoOnceNull();
            }
        }

        private static void CreateOneLine(CsvReader csv, Dictionary<int, FashionCommonCfg> dict
        	, Predicate<int> keyPred, Predicate<FashionCommonCfg> linePred = null)
       	{
       		int key = int.Parse(csv[0]);
            if(keyPred != null && !keyPred(key)) {
                return;
            }
            var fromLine = CreateFrom(csv);
            if(linePred != null && !linePred(fromLine)) {
                return;
            }
            dict.Add(key, fromLine);
        }

        private static Dictionary<int, FashionCommonCfg> CreateByFilter(CsvReader csv, Dictionary<int, FashionCommonCfg> dict
        	, Predicate<int> keyPred, Predicate<FashionCommonCfg> linePred = null)
        {
            if(keyPred == null && linePred == null)
            {
                return null;
            }

       		var filterDict = new Dictionary<int, FashionCommonCfg>();

            CreateByMeta((headers, lineCsv, rowCount) => {
                CreateOneLine(lineCsv, filterDict, keyPred, linePred);
            });

            return filterDict;
        }

        /// <summary>
        /// 从meta信息创建字典
		/// </summary>
        /// <returns>字典</returns>
        public static Dictionary<int, FashionCommonCfg> Create()
        {
            var __l_dict_rv = new Dictionary<int, FashionCommonCfg>(17);
            CreateByMeta((headers, csv, rowCount) => {
                int key = int.Parse(csv[0]);
                __l_dict_rv.Add(key, CreateFrom(csv));
            });
            return __l_dict_rv;
        }

        /// <summary>
        /// 从默认的位置加载
        /// </summary>
        public static void Load ()
        {
            if (cfgdict == null) {
                cfgdict = Create ();
                OnDictionaryCreated.DoOnceNull();
            }
		}

        /// <summary>
        /// Reset 配置表
        /// </summary>
        public static Dictionary<int, FashionCommonCfg> UnLoad()
        {
            var _cache = cfgdict;
            cfgdict = null;
            
            return _cache;
        }

        public static void LoadAsyn(Action act)
        {
            if (loadAction == null)
            {
                loadAction = () =>
                {
                    Load();
                };
            }

            UIThreadEventMgr.RunNonUITask(loadAction, result =>
            {
                result.doIfSomething(arg =>
                {
                    GameDebug.LogException(arg);
                });
                
                if (act != null)
                {
                    act();
                }
            });
        }

        /// <summary>
        /// 通过id获得一行
        /// </summary>
        public static FashionCommonCfg GetByKey (int key)
        {
            Load ();
            try {
                cfgdict.TryGetValue (key, out var value);
                return value;
            } catch (Exception ex) {
                GameDebug.LogException (ex);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair<int, FashionCommonCfg>> Get (Predicate<KeyValuePair<int, FashionCommonCfg>> match)
        {
            Load ();
            try {
                return cfgdict.Filter (match);
            } catch (Exception ex) {
                GameDebug.LogException (ex);
                return null;
            }
        }

        public static IEnumerable<int> Keys()
        {
            Load();
            try {
                return cfgdict.Keys;
            } catch (Exception ex) {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<FashionCommonCfg> Values()
        {
            Load ();
            try {
                return cfgdict.Values;
            } catch (Exception ex) {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public FashionResCfg GetResCfg(eCareerType career, eSex gender)
        {
            return FashionResCfg.GetCfg(id, career, gender);
        }

        public int GetModelID(eCareerType career, eSex gender)
        {
            FashionResCfg resCfg = FashionResCfg.GetCfg(id, career, gender);
            if (resCfg != null)
            {
                return resCfg.model;
            }
            return 0;
        }

        public static int GetPetModelID(int fashionID)
        {
            FashionCommonCfg fashionCfg = GetByKey(fashionID);
            if (fashionCfg != null)
            {
                return fashionCfg.GetModelID(eCareerType.None, eSex.None);
            }
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "unable to parse PetId:{0}", fashionID);
            return 0;
        }

        public static int GetMainRoleModelID(int fashionID)
        {
            FashionCommonCfg fashionCfg = GetByKey(fashionID);
            if (fashionCfg != null)
            {
                return fashionCfg.GetModelID(NSGameData.GameData.MainRole.Career, NSGameData.GameData.MainRole.Sex);
            }
            return 0;
        }

        public string GetMainRoleFashionIcon()
        {
            FashionResCfg resCfg = null;
            if (fashionType == FashionService.FashionType.Suit)
            {
                resCfg = FashionResCfg.GetCfg(id, NSGameData.GameData.MainRole.Career, NSGameData.GameData.MainRole.Sex);
            }
            else
            {
                resCfg = FashionResCfg.GetCfg(id, eCareerType.None, eSex.None);
            }

            return resCfg!=null ? resCfg.icon : string.Empty;
        }


	}
}
