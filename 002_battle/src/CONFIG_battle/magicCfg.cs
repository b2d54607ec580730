// !!! do not edit the file

using System;
using System.Collections.Generic;
using System.IO;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_battle //做成这种结构 可以转到值的定义 CONFIG_base.encounterEventCfg.
{
	public class magicCfg : Common.MachineBase
	{
		//====only for construct
		public const string cfgfilename = "Assets/Config/battle/magicCfg.csv";         // original file

		// read result
		// key = (readonly)
		public readonly int id;
		public readonly int magicType;
		public readonly string relatedEffectId;
		public readonly string summonId;
		public readonly string effectName;
		public readonly float duration;

		//the cached manager
		static private Dictionary<string, magicCfg> cfgdict = null;


        // static ctor
        static magicCfg()
		{
		}

		private magicCfg(CsvReader csv)
		{
		    int.TryParse(csv[2], out id);
		    int.TryParse(csv[3], out magicType);
		    relatedEffectId = csv[4];
		    summonId = csv[5];
		    effectName = csv[6];
		    float.TryParse(csv[7], out duration);

		    this.WhenConstructed();
		}


		public static String[] Headers
		{
		    get
		    {
		        return new string[] { "key", "Remarks", "id", "magicType", "relatedEffectId", "summonId", "effectName", "duration"};
		    }
		}

        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object obj;
            bool ret = true;
            if (string.Compare(fieldName, "id", true) == 0)
                obj = this.id;
            else if (string.Compare(fieldName, "magicType", true) == 0)
                obj = this.magicType;
            else if (string.Compare(fieldName, "relatedEffectId", true) == 0)
                obj = this.relatedEffectId;
            else if (string.Compare(fieldName, "summonId", true) == 0)
                obj = this.summonId;
            else if (string.Compare(fieldName, "effectName", true) == 0)
                obj = this.effectName;
            else if (string.Compare(fieldName, "duration", true) == 0)
                obj = this.duration;
            else
            {
                obj = default (T);
                ret = false;
            }
            
            try
            {
                value = (T)obj;
            }
            catch (Exception )
            {
                value = default (T);
                ret = false;
            }
            return ret;
        }
		// return by value
		private static magicCfg CreateFrom(CsvReader csv)
        {
			return new magicCfg(csv);
		}


        private static void CreateByLine(CsvReader csv,Action<string[],CsvReader,int> oneLine)
        {
            int count = 0; // row count
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            string[] headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                count++;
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

	 public static void CreateByMeta(string configName,Action<string[],CsvReader,int> oneLine)// string[] headers, CsvReader csv, int rowCount
            {
                if (oneLine == null)
                {
                    return;
                }

                ConfigHelper.AutoConfigMgr.UseResouce(configName,
                            (TextReader reader)=>{
                                try
                                {
                                    using (CsvReader csv = new CsvReader(reader,true))
                                    {
                                        csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                                        CreateByLine(csv,oneLine);
                                    }
                                      
                                }
                                catch (Exception ex)
                                {
                                    GameDebug.LogException(ex);
                                    
                                }
                            });
            }
        
          // 用默认的 filename
            public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
            {
                CreateByMeta(cfgfilename, oneLine);
            }

            private static void CreateOneLine(CsvReader csv, Dictionary<string, magicCfg> dict,
                Predicate<String> keyPred, Predicate<magicCfg> linePred = null)
            {
                string key = csv[0];

                if (keyPred != null && !keyPred(key))
                    return;

                magicCfg instance = CreateFrom(csv);

                if (linePred != null && !linePred(instance))
                    return;

                dict.Add(key, instance);
            }

            private static Dictionary<string, magicCfg> CreateByFilter(CsvReader csv, Dictionary<string, magicCfg> dict,
                Predicate<String> keyPred, Predicate<magicCfg> linePred = null)
            {
                if (keyPred == null && linePred == null)
                {
                    return null;
                }

                Dictionary<string, magicCfg> dictResult = new Dictionary<string, magicCfg>();

                CreateByMeta((headers, lineCsv, rowCount) =>
                {
                    CreateOneLine(lineCsv, dictResult, keyPred, linePred);
                });

                return dictResult;
            }
		
            public static Dictionary<string, magicCfg> Create()
            {
                Dictionary<string, magicCfg> dictResult = new Dictionary<string, magicCfg>(38);

                CreateByMeta((headers, csv, rowCount) =>
                {
                    string key = csv[0];
                    dictResult.Add(key, CreateFrom(csv));
                });

                return dictResult;
            }

		public static void Load()
		{
			if (cfgdict == null)
			{
				cfgdict = Create();
			}
		}

		public static Dictionary<string,magicCfg> UnLoad()
		{
		    var retdict =  cfgdict;
			cfgdict = null;
			return retdict;
		}
		
		static private Action loadAction;
		public static void LoadAsyn( Action act)
        {
            if (loadAction == null)
            {
                loadAction = () => { Load(); };
            }
            MultiTasks.UIThreadEventMgr.RunNonUITask(
                loadAction,
                result =>
                {
                    result.doIfSomething(arg => GameDebug.LogException(arg));
                    if (act != null)
                    {
                        act();
                    }
                }
                );
        }


	public static magicCfg GetByKey(string key)
		{
			Load();

			try
			{
				if (key == null)
					return null;
                magicCfg instance;
                cfgdict.TryGetValue(key, out instance);
                return instance;
            }
			catch (Exception ex )
			{
			    GameDebug.LogException(ex);
				return null;
			}
		}

		// filter some line by match
		public static IEnumerable<KeyValuePair<string, magicCfg>> Get(Predicate<KeyValuePair<string, magicCfg>> match)
		{
			Load();

			try
			{
			    return cfgdict.Filter(match);
			}
			catch (Exception ex)
			{
			    GameDebug.LogException(ex);
				return null;
			}
		}

		// select
		public static IEnumerable<string> Keys()
			{
			    Load();

			    try
			    {
			        return cfgdict.Keys;
			    }
			    catch (Exception ex)
			    {
			        GameDebug.LogException(ex);
			        return null;
			    }
			}
		

		public static IEnumerable<magicCfg> Values()
			{
				Load();

				try
				{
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
