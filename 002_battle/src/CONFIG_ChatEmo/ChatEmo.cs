// 本文件是配置使用的外部接口。该文件必须具备：
// 1) 数据加载接口
//    Load()
//    Load(TextReader reader)
//    Load(IEnumerable<Adapter> sources)




namespace CONFIG_ChatEmo
{
    using Common;
    using System;
    using System.Collections.Generic;
    using LumenWorks.Framework.IO.Csv;
    using System.IO;
    using MultiTasks;
    using FP;
    using ConfigHelper;

    /// <summary>
    /// Each instance holds one row of the chat-emoji table, keeping two text columns. The static
    /// members load all rows once into a shared dictionary keyed by the first column and answer
    /// lookups from it.
    /// </summary>
    public class ChatEmo : MachineBase
    {
        /// <summary>
        /// Resource path used by the parameterless Create, Load and CreateByMeta overloads, and
        /// reported as the name by ChatEmoChatEmoController.
        /// </summary>
        public const string cfgfilename = "Assets/Config/ChatEmo/ChatEmo.csv";

        /// <summary>
        /// Column names in file order, built as a new array on every call. The adapter constructor
        /// reads only indexes 2 and 3, and Create(IEnumerable) reads "key".
        /// </summary>
        public static string[] Headers { get { return new string[] {  

			"key",
     

			"Remarks",
     

			"emoPath",
     

			"emoShowText"
                                        }; 
            } 
        } 

		public readonly string emoPath; 
		public readonly string emoShowText; 

		/// <summary>
		/// Reads by position: column 2 goes to emoPath and column 3 to emoShowText. Column 0 (key)
		/// and column 1 (Remarks) are not stored. With MissingFieldAction.ReplaceByEmpty, a short
		/// row gives empty strings instead of throwing.
		/// </summary>
		private ChatEmo(CsvReader csv):
            this(
 csv[2],
 csv[3])
        {
        }

        /// <summary>
        /// Reads by header name rather than by position, so the column order of the adapter's
        /// source does not matter.
        /// </summary>
        public ChatEmo(ConfigHelper.Adapter adapter):
            this(
adapter.getFieldValue(Headers[2]),   
adapter.getFieldValue(Headers[3])
            )
        {
        }

		/// <summary>
		/// Both other constructors end here, so WhenConstructed runs once per row, after both
		/// readonly fields are set.
		/// </summary>
		private ChatEmo(  
 string _emoPath, 
 string _emoShowText			)
        {
//set property... begin
			emoPath = _emoPath;
			emoShowText = _emoShowText;
//set property... end
            WhenConstructed();
        }

        /// <summary>
        /// Cache shared by every Load overload and every accessor. Null means not loaded: whichever
        /// Load runs first fills it, and later Load calls do nothing until UnLoad resets it to
        /// null.
        /// </summary>
        static Dictionary<string, ChatEmo> cfgdict = null;
        public static void Load(IEnumerable<Adapter> sources)
        {
            if(cfgdict == null)
            {
                cfgdict = Create(sources);
                // Reached only when the cache is actually built, not on repeated Load calls.
                MachineBase.OnDictionaryCreated.DoOnceNull();
            }
        }
        public static Dictionary<string, ChatEmo> Create(IEnumerable<Adapter> sources)
        {
            var dict = new Dictionary<string, ChatEmo>();
            foreach(var adapter in sources)
            {
                string key = adapter.getFieldValue("key");
                // A duplicate key makes Add throw. Nothing here catches it, so Load(IEnumerable)
                // leaves cfgdict null and passes the exception to the caller.
                dict.Add(key, new ChatEmo(adapter) );
            }
            return dict;
        }


        /// <summary>
        /// Matches the field name without regard to case. (T)objValue is a reference or unboxing
        /// cast, not a conversion. GetByFieldName&lt;string&gt;("EMOPATH", out v) returns true with
        /// emoPath. GetByFieldName&lt;float&gt;("emoPath", out f) hits InvalidCastException and
        /// returns false with f = 0. An unknown name returns false with default(T).
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value) 
        {
            // To use T by this line, T is assume may be float, or string. 
            // If T is a special type, constructor or implicit conversion is the only choice.

            object objValue;
            bool ret = true;
            if (string.Compare(fieldName, "emoPath", true) == 0)
            {
                objValue = emoPath;
            }
            else if (string.Compare(fieldName, "emoShowText", true) == 0)
            {
                objValue = emoShowText;
            }else{
                objValue = default(T);
                ret = false;
            }
            try {
                value = (T)objValue;
            }catch (System.Exception) {
                value = default(T);
                ret = false;
            }
            return ret;
        }

        private static ChatEmo CreateFrom(CsvReader csv)
        {
            return new ChatEmo (csv);
        }

        /// <summary>
        /// line counts data records from 1, with the header already taken by GetFieldHeaders. An
        /// exception in one row is logged with its line and its column-0 key, and reading goes on
        /// with the next record.
        /// </summary>
        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int line = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
            string[] FieldNameArray = csv.GetFieldHeaders();

