/*
 * Loads plot bust rows, keyed by the string in the first column, into a static dictionary and
 * serves lookups from it. Each row holds a model id, an atlas, an image id, and position,
 * rotation, scale-or-mirror and off-screen strings for left and right placement, plus bs and
 * bsBoss variants. Every static accessor calls Load, so the table is filled on first use and
 * filled again after UnLoad. CSV rows flow CreateByMeta → AutoConfigMgr.UseResouce → CustomLoader
 * → CreateByLine, which passes each record to a callback that reads the key and builds an
 * instance; adapter sources build the same table by header name.
 */
using System ;
using System.Collections.Generic;
using System.IO;
using LumenWorks.Framework.IO.Csv;
using Object = UnityEngine.Object;
using UObject = UnityEngine.Object;

using CONFIG_plot;
using ConfigHelper;
using MultiTasks;
using Common;

namespace CONFIG_plot {
    public class PlotBust : MachineBase
    {
        public const string cfgfilename = "Assets/Config/plot/PlotBust.csv";
        /// <summary>
        /// Null before the first Load and after UnLoad; each Load builds the table only while this
        /// is null.
        /// </summary>
        static Dictionary<string, PlotBust> cfgdict;
        /// <summary>
        /// The only field converted from text, parsed from column 2; every other stored field keeps
        /// the raw cell text.
        /// </summary>
        public readonly int modelId;
        public readonly string atlas;
        public readonly string imageId;
        public readonly string leftPos;
        public readonly string leftRotation;
        public readonly string leftScaleOrMirror;
        public readonly string leftOutScreenPos;
        public readonly string rightPos;
        public readonly string rightRotation;
        public readonly string rightScaleOrMirror;
        public readonly string rightOutScreenPos;
        public readonly string bsLeftPos;
        public readonly string bsLeftRotation;
        public readonly string bsLeftScaleOrMirror;
        public readonly string bsLeftOutScreenPos;
        public readonly string bsRightPos;
        public readonly string bsRightRotation;
        public readonly string bsRightScaleOrMirror;
        public readonly string bsRightOutScreenPos;
        public readonly string bsBossLeftPos;
        public readonly string bsBossLeftRotation;
        public readonly string bsBossLeftScaleOrMirror;
        public readonly string bsBossLeftOutScreenPos;
        public readonly string bsBossRightPos;
        public readonly string bsBossRightRotation;
        public readonly string bsBossRightScaleOrMirror;
        public readonly string bsBossRightOutScreenPos;
        
        /// <summary>
        /// Reads columns by position in Headers order: 0 (the key) and 1 (Remarks) are not stored
        /// here, and 2 to 28 fill the fields. int.TryParse sets modelId to 0 when the cell is
        /// blank, null from a short row, or not an integer, so "15" gives 15 while "abc" gives 0
        /// and the row still loads. Under ReplaceByNull, short rows give null strings.
        /// </summary>
        PlotBust(CsvReader csv)
        {
            int.TryParse(csv[2], out modelId);
            atlas = csv[3];
            imageId = csv[4];
            leftPos = csv[5];
            leftRotation = csv[6];
            leftScaleOrMirror = csv[7];
            leftOutScreenPos = csv[8];
            rightPos = csv[9];
            rightRotation = csv[10];
            rightScaleOrMirror = csv[11];
            rightOutScreenPos = csv[12];
            bsLeftPos = csv[13];
            bsLeftRotation = csv[14];
            bsLeftScaleOrMirror = csv[15];
            bsLeftOutScreenPos = csv[16];
            bsRightPos = csv[17];
            bsRightRotation = csv[18];
            bsRightScaleOrMirror = csv[19];
            bsRightOutScreenPos = csv[20];
            bsBossLeftPos = csv[21];
            bsBossLeftRotation = csv[22];
            bsBossLeftScaleOrMirror = csv[23];
            bsBossLeftOutScreenPos = csv[24];
            bsBossRightPos = csv[25];
            bsBossRightRotation = csv[26];
            bsBossRightScaleOrMirror = csv[27];
            bsBossRightOutScreenPos = csv[28];
            WhenConstructed();
        }

