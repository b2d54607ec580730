/*
 * Loads rows of a CSV config into Assistant objects keyed by EventID and serves lookups from a
 * lazily built static dictionary. Reading goes CreateByMeta, then CreateByLine, then a per-row
 * callback, with ConfigHelper supplying the text reader. Create builds the full table, and Load
 * caches it in cfgdict the first time any query method runs. A row that throws while being parsed
 * or added is logged with its row number and key and then skipped, so the table may lack rows but
 * loading continues. UnLoad hands back the cached table and clears it, so the next query rereads
 * the file.
 */
using System;
using System.Collections.Generic;
using FP;
using LumenWorks.Framework.IO.Csv;
using UnityEngine;
using UIEventSystem;
using FRP;
namespace CONFIG_Assistant
{
    /// <summary>
    /// 配置实体类（单行）
    /// </summary>
    public class Assistant
    {

        #region Field
        public const string cfgfilename = "Assets/Config/Assistant/Assistant.csv";

        /// <summary>
        /// 事件ID类型  
        /// </summary> 
        public enum EventID
        {
            Invaild = 0,
            Sign = 1,
            GetItem = 2,
            HeroAdvance = 3,
            TakeUpEquip = 4,
            DailyQuest = 5,
            UpdateSkill = 6,
            HeroLevelUp = 7,
            GotoCopy = 8,
            FixEquipUp = 9,             //  神兵升阶
            FixEquipAdvance = 10,   // 神兵升星
            GotoTaoist = 11,    // 问道
        }

        /// <summary>
        /// 事件ID类型  
        /// </summary> 
        public readonly EventID EventIDField;
        /// <summary>
        /// 优先级  大的优先
        /// </summary> 
        public readonly int priority;
        /// <summary>
        /// 按钮图片名  
        /// </summary> 
        public readonly string BtnIconName;
        /// <summary>
        /// 标题  
        /// </summary> 
        public readonly string Title;
        /// <summary>
        /// 内容 提示  
        /// </summary> 
        public readonly string Content;

        #endregion

        private Assistant(CsvReader csv)
        {
            // Enum.Parse accepts either a member name or its number in column 0; text matching
            // neither throws, which drops the whole row. Column 1 (Remarks) and columns 6 and 7
            // are not read.
            EventIDField = (EventID)(int)Enum.Parse(typeof(EventID), csv[0]);
            // A blank or non-numeric priority leaves it 0, because TryParse writes 0 on failure;
            // larger values rank higher, per the field's comment.
            int.TryParse(csv[2], out priority);
            BtnIconName = csv[3];
            Title = csv[4];
            Content = csv[5];
        }

        #region HotFix

        #endregion

        /// <summary>
        /// 用所有key，获得构造类个数
        /// </summary>
        /// <returns></returns>
        public static string[] Headers
        {
            get
            {
                // Column names in file order; the constructor reads by index, and each field's
                // index matches its position here. A new array is built on every call.
                string[] headers = new string[] { "EventIDField",
                "Remarks",
                "priority",
                "BtnIconName",
                "Title",
                "Content",
                "OpenCondition",
                "CloseCondition"};
                return headers;
            }
        }

        /// <summary>
        /// Name matching ignores case, so "title" finds Title. An unknown name, or a cast the
        /// stored value can't satisfy, yields default(T) and false.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object link = null;
            bool ret = true;

            if (string.Compare(fieldName, "EventIDField", true) == 0) link = EventIDField;
            else if (string.Compare(fieldName, "priority", true) == 0) link = priority;
            else if (string.Compare(fieldName, "BtnIconName", true) == 0) link = BtnIconName;
            else if (string.Compare(fieldName, "Title", true) == 0) link = Title;
            else if (string.Compare(fieldName, "Content", true) == 0) link = Content;
            else { link = default(T); ret = false; }

            // Casting object to T unboxes value types, so asking for long on priority throws
            // InvalidCastException and lands in the catch.
            try
            {
                value = (T)link;
            }
            catch (Exception)
            {
                value = default(T);
                ret = false;
            }

            return ret;
        }


        #region CreateInstance
        /// <summary>
        /// 获得一行里的类
        /// </summary>
        /// <param name="csv"></param>
        /// <returns></returns>
        private static Assistant CreateFrom(CsvReader csv)
        {
            Assistant model = new Assistant(csv);
            #region HotFix

            #endregion
            return model;
        }

