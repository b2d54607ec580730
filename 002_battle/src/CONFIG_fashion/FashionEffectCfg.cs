namespace CONFIG_fashion
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using FP;
    using LumenWorks.Framework.IO.Csv;
    using MultiTasks;

    public class FashionEffectCfg : global::Common.MachineBase
    {
        public const string cfgfilename = "Assets/Config/fashion/FashionEffectCfg.csv";

        public readonly string            key;
        public readonly int               id;
        public readonly eCareerType       CareerType;
        public readonly string            attrData;
        public readonly string            precentAttrData;
        public readonly string            attrDesc;
        public readonly string            attrName1;
        public readonly int               attrValue1;
        public readonly AttrValueType     attrValueType1;
        public readonly string            attrName2;
        public readonly int               attrValue2;
        public readonly AttrValueType     attrValueType2;
        public readonly string            attrName3;
        public readonly int               attrValue3;
        public readonly AttrValueType     attrValueType3;
        public readonly string            attrName4;
        public readonly int               attrValue4;
        public readonly AttrValueType     attrValueType4;
        public readonly string            attrName5;
        public readonly int               attrValue5;
        public readonly AttrValueType     attrValueType5;

        private static Dictionary<string, FashionEffectCfg> cfgdict;

        private List<string> attrList;

        private static Action loadAction;

        private FashionEffectCfg(CsvReader csv)
        {
            this.key = csv[0];
            int.TryParse(csv[2], out this.id);
            this.CareerType = (eCareerType)System.Enum.Parse(typeof(eCareerType), csv[3]);
            this.attrData = csv[4];
            this.precentAttrData = csv[5];
            this.attrDesc = csv[6];
            this.attrName1 = csv[7];
            int.TryParse(csv[8], out this.attrValue1);
            this.attrValueType1 = (AttrValueType)System.Enum.Parse(typeof(AttrValueType), csv[9]);
            this.attrName2 = csv[10];
            int.TryParse(csv[11], out this.attrValue2);
            this.attrValueType2 = (AttrValueType)System.Enum.Parse(typeof(AttrValueType), csv[12]);
            this.attrName3 = csv[13];
            int.TryParse(csv[14], out this.attrValue3);
            this.attrValueType3 = (AttrValueType)System.Enum.Parse(typeof(AttrValueType), csv[15]);
            this.attrName4 = csv[16];
            int.TryParse(csv[17], out this.attrValue4);
            this.attrValueType4 = (AttrValueType)System.Enum.Parse(typeof(AttrValueType), csv[18]);
            this.attrName5 = csv[19];
            int.TryParse(csv[20], out this.attrValue5);
            this.attrValueType5 = (AttrValueType)System.Enum.Parse(typeof(AttrValueType), csv[21]);
            WhenConstructed();
        }

        public FashionEffectCfg(ConfigHelper.Adapter adapter)
        {
	        var __l_0 = Headers;
	        this.key = adapter.getFieldValue( __l_0[0] );
	        adapter.tryGetFieldValue( __l_0[2], out  this.id );
	        this.CareerType = adapter.getFieldValue<eCareerType>( __l_0[3] );
	        this.attrData = adapter.getFieldValue( __l_0[4] );
	        this.precentAttrData = adapter.getFieldValue( __l_0[5] );
	        this.attrDesc = adapter.getFieldValue( __l_0[6] );
	        this.attrName1 = adapter.getFieldValue( __l_0[7] );
	        adapter.tryGetFieldValue( __l_0[8], out  this.attrValue1 );
	        this.attrValueType1 = adapter.getFieldValue<AttrValueType>( __l_0[9] );
	        this.attrName2 = adapter.getFieldValue( __l_0[10] );
	        adapter.tryGetFieldValue( __l_0[11], out  this.attrValue2 );
	        this.attrValueType2 = adapter.getFieldValue<AttrValueType>( __l_0[12] );
	        this.attrName3 = adapter.getFieldValue( __l_0[13] );
	        adapter.tryGetFieldValue( __l_0[14], out  this.attrValue3 );
	        this.attrValueType3 = adapter.getFieldValue<AttrValueType>( __l_0[15] );
	        this.attrName4 = adapter.getFieldValue( __l_0[16] );
	        adapter.tryGetFieldValue( __l_0[17], out  this.attrValue4 );
	        this.attrValueType4 = adapter.getFieldValue<AttrValueType>( __l_0[18] );
	        this.attrName5 = adapter.getFieldValue( __l_0[19] );
	        adapter.tryGetFieldValue( __l_0[20], out  this.attrValue5 );
	        this.attrValueType5 = adapter.getFieldValue<AttrValueType>( __l_0[21] );
            WhenConstructed();
        }

        public static string[] Headers => new string[]{ "key", "Remarks", "id", "CareerType", "attrData", "precentAttrData", "attrDesc", "attrName1", "attrValue1", "attrValueType1", "attrName2", "attrValue2", "attrValueType2", "attrName3", "attrValue3", "attrValueType3", "attrName4", "attrValue4", "attrValueType4", "attrName5", "attrValue5", "attrValueType5" };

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
        /// <returns>FashionEffectCfg Dictionary表</returns>
        public static Dictionary<string, FashionEffectCfg> Create (IEnumerable<ConfigHelper.Adapter> sources)
        {
            var __l_dict_rv = new Dictionary<string, FashionEffectCfg> ();
            foreach(var adapter in sources) {
                var key = adapter.getFieldValue("key");
                __l_dict_rv.Add(key,  new FashionEffectCfg(adapter));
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
            if(string.Compare(fieldName, "key", true) == 0) {
                __local_ref_value = this.key;
            } else if(string.Compare(fieldName, "id", true) == 0) {
                __local_ref_value = this.id;
            } else if(string.Compare(fieldName, "CareerType", true) == 0) {
                __local_ref_value = this.CareerType;
            } else if(string.Compare(fieldName, "attrData", true) == 0) {
                __local_ref_value = this.attrData;
            } else if(string.Compare(fieldName, "precentAttrData", true) == 0) {
                __local_ref_value = this.precentAttrData;
            } else if(string.Compare(fieldName, "attrDesc", true) == 0) {
                __local_ref_value = this.attrDesc;
            } else if(string.Compare(fieldName, "attrName1", true) == 0) {
                __local_ref_value = this.attrName1;
            } else if(string.Compare(fieldName, "attrValue1", true) == 0) {
                __local_ref_value = this.attrValue1;
            } else if(string.Compare(fieldName, "attrValueType1", true) == 0) {
                __local_ref_value = this.attrValueType1;
            } else if(string.Compare(fieldName, "attrName2", true) == 0) {
                __local_ref_value = this.attrName2;
            } else if(string.Compare(fieldName, "attrValue2", true) == 0) {
                __local_ref_value = this.attrValue2;
            } else if(string.Compare(fieldName, "attrValueType2", true) == 0) {
                __local_ref_value = this.attrValueType2;
            } else if(string.Compare(fieldName, "attrName3", true) == 0) {
                __local_ref_value = this.attrName3;
            } else if(string.Compare(fieldName, "attrValue3", true) == 0) {
                __local_ref_value = this.attrValue3;
            } else if(string.Compare(fieldName, "attrValueType3", true) == 0) {
                __local_ref_value = this.attrValueType3;
            } else if(string.Compare(fieldName, "attrName4", true) == 0) {
                __local_ref_value = this.attrName4;
            } else if(string.Compare(fieldName, "attrValue4", true) == 0) {
                __local_ref_value = this.attrValue4;
            } else if(string.Compare(fieldName, "attrValueType4", true) == 0) {
                __local_ref_value = this.attrValueType4;
            } else if(string.Compare(fieldName, "attrName5", true) == 0) {
                __local_ref_value = this.attrName5;
            } else if(string.Compare(fieldName, "attrValue5", true) == 0) {
                __local_ref_value = this.attrValue5;
            } else if(string.Compare(fieldName, "attrValueType5", true) == 0) {
                __local_ref_value = this.attrValueType5;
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

        private static FashionEffectCfg CreateFrom(CsvReader csv)
        {
            return new FashionEffectCfg(csv);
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

        public static Dictionary<string, FashionEffectCfg> Create(TextReader reader)
        {
            var _dict = new Dictionary<string, FashionEffectCfg>(40);
            CustomLoader(reader, (ones, csv, lines) =>
                {
                    string key = csv[0];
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

        private static void CreateOneLine(CsvReader csv, Dictionary<string, FashionEffectCfg> dict
        	, Predicate<string> keyPred, Predicate<FashionEffectCfg> linePred = null)
       	{
       		string key = csv[0];
            if(keyPred != null && !keyPred(key)) {
                return;
            }
            var fromLine = CreateFrom(csv);
            if(linePred != null && !linePred(fromLine)) {
                return;
            }
            dict.Add(key, fromLine);
        }

        private static Dictionary<string, FashionEffectCfg> CreateByFilter(CsvReader csv, Dictionary<string, FashionEffectCfg> dict
        	, Predicate<string> keyPred, Predicate<FashionEffectCfg> linePred = null)
        {
            if(keyPred == null && linePred == null)
            {
                return null;
            }

       		var filterDict = new Dictionary<string, FashionEffectCfg>();

            CreateByMeta((headers, lineCsv, rowCount) => {
                CreateOneLine(lineCsv, filterDict, keyPred, linePred);
            });

            return filterDict;
        }

        /// <summary>
        /// 从meta信息创建字典
		/// </summary>
        /// <returns>字典</returns>
        public static Dictionary<string, FashionEffectCfg> Create()
        {
            var __l_dict_rv = new Dictionary<string, FashionEffectCfg>(40);
            CreateByMeta((headers, csv, rowCount) => {
                string key = csv[0];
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
        public static Dictionary<string, FashionEffectCfg> UnLoad()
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
        /// 通过key获得一行
        /// </summary>
        public static FashionEffectCfg GetByKey (string key)
        {
            Load ();
            try {
                if (key == null)
                    return null;
                return cfgdict.TryGetValue (key, out var value) ? value : null;
            } catch (Exception ex) {
                GameDebug.LogException (ex);
                return null;
            }
        }

        public static IEnumerable<KeyValuePair<string, FashionEffectCfg>> Get (Predicate<KeyValuePair<string, FashionEffectCfg>> match)
        {
            Load ();
            try {
                return cfgdict.Filter (match);
            } catch (Exception ex) {
                GameDebug.LogException (ex);
                return null;
            }
        }

        public static IEnumerable<string> Keys()
        {
            Load();
            try {
                return cfgdict.Keys;
            } catch (Exception ex) {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<FashionEffectCfg> Values()
        {
            Load ();
            try {
                return cfgdict.Values;
            } catch (Exception ex) {
                GameDebug.LogException(ex);
                return null;
            }
        }

        protected override void WhenConstructed()
        {
            attrList = new List<string>();
            if (!String.IsNullOrEmpty(attrDesc))
            {
                string[] tempAttrList = attrDesc.Split(';');
                int tempLenth = tempAttrList.Length;
                for (int i = 0; i < tempLenth; i++)
                {
                    attrList.Add(tempAttrList[i]);
                }
            }
        }

        public IEnumerable<string> GetAttrDataSet(out int length)
        {
            if (attrList != null)
                length = attrList.Count;
            else
                length = 0;
            return attrList;
        }

        public static FashionEffectCfg GetMainRoleEffectByFashionID(int fashionID)
        {
            return GetEffectByFashionIDCareer(fashionID, NSGameData.GameData.MainRole.Career);
        }

        private static FashionEffectCfg GetEffectByFashionIDCareer(int fashionID, eCareerType career)
        {
            return Values().Find(cfg => { return (cfg.id == fashionID && cfg.CareerType == career); });
        }
    }
}