        /// <summary>
        /// Mirrors the CSV constructor but fetches each field by header name through the adapter;
        /// modelId gets whatever tryGetFieldValue assigns to its out parameter.
        /// </summary>
        public PlotBust(ConfigHelper.Adapter adapter) {
            var headers = Headers;
            adapter.tryGetFieldValue<int>(headers[2], out modelId);
            atlas = adapter.getFieldValue(headers[3]);
            imageId = adapter.getFieldValue(headers[4]);
            leftPos = adapter.getFieldValue(headers[5]);
            leftRotation = adapter.getFieldValue(headers[6]);
            leftScaleOrMirror = adapter.getFieldValue(headers[7]);
            leftOutScreenPos = adapter.getFieldValue(headers[8]);
            rightPos = adapter.getFieldValue(headers[9]);
            rightRotation = adapter.getFieldValue(headers[10]);
            rightScaleOrMirror = adapter.getFieldValue(headers[11]);
            rightOutScreenPos = adapter.getFieldValue(headers[12]);
            bsLeftPos = adapter.getFieldValue(headers[13]);
            bsLeftRotation = adapter.getFieldValue(headers[14]);
            bsLeftScaleOrMirror = adapter.getFieldValue(headers[15]);
            bsLeftOutScreenPos = adapter.getFieldValue(headers[16]);
            bsRightPos = adapter.getFieldValue(headers[17]);
            bsRightRotation = adapter.getFieldValue(headers[18]);
            bsRightScaleOrMirror = adapter.getFieldValue(headers[19]);
            bsRightOutScreenPos = adapter.getFieldValue(headers[20]);
            bsBossLeftPos = adapter.getFieldValue(headers[21]);
            bsBossLeftRotation = adapter.getFieldValue(headers[22]);
            bsBossLeftScaleOrMirror = adapter.getFieldValue(headers[23]);
            bsBossLeftOutScreenPos = adapter.getFieldValue(headers[24]);
            bsBossRightPos = adapter.getFieldValue(headers[25]);
            bsBossRightRotation = adapter.getFieldValue(headers[26]);
            bsBossRightScaleOrMirror = adapter.getFieldValue(headers[27]);
            bsBossRightOutScreenPos = adapter.getFieldValue(headers[28]);
            WhenConstructed();
        }
        /// <summary>
        /// Indexes here line up with the csv[] positions in the CSV constructor and with headers[i]
        /// in the adapter constructor; inserting a column shifts both.
        /// </summary>
        public static string[] Headers
        {
            get
            {
                return new string[]{"key","Remarks","modelId","atlas","imageId","leftPos","leftRotation","leftScaleOrMirror","leftOutScreenPos","rightPos","rightRotation","rightScaleOrMirror","rightOutScreenPos","bsLeftPos","bsLeftRotation","bsLeftScaleOrMirror","bsLeftOutScreenPos","bsRightPos","bsRightRotation","bsRightScaleOrMirror","bsRightOutScreenPos","bsBossLeftPos","bsBossLeftRotation","bsBossLeftScaleOrMirror","bsBossLeftOutScreenPos","bsBossRightPos","bsBossRightRotation","bsBossRightScaleOrMirror","bsBossRightOutScreenPos",};
            }
        }

