/*
 * Holds one row of the re-sign table as two integers and keeps a lazily built static dictionary of
 * all rows, keyed by the first CSV column. Reading runs CreateByMeta, then CreateByLine, then a
 * per-row callback, and Create supplies the callback that builds each instance into a fresh
 * dictionary. Load fills the shared cfgdict once, UnLoad detaches it so the next lookup rebuilds
 * it, and LoadAsyn runs Load off the UI thread. GetByKey, Get, Keys and Values each call Load
 * first, so they need no explicit load.
 */
using Common;
using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;

namespace CONFIG_sign
{
	public class reSign : MachineBase
	{
        public const string cfgfilename = "Assets/Config/sign/reSign.csv";

		public readonly int reSignNum;
		public readonly int diamondNum;

        /// <summary>
        /// Shared by every lookup. Null means not loaded yet, and Load builds it on first use.
        /// </summary>
        private static Dictionary<string, reSign> cfgdict;

		private reSign(CsvReader csv) 
		{
			// Column 2 is reSignNum and column 3 is diamondNum, matching Headers. A blank or
			// non-numeric cell leaves the field at 0, because TryParse writes 0 on failure.
			int.TryParse(csv[2], out this.reSignNum);
			int.TryParse(csv[3], out this.diamondNum);

			this.WhenConstructed();
		}


		public static string[] Headers
		{
			get
			{
				return new string[]{ "key","remarks","reSignNum","diamondNum" };
			}
		}

		/// <summary>
		/// 默认值为false时，出错会返回字段类型的默认值
		/// look: http://msdn.microsoft.com/pt-br/library/d9hw22fx.aspx
		/// </summary>
		/// <returns></returns>
		public bool GetByFieldName<T>(string fieldName, out T value)
		{
			object obj;
			bool getOk = true;
			// Names match ignoring case, so "DIAMONDNUM" finds diamondNum. An unknown name gives
			// default(T) and false.
			if(string.Compare(fieldName, "reSignNum", true) == 0) 
			{
				obj = this.reSignNum;
			}
			else if(string.Compare(fieldName, "diamondNum", true) == 0) 
			{
				obj = this.diamondNum;
			}
			else
			{
				obj = default(T);
				getOk = false;
			}

			// Both fields are boxed ints, so only T of int or object unboxes cleanly. Asking for
			// long throws here, is caught, and yields default(T) and false.
			try
            {
                value = (T)obj;
            }
            catch (System.Exception)
            {
                value = default(T);
                getOk = false;
            }
            return getOk;
		}


		private static reSign CreateFrom(CsvReader csv)
		{
			return new reSign(csv);
		}

		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
		{
			int csvRownum = 0;
            // Fields missing from a short row read as null instead of throwing, so the
            // constructor's TryParse leaves 0.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;

			string[] headers = csv.GetFieldHeaders();
			while (csv.ReadNextRecord())
			{
				// Data records are numbered from 1; the header line is not counted.
				csvRownum++;
				try
				{
					oneLine(headers, csv, csvRownum);
				}
				catch(System.Exception ex)
				{
					// A failing row, such as a duplicate key, is logged with its key and row
					// number and skipped, so the rest still load.
					GameDebug.LogException(ex, "key name={1}, line = {0}", csvRownum, csv[0]);
				}
			}
		}

		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			if(oneLine == null)
			{
				return;
			}

			// The reader's first line is taken as headers, and the reader is disposed after the
			// rows are passed on. Open or read errors are logged, not thrown.
			ConfigHelper.AutoConfigMgr.UseResouce(configName, reader =>
            {
				try
                {
					using(var csv = new CsvReader(reader, true)) 
					{
						csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
						CreateByLine(csv, oneLine);
					}
                }
                catch(System.Exception ex)
                {
                    GameDebug.LogException(ex);
                }
            });
		}

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }

        /// <summary>
        /// keyPred can reject a row before the object is built, and linePred can reject it after. A
        /// null predicate accepts everything.
        /// </summary>
        private static void CreateOneLine(CsvReader csv, Dictionary<string, reSign> dict, 
		                                  Predicate<string> keyPred, Predicate<reSign> linePred = null)
        {
			var key = csv[0];
            if (keyPred != null && !keyPred(key))
                return;

            var val = reSign.CreateFrom(csv);
            if (linePred != null && !linePred(val))
                return;

            dict.Add(key, val);
        }

        /// <summary>
        /// 通过key和reSign的指定参数进行行筛选
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="dict"></param>
        /// <param name="keyPred">对key的判断方式; when return true, 创建reSign</param>
        /// <param name="linePred">对reSign的判断方式; when return true, 创建reSign</param>
        private static Dictionary<string, reSign> CreateByFilter(CsvReader csv, Dictionary<string, reSign> dict,
		                                  Predicate<string> keyPred, Predicate<reSign> linePred = null)
        {
            // With neither predicate there is nothing to filter on, so null is returned rather
            // than an empty dictionary.
            if (keyPred == null && linePred == null)
                return null;

            var filterDict = new Dictionary<string, reSign>();
            reSign.CreateByMeta((headers, lineCsv, rowCount) =>
            {
                CreateOneLine(lineCsv, filterDict, keyPred, linePred);
            });
            return filterDict;
        }

        public static Dictionary<string, reSign> Create()
        {
            var result = new Dictionary<string, reSign>(35);
            reSign.CreateByMeta((headers, csv, rowCount) =>
            {
            	var key = csv[0];
                // A duplicate key throws here. CreateByLine logs it, and the first row with that
                // key stays.
                result.Add(key, CreateFrom(csv));
            });
            return result;   
        }

        public static void Load()
        {
            if (cfgdict == null)
                cfgdict = Create();
        }

        /// <summary>
        /// Hands back the detached dictionary so the caller can still use it; the next lookup
        /// reloads from the file.
        /// </summary>
        public static Dictionary<string, reSign> UnLoad()
        {
            var	olddict = cfgdict;
            cfgdict = null;
            return olddict;
        }

        private static Action loadAction;
		public static void LoadAsyn(Action act)
		{
            if (loadAction == null)
            {
                loadAction = new Action(() =>
                                 {
                                     reSign.Load();
                                 });
            }

		    MultiTasks.UIThreadEventMgr.RunNonUITask(
                loadAction,
                result =>
                {
                    // Any load error is logged, and act still runs afterwards whether or not
                    // loading succeeded.
                    result.doIfSomething(
                        arg =>
                        {
                            GameDebug.LogException(arg);
                        });
                    if (act != null)
                    {
                        act();
                    }
                });
		}

		public static reSign GetByKey(string key)
		{
            Load();
            try
            {
                // A null key returns null before TryGetValue, which throws on null. A missing key
                // also yields null.
                if (key == null)
                    return null;

                reSign val;
                cfgdict.TryGetValue(key, out val);
                return val;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
		}

        public static IEnumerable<KeyValuePair<string, reSign>> Get(Predicate<KeyValuePair<string, reSign>> match)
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

        public static IEnumerable<string> Keys()
        {
            Load();
            try
            {
                // Returns the live view of cfgdict; after UnLoad it still shows the detached
                // dictionary.
                return cfgdict.Keys;
            }
            catch (System.Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        public static IEnumerable<reSign> Values()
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
	}
}