        /// <summary>
        /// 流式读字典里的每一行，去生成类
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="oneLine"></param>
        private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            // Short rows then read missing columns as empty strings instead of throwing, and
            // TryParse turns an empty priority into 0.
            csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;       //替换缺失字段为空
            string[] headers = csv.GetFieldHeaders();
            while (csv.ReadNextRecord())
            {
                // Counted before the callback, so the logged line number is 1 for the first data
                // row after the header.
                rowCount++;
                try
                {
                    oneLine(headers, csv, rowCount);
                }
                catch (Exception ex)
                {
                    // The exception stops only this row; the loop continues with the next record.
                    GameDebug.LogException(ex, "key name={1}, line = {0}", rowCount, csv[0]);
                }
            }
        }

        /// <summary>
        /// 流式处理  按行加载进去
        /// </summary>
        /// <param name="configName"></param>
        /// <param name="oneLine"></param>
        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if (oneLine == null) return;
            // Parsing runs inside the reader callback. A failure opening the CSV or reading its
            // headers is logged by the catch below, while row-level failures are handled in
            // CreateByLine.
            ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) =>
            {
                try
                {
                    // The true argument tells CsvReader that the first line holds headers, so
                    // GetFieldHeaders returns them and data rows start after it.
                    using (CsvReader csv = new CsvReader(reader, true))
                    {
                        csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;       //替换缺失字段为空

                        //按行加载进去：比如这个函数会调用CreateOneLine函数来生成类,生成一行就加一行到字典里                     //比较耗费设备的内存
                        CreateByLine(csv, oneLine);
                    }
                }
                catch (Exception ex)
                {
                    GameDebug.LogException(ex);
                }
            });
        }

        /// <summary>
        /// 调用下面的读字典构造类方法
        /// </summary>
        /// <param name="oneLine"></param>
        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }


        /// <summary>
        /// The key filter runs before the row object is built, so rejected keys cost no
        /// construction; the row filter sees the finished object. A null filter lets every row
        /// through. A key already in the dictionary makes Add throw, which CreateByLine logs.
        /// </summary>
        private static void CreateOneLine(CsvReader csv, Dictionary<EventID, Assistant> dict, Predicate<EventID> keyPred, Predicate<Assistant> linePred = null)
        {
            EventID key = (EventID)(int)Enum.Parse(typeof(EventID), csv[0]);

            if (keyPred != null && !keyPred(key))
            {
                return;
            }


            Assistant model = CreateFrom(csv);

            if (linePred != null && !linePred(model))
            {
                return;
            }

            dict.Add(key, model);
        }

        /// <summary>
        /// 通过键值对  预测选出  满足条件的被加载进去
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="keyPred"></param>
        /// <param name="linePred"></param>
        /// <returns></returns>
        private static Dictionary<EventID, Assistant> CreateByFilter(CsvReader csv, Dictionary<EventID, Assistant> dict, Predicate<EventID> keyPred, Predicate<Assistant> linePred = null)
        {
            // With no filters at all it returns null rather than a full table; callers wanting
            // every row use Create.
            if (keyPred == null && linePred == null)
            {
                return null;
            }

            Dictionary<EventID, Assistant> result = new Dictionary<EventID, Assistant>();

            // Rows come from cfgfilename through CreateByMeta and go into the fresh result
            // dictionary.
            CreateByMeta((headers, lineCsv, rowCount) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });


            return result;
        }

        /// <summary>
        /// 生成完整的读字典
        /// </summary>
        /// <returns></returns>
        public static Dictionary<EventID, Assistant> Create()
        {
            Dictionary<EventID, Assistant> result = new Dictionary<EventID, Assistant>(13);

            CreateByMeta((headers, csv, rowCount) =>
            {
                EventID key = (EventID)(int)Enum.Parse(typeof(EventID), csv[0]);
                // If two rows share a key, for example both "Sign", the second Add throws and is
                // logged, and the first row stays in the table.
                result.Add(key, Assistant.CreateFrom(csv));
            });
            return result;
        }

        #endregion

        #region Query

        /// <summary>
        /// Null means not loaded; Load fills it once and UnLoad clears it.
        /// </summary>
        private static Dictionary<EventID, Assistant> cfgdict = null;
        public static void Load()
        {
            if (cfgdict == null) cfgdict = Create();
        }
        /// <summary>
        /// Returns the dictionary that was cached, or null if none, so the caller can keep using it
        /// after the cache is dropped.
        /// </summary>
        public static Dictionary<EventID, Assistant> UnLoad()
        {
            Dictionary<EventID, Assistant> ret = cfgdict;
            cfgdict = null;
            return ret;
        }

        /// <summary>
        /// Load runs on a non-UI task. The completion callback logs any exception from it and then
        /// calls act regardless, so act cannot assume the table loaded.
        /// </summary>
        public static void LoadAsyn(System.Action act)
        {
            MultiTasks.UIThreadEventMgr.RunNonUITask(() => { Load(); },
                result =>
                {
                    result.doIfSomething(arg => { GameDebug.LogException(arg); });
                    if (act != null) act();
                });
        }

        /// <summary>
        /// Each query calls Load first, so the first query reads the whole file. A key with no row,
        /// including Invaild unless the file defines it, returns null.
        /// </summary>
        public static Assistant GetByKey(EventID key)
        {
            Load();

            try
            {
                Assistant value;
                cfgdict.TryGetValue(key, out value);
                return value;

            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                return null;
            }
        }

        /// <summary>
        /// Filter is applied to the cached dictionary; a caught exception is logged and gives null
        /// rather than an empty sequence.
        /// </summary>
        public static IEnumerable<KeyValuePair<EventID, Assistant>> Get(Predicate<KeyValuePair<EventID, Assistant>> match)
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

        /// <summary>
        /// Keys and Values return the dictionary's live collections, which still refer to the old
        /// table after UnLoad.
        /// </summary>
        public static IEnumerable<EventID> Keys()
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

        public static IEnumerable<Assistant> Values()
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

        #endregion


    }
}