        /// <summary>
        /// cfgdict is assigned only after Create returns, so if Create throws, cfgdict stays null
        /// and a later Load tries again.
        /// </summary>
        public static void Load(IEnumerable<ConfigHelper.Adapter> sources)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(sources);
                OnDictionaryCreated.DoOnceNull();
            }
        }

        /// <summary>
        /// The literal "key" is the same name as Headers[0]. A repeated key makes Add throw, and
        /// this path has no per-row catch, so the whole call fails instead of skipping the row.
        /// </summary>
        public static Dictionary<string, PlotBust> Create(IEnumerable<ConfigHelper.Adapter> sources)
        {
            var dict = new Dictionary<string, PlotBust>();

            foreach (var source in sources)
            {
                var key= source.getFieldValue("key");
                dict.Add(key,new PlotBust(source));
            }

            return dict;
        }
        /// <summary>
        /// Lookup ignores case, so "LEFTPOS" matches leftPos; key and Remarks cannot be reached.
        /// modelId is boxed as int, so T of int or object succeeds, while long or string fails the
        /// cast and returns default with false. A null string field requested as a value type T
        /// also throws inside the try and is caught.
        /// </summary>
        public bool GetByFieldName<T>(string fieldName, out T value)
        {
            object obj;
            var isSuccess = true;
            if(string.Compare(fieldName,"modelId", true) == 0){
                obj= modelId;
            }
            else if(string.Compare(fieldName,"atlas", true) == 0){
                obj= atlas;
            }
            else if(string.Compare(fieldName,"imageId", true) == 0){
                obj= imageId;
            }
            else if(string.Compare(fieldName,"leftPos", true) == 0){
                obj= leftPos;
            }
            else if(string.Compare(fieldName,"leftRotation", true) == 0){
                obj= leftRotation;
            }
            else if(string.Compare(fieldName,"leftScaleOrMirror", true) == 0){
                obj= leftScaleOrMirror;
            }
            else if(string.Compare(fieldName,"leftOutScreenPos", true) == 0){
                obj= leftOutScreenPos;
            }
            else if(string.Compare(fieldName,"rightPos", true) == 0){
                obj= rightPos;
            }
            else if(string.Compare(fieldName,"rightRotation", true) == 0){
                obj= rightRotation;
            }
            else if(string.Compare(fieldName,"rightScaleOrMirror", true) == 0){
                obj= rightScaleOrMirror;
            }
            else if(string.Compare(fieldName,"rightOutScreenPos", true) == 0){
                obj= rightOutScreenPos;
            }
            else if(string.Compare(fieldName,"bsLeftPos", true) == 0){
                obj= bsLeftPos;
            }
            else if(string.Compare(fieldName,"bsLeftRotation", true) == 0){
                obj= bsLeftRotation;
            }
            else if(string.Compare(fieldName,"bsLeftScaleOrMirror", true) == 0){
                obj= bsLeftScaleOrMirror;
            }
            else if(string.Compare(fieldName,"bsLeftOutScreenPos", true) == 0){
                obj= bsLeftOutScreenPos;
            }
            else if(string.Compare(fieldName,"bsRightPos", true) == 0){
                obj= bsRightPos;
            }
            else if(string.Compare(fieldName,"bsRightRotation", true) == 0){
                obj= bsRightRotation;
            }
            else if(string.Compare(fieldName,"bsRightScaleOrMirror", true) == 0){
                obj= bsRightScaleOrMirror;
            }
            else if(string.Compare(fieldName,"bsRightOutScreenPos", true) == 0){
                obj= bsRightOutScreenPos;
            }
            else if(string.Compare(fieldName,"bsBossLeftPos", true) == 0){
                obj= bsBossLeftPos;
            }
            else if(string.Compare(fieldName,"bsBossLeftRotation", true) == 0){
                obj= bsBossLeftRotation;
            }
            else if(string.Compare(fieldName,"bsBossLeftScaleOrMirror", true) == 0){
                obj= bsBossLeftScaleOrMirror;
            }
            else if(string.Compare(fieldName,"bsBossLeftOutScreenPos", true) == 0){
                obj= bsBossLeftOutScreenPos;
            }
            else if(string.Compare(fieldName,"bsBossRightPos", true) == 0){
                obj= bsBossRightPos;
            }
            else if(string.Compare(fieldName,"bsBossRightRotation", true) == 0){
                obj= bsBossRightRotation;
            }
            else if(string.Compare(fieldName,"bsBossRightScaleOrMirror", true) == 0){
                obj= bsBossRightScaleOrMirror;
            }
            else if(string.Compare(fieldName,"bsBossRightOutScreenPos", true) == 0){
                obj= bsBossRightOutScreenPos;
            }
            else
            {
                // Casting a boxed default(T) back to T cannot fail, so the false here comes only
                // from isSuccess.
                obj =default(T);
                isSuccess = false;
            }
            try
            {
                value = (T)obj;

            }
            catch(Exception ) {
                T perfect_init;
                perfect_init =default(T);
                value = perfect_init;
                isSuccess = false;
            }

            return isSuccess;
        }
        static PlotBust CreateFrom(CsvReader csv)
        {
            return new PlotBust(csv);
        }

        /// <summary>
        /// GetFieldHeaders has already read the header line, so rowCount is 1 on the first data
        /// record and counts data rows only. Any exception from oneLine, such as a repeated key in
        /// Add, is logged with the row number and first-column text, and reading continues with the
        /// next record.
        /// </summary>
        static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
            //读取标题
             var headers = csv.GetFieldHeaders();
             while (csv.ReadNextRecord())
             {
                 rowCount++;
                 try
                 {
                     oneLine(headers,csv,rowCount);
                 }catch(Exception exception){
                     GameDebug.LogException(exception,"key name={1}, line = {0}",rowCount,csv[0]);
                     continue;
                 }
             }

        }
        /// <summary>
        /// Nothing is loaded when oneLine is null. Otherwise the resource named configName is
        /// opened by AutoConfigMgr.UseResouce, and its reader is handed to CustomLoader.
        /// </summary>
        public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if(oneLine == null)
                return ;
            ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => {
                CustomLoader(reader, oneLine);
            });
        }
        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta(cfgfilename, oneLine);
        }
        /// <summary>
        /// CsvReader is told that the first line is a header row. Any failure outside a single
        /// row's callback, such as while reading headers, is logged here and not rethrown, so the
        /// caller's dictionary keeps the rows added before the failure.
        /// </summary>
        public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine)
        {
            try
            {
                using (var csv = new CsvReader(reader, true))
                {
                    //指定缺少字段时如何反馈
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
                    CreateByLine(csv,oneLine);
                }//end of using
            }catch(System.Exception exception){
                GameDebug.LogException(exception);
            }
        }
        /// <summary>
        /// 49 is the dictionary's initial capacity; it still grows as rows are added. With rows
        /// keyed "a", "b", "a", the result has two entries: the second "a" throws in Add and is
        /// logged, so the first "a" row is kept.
        /// </summary>
        public static Dictionary<string, PlotBust> Create(TextReader reader)
        {
            var result = new Dictionary<string, PlotBust>(49 );

            CustomLoader(reader, (headers,csv,rowCount) =>
            {
                var key = csv[0];
                result.Add(key, CreateFrom(csv));
            });
            return result;
        }
        public static void Load(TextReader reader)
        {
            if (cfgdict == null)
            {
                cfgdict = Create(reader);
                OnDictionaryCreated.DoOnceNull();
            }
        }


        /// <summary>
        /// keyPred filters on the first column before any construction, and linePred filters the
        /// built PlotBust; a null predicate accepts the row. Add still throws on a duplicate key,
        /// and CreateByLine catches that.
        /// </summary>
        static void CreateOneLine(CsvReader csv, Dictionary<string, PlotBust> dict, Predicate<string> keyPred, Predicate<PlotBust> linePred = null)
        {
            var key = csv[0];
            if (keyPred != null)
            {
                if (!keyPred(key))
                {
                    return;
                }
            }

            var newobj = CreateFrom(csv);
            if (linePred != null)
            {
                if (!linePred(newobj))
                {
                    return;
                }
            }

            dict.Add(key, newobj);
        }


        /// <summary>
        /// Returns null when both predicates are null. Otherwise rows come from the resource at
        /// cfgfilename through CreateByMeta, and each one passes through CreateOneLine into a new
        /// dictionary.
        /// </summary>
        static Dictionary<string, PlotBust> CreateByFilter(CsvReader csv, Dictionary<string, PlotBust> dict, Predicate<string> keyPred, Predicate<PlotBust> linePred = null)
        {
            if (keyPred == null && linePred == null)
            {
                return null;
            }
            
            var result = new Dictionary<string, PlotBust>();
            CreateByMeta((headers,lineCsv,rowCount) =>
            {
                CreateOneLine(lineCsv, result, keyPred, linePred);
            });

            return result;
        }
        /// <summary>
        /// Returns as soon as CreateByMeta returns; the dictionary holds rows only if UseResouce
        /// has invoked the callback by then.
        /// </summary>
        public static Dictionary<string, PlotBust> Create()
        {
            var result = new Dictionary<string, PlotBust>(49 );
            CreateByMeta((headers,csv,rowCount) =>
            {
                var key = csv[0];
                result.Add(key, CreateFrom(csv));
            });


            return result;
        }
        public static void Load()
        {
            if (cfgdict == null)
            {
                cfgdict = Create();
                OnDictionaryCreated.DoOnceNull();
            }
        }
        /// <summary>
        /// Returns the table being dropped, or null if none was loaded; any later accessor call
        /// starts a fresh read of the resource.
        /// </summary>
        public static Dictionary<string, PlotBust> UnLoad()
        {
            Dictionary<string, PlotBust> result = cfgdict;
            cfgdict = null;
            return result;
        }
        static Action loadAction;
        /// <summary>
        /// loadAction is created on first use and then reused. Load runs through RunNonUITask. The
        /// completion callback logs through result.doIfSomething and then calls act when it is not
        /// null, whether or not loading succeeded.
        /// </summary>
        public static void LoadAsyn(Action act)
        {
            if (loadAction == null)
                loadAction = () => { Load(); };
            UIThreadEventMgr.RunNonUITask(loadAction, (result) =>
            {
                result.doIfSomething((arg) =>
                {
                    GameDebug.LogException(arg);
                });
                act?.Invoke();
            });
        }


        /// <summary>
        /// Load runs first, so the first lookup may read the whole file. The null check is needed
        /// because Dictionary.TryGetValue throws ArgumentNullException on a null key; a missing key
        /// leaves value null.
        /// </summary>
        public static PlotBust GetByKey(string key)
        {
            Load();
            try
            {
                if(key == null)
                {
                    return null;
                }
                PlotBust value;
                cfgdict.TryGetValue(key, out value);
                return value;
            }
            catch(Exception exception)
            {
                GameDebug.LogException(exception);
                return null;
            }
        }

        /// <summary>
        /// The predicate sees key and value pairs. The Filter extension's result is returned, or
        /// null after a logged exception.
        /// </summary>
        public static IEnumerable<KeyValuePair<string,PlotBust>> Get( Predicate<KeyValuePair<string, PlotBust>> match)
        {
            Load();
            try
            {
                return cfgdict.Filter(match);
            }
            catch(Exception exception)
            {
                GameDebug.LogException(exception);
                return null;
            }
        }

        /// <summary>
        /// Returns the current dictionary's own key collection, which reflects that dictionary
        /// rather than a snapshot.
        /// </summary>
        public static IEnumerable<string> Keys()
        {
            Load();
            try
            {
                return cfgdict.Keys;
            }
            catch(Exception exception)
            {
                GameDebug.LogException(exception);
                return null;
            }
        }

        /// <summary>
        /// Like Keys, this returns the dictionary's own value collection.
        /// </summary>
        public static IEnumerable<PlotBust> Values()
        {
            Load();
            try
            {
                return cfgdict.Values;
            }
            catch(Exception exception)
            {
                GameDebug.LogException(exception);
                return null;
            }
        }
        
    }//end of class PlotBust

} // namespace CONFIG_plot

namespace ConfigHelper
{
    /// <summary>
    /// Bridges ConfigController to the static table: Load and UnLoad forward, name is the resource
    /// path, and CreateByMeta passes the caller's config name through so rows can come from a
    /// different resource.
    /// </summary>
    class plotPlotBustController:ConfigController
    {
        public override void Load()
        {
            CONFIG_plot.PlotBust.Load();
        }

        public override void UnLoad()
        {
            CONFIG_plot.PlotBust.UnLoad();
        }

        public override string name { get{ return CONFIG_plot.PlotBust.cfgfilename ; }}
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            CONFIG_plot.PlotBust.CreateByMeta(configName, oneLine);
        }
    }
}