            while (csv.ReadNextRecord())
            {
                ++line;
                try
                {
                    oneLine(FieldNameArray, csv, line);
                }
                catch (System.Exception e)
                {
                    GameDebug.LogException(e, "key name={1}, line = {0}", line, csv[0]);
                }
            }
        }

        /// <summary>
        /// A null callback returns before AutoConfigMgr opens anything. Otherwise the reader that
        /// UseResouce hands over is parsed row by row through CustomLoader.
        /// </summary>
        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if(oneLine == null)
                return;

            AutoConfigMgr.UseResouce(configName, (reader) => 
            {
                CustomLoader(reader, (headers, csvLine, rowCounts) => 
                {
                    oneLine(headers, csvLine, rowCounts);
                });
            });
        }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// The CsvReader is created with headers on, so the first record becomes the field names.
        /// Per-row errors are caught in CreateByLine. Errors in opening or reading are logged and
        /// swallowed here, so callers keep whatever rows were handled before the failure.
        /// </summary>
        public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try
            {
                using (var csv = new CsvReader(reader, true))
                {
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                    CreateByLine(csv, oneLine);
                }
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
            }
        }


        /// <summary>
        /// When two rows share a key, Add throws inside the row callback and CreateByLine logs it.
        /// The first row with that key is kept. The capacity of 4 is only a starting size.
        /// </summary>
        public static Dictionary<string, ChatEmo> Create(TextReader reader)
        {
            var result = new Dictionary<string, ChatEmo>(4);

            CustomLoader(reader, (headers, csv, rowCount) => 
            {
                string keyValue = csv[0];
                result.Add(keyValue, CreateFrom(csv));
            });

            return result;
        }

        public static void Load(TextReader reader)
        {
            if(cfgdict == null)
            {
                cfgdict = Create(reader);
                MachineBase.OnDictionaryCreated.DoOnceNull();
            }
        }


        /// <summary>
        /// keyPred rejects a row before its object is built, and linePred sees the built object.
        /// Leaving either one null skips that check.
        /// </summary>
        static void CreateOneLine(CsvReader csv, Dictionary<string, ChatEmo> dict, Predicate<string> keyPred, Predicate<ChatEmo> linePred = null)
        {
            string keyValue = csv[0];

            if (keyPred != null && !keyPred(keyValue))
                return;

            var cfgItem = CreateFrom(csv);

            if (linePred != null && !linePred(cfgItem))
                return;

            dict.Add(keyValue, cfgItem);
        }


        /// <summary>
        /// Returns null when both predicates are null. Otherwise it builds a new dictionary from
        /// cfgfilename through CreateByMeta, keeping only rows that pass both filters.
        /// </summary>
        static Dictionary<string, ChatEmo> CreateByFilter(CsvReader csv, Dictionary<string, ChatEmo> dict, Predicate<string> keyPred, Predicate<ChatEmo> linePred = null)
        {
            if (keyPred == null // filter  keyValue, if it is true, then the value will be created.
                && linePred == null) // filter  the value, if it is true, the value will be added to the dictionary.
                return null;

            var result = new Dictionary<string, ChatEmo>();

            CreateByMeta((headers, lineCsv, rowCount) => 
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });
            return result;
        }


        
        public static Dictionary<string, ChatEmo> Create()
        {
            var result = new Dictionary<string, ChatEmo>(4);

            CreateByMeta((headers, csv, rowCount) => 
            {
                string keyValue = csv[0];
                result.Add(keyValue, CreateFrom(csv));
            });

            return result;
        }


        public static void Load()
        {
            if(cfgdict == null)
            {
                cfgdict = Create();
                MachineBase.OnDictionaryCreated.DoOnceNull();
            }
        }
        /// <summary>
        /// Hands back the previous cache, which may be null, and clears it, so the next Load or
        /// accessor call reads the file again.
        /// </summary>
        public static Dictionary<string, ChatEmo> UnLoad()
        {
            var dict = cfgdict;
            cfgdict = null;
            return dict;
        }

        /// <summary>
        /// Built once and reused, so repeated LoadAsyn calls pass the same delegate.
        /// </summary>
        static Action _asynAct_CONFIG_ChatEmo_ChatEmo = null;
        public static void LoadAsyn(Action act)
        {
            if (_asynAct_CONFIG_ChatEmo_ChatEmo == null)
            {
                _asynAct_CONFIG_ChatEmo_ChatEmo = () =>
                {
                    Load();
                };
            }
            // Load runs as a non-UI task. The completion delegate logs any exception and then
            // calls act whether loading succeeded or not.
            UIThreadEventMgr.RunNonUITask(_asynAct_CONFIG_ChatEmo_ChatEmo, delegate(Maybe<Exception> result)
            {
                result.doIfSomething(arg =>
                {
                    GameDebug.LogException(arg);
                });
                if (act != null)
                    act();
            });
        }



        /// <summary>
        /// Each accessor calls Load first, so the first lookup triggers a synchronous read of
        /// cfgfilename. A null key returns null, and a missing key returns null through
        /// TryGetValue.
        /// </summary>
        public static ChatEmo GetByKey(string key)
        {
            Load();
            try{
			
                if (key == null)
                    return null;
                ChatEmo tmp_;cfgdict.TryGetValue(key,out tmp_ );return tmp_;
            }catch(Exception ex)   {
                    GameDebug.LogException(ex);
                    return null;
            }
        
        }
        public static IEnumerable<KeyValuePair<string, ChatEmo>> Get(Predicate<KeyValuePair<string, ChatEmo>> match)
        {
            Load();
            // Exceptions are logged and null is returned instead of throwing, so callers of Get,
            // Keys and Values must handle null.
            try{return cfgdict.Filter(match);}catch(Exception ex)   {
                    GameDebug.LogException(ex);
                    return null;
            }
        }

        public static IEnumerable<string> Keys()
        {
            Load();
            // The view belongs to the dictionary current at this call. After UnLoad and a reload,
            // it still shows the old dictionary.
            try{return cfgdict.Keys;}catch(Exception ex)   {
                    GameDebug.LogException(ex);
                    return null;
            }
        }
        
        public static IEnumerable<ChatEmo> Values()
        {
            Load();
            try{return cfgdict.Values;}catch(Exception ex)   {
                    GameDebug.LogException(ex);
                    return null;
            }
        }


    }
}
