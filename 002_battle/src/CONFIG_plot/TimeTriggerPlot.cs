/*
 * Loads the time-triggered plot table: each record holds a level id and raw string cells for round
 * count, time points, plot points and plot types, stored in one static dictionary keyed by column
 * 0. CSV input from the default resource or from any TextReader goes through CustomLoader and
 * CreateByLine, which call a per-row callback that builds the row and adds it; adapter input is
 * read by header name instead. Load fills the dictionary only while it is null, every accessor
 * calls Load first, and UnLoad nulls it so the next access reads the source again.
 */
using Common;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;
using MultiTasks;
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;


namespace CONFIG_plot
{
    public class TimeTriggerPlot : MachineBase
    {

        
        public    const string cfgfilename = "Assets/Config/plot/TimeTriggerPlot.csv";
        /// <summary>
        /// From CSV, a blank or non-numeric cell leaves 0 because int.TryParse writes 0 on failure;
        /// the other fields are kept as unparsed strings.
        /// </summary>
        public readonly int	LevelId;
        public readonly string	RoundCount;
        public readonly string	TimePoints;
        public readonly string	PlotPoints;
        public readonly string	PlotTypes;


            /// <summary>
            /// Null until the first Load and again after UnLoad; this null test is what keeps Load
            /// from reading twice.
            /// </summary>
            static Dictionary<string, TimeTriggerPlot> cfgdict;

            /// <summary>
            /// Column positions follow Headers: 0 is the key, 1 (Remarks) is not stored, and 2 to 6
            /// fill the fields. A row with fewer columns reads empty strings because the reader
            /// replaces missing fields.
            /// </summary>
            TimeTriggerPlot (CsvReader csv)
            {
                                                                                                    int.TryParse(csv[2], out this.LevelId);
                    this.RoundCount = csv[3];
                    this.TimePoints = csv[4];
                    this.PlotPoints = csv[5];
                    this.PlotTypes = csv[6];
                WhenConstructed();
            }
            

        /// <summary>
        /// Looks columns up by the names in Headers at the same indices, so editing Headers changes
        /// what both constructors read.
        /// </summary>
        public TimeTriggerPlot (Adapter adapter)
        {
            var header = Headers;
            adapter.tryGetFieldValue<int>(header[2],out this.LevelId);
            this.RoundCount = (adapter.getFieldValue(header[3]));
            this.TimePoints = (adapter.getFieldValue(header[4]));
            this.PlotPoints = (adapter.getFieldValue(header[5]));
            this.PlotTypes = (adapter.getFieldValue(header[6]));

            this.WhenConstructed();
        }

            public static string[] Headers
            {
                get
                {
                    var cols = new string[] {
                        "key"
                    ,"Remarks"
                    ,"LevelId"
                    ,"RoundCount"
                    ,"TimePoints"
                    ,"PlotPoints"
                    ,"PlotTypes"
                    };
                    return cols;
                }
            }
            

        public static void Load(IEnumerable<Adapter> sources)
        {
            if(TimeTriggerPlot.cfgdict==null)
            {
                TimeTriggerPlot.cfgdict = TimeTriggerPlot.Create(sources);
                MachineBase.OnDictionaryCreated.DoOnceNull();
            }
        }


        /// <summary>
        /// A repeated 'key' value makes Add throw out of this method, unlike the CSV path where the
        /// bad row is logged and skipped.
        /// </summary>
        public static Dictionary<string, TimeTriggerPlot> Create (IEnumerable<Adapter> sources)
        {
            var dicts = new Dictionary<string, TimeTriggerPlot>();
            foreach(var adapter in sources)
            {
                string key = adapter.getFieldValue("key");
                dicts.Add(key, new TimeTriggerPlot (adapter));
            }
            return dicts;
        }




            /// <summary>
            /// Matches the name ignoring case, then casts from object to T. LevelId is a boxed int,
            /// so only T of int or object succeeds; asking for it as string throws inside the try
            /// and gives false with default(T). String fields succeed for T of string or object,
            /// and an unmatched name returns false.
            /// </summary>
            public bool GetByFieldName<T>(string fieldName, out T value) {
                object result;
                bool ret = true;
                if(string.Compare(fieldName, "LevelId", true) == 0) {
                    result = LevelId;
                }else if(string.Compare(fieldName, "RoundCount", true) == 0) {
                    result = RoundCount;
                }else if(string.Compare(fieldName, "TimePoints", true) == 0) {
                    result = TimePoints;
                }else if(string.Compare(fieldName, "PlotPoints", true) == 0) {
                    result = PlotPoints;
                }else if(string.Compare(fieldName, "PlotTypes", true) == 0) {
                    result = PlotTypes;
                }else {
                    result = default(T);
                    ret = false;
                }
                try{
                    value = (T)result;
                }catch(Exception) {
                    value = default(T);
                    ret = false;
                }
                return ret;
            }
    





        static TimeTriggerPlot CreateFrom(CsvReader csv)
        {
            var configData = new TimeTriggerPlot (csv);
            
            return configData;
        }
    
        /// <summary>
        /// rowCount is 1 for the first record after the header and is logged together with column 0
        /// when the callback throws; the loop then moves on, so one bad row does not stop the load.
        /// </summary>
        static void CreateByLine (CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
            
            var headers = csv.GetFieldHeaders ();
            while (csv.ReadNextRecord ()) {
                rowCount++;
                try {
                    oneLine (headers, csv, rowCount);
                } catch (Exception e) {
                    GameDebug.LogException (e, "key name={1}, line = {0}", rowCount, csv [0]);
                }
            }
        }
        
        
        
        /// <summary>
        /// Does nothing for a null callback; otherwise lets AutoConfigMgr supply a reader for
        /// configName and parses it with CustomLoader.
        /// </summary>
        public  static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if(oneLine == null)
                return;
            
            AutoConfigMgr.UseResouce(configName,(reader)=>
            { 
                TimeTriggerPlot.CustomLoader(reader,oneLine);

                return;
                
            

            });

        }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta (cfgfilename, oneLine);
        }
        
        /// <summary>
        /// The header flag makes the first line column names rather than data. Errors outside row
        /// handling are logged and swallowed, leaving the caller's dictionary partly filled or
        /// empty.
        /// </summary>
        public static void CustomLoader (TextReader reader,Action<string[], CsvReader, int> oneLine)
        {
            try {
                using (var csv = new CsvReader (reader,true)) {
                    
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                    
                    TimeTriggerPlot.CreateByLine (csv, oneLine);
                }
            } catch (Exception e) {
                GameDebug.LogException (e);
            }
        }
        
        
        /// <summary>
        /// Builds a separate dictionary from the given reader; it becomes the shared table only
        /// through Load(TextReader).
        /// </summary>
        public static Dictionary<string, TimeTriggerPlot> Create (TextReader reader)
        {
            var result = new Dictionary<string, TimeTriggerPlot> (6);
            TimeTriggerPlot.CustomLoader (reader, (headers, csv, rowCount) => 
                    {
                        var key = csv[0];
                        result.Add (key, CreateFrom(csv));
                    });
            return result;
        }
        
    

        public static void Load(TextReader reader)
        {
            if(TimeTriggerPlot.cfgdict==null)
            {
                TimeTriggerPlot.cfgdict = TimeTriggerPlot.Create(reader);
                MachineBase.OnDictionaryCreated.DoOnceNull();
            }
        }
        


            /// <summary>
            /// The key filter runs first so rejected keys are never parsed; the row filter then
            /// sees the built instance. A duplicate accepted key throws on Add and is logged by
            /// CreateByLine.
            /// </summary>
            static void CreateOneLine(CsvReader csv, Dictionary<string, TimeTriggerPlot> dict,Predicate<string> keyPred,Predicate<TimeTriggerPlot> linePred = null) {

                var key = csv[0];
                if(keyPred != null && !keyPred(key)) {
                    return ;
                }

                var configData = TimeTriggerPlot.CreateFrom(csv);
                if(linePred != null && !linePred(configData)) {
                    return;
                }
                dict.Add(key, configData);
            } 
            
            /// <summary>
            /// Null when both predicates are null; otherwise a new dictionary of the matching rows
            /// read from the default resource.
            /// </summary>
            static Dictionary<string, TimeTriggerPlot> CreateByFilter (
                CsvReader csv, Dictionary<string, TimeTriggerPlot> dict, Predicate<string> keyPred,Predicate<TimeTriggerPlot> linePred = null) {

                if(keyPred == null && linePred == null) {
                    return null;
                }

                var result = new Dictionary<string, TimeTriggerPlot> ();
                TimeTriggerPlot.CreateByMeta ( (headers , lineCsv , rowCount) =>  {
                    CreateOneLine(lineCsv,result,keyPred,linePred);
                });
                return result;
            }

            public  static Dictionary<string, TimeTriggerPlot> Create()
            {
                var result = new Dictionary<string, TimeTriggerPlot> (6);
                CreateByMeta ( (headers , csv , rowCount) =>  {
                        var key = csv[0];
                        result.Add (key, TimeTriggerPlot.CreateFrom(csv));
                    });
                return result;
            }        
            
            
            

            public static void Load()
            {
                if(TimeTriggerPlot.cfgdict==null)
                {
                    TimeTriggerPlot.cfgdict = TimeTriggerPlot.Create();
                    MachineBase.OnDictionaryCreated.DoOnceNull();
                }
            }




            /// <summary>
            /// Returns the detached table without clearing it; Keys or Values collections taken
            /// earlier still read from it.
            /// </summary>
            public static Dictionary<string, TimeTriggerPlot> UnLoad ()
            {
                var ret = TimeTriggerPlot.cfgdict;
                TimeTriggerPlot.cfgdict = null;
                return ret;
            }
                
            static Action cfgLoadingAsynCallback = null;          
            /// <summary>
            /// Runs the parameterless Load off the UI thread; because Load only fills a null table,
            /// calling this when the table is already loaded reads nothing but still invokes act
            /// once the task completes.
            /// </summary>
            public static void LoadAsyn (Action act)
            {
                    if (cfgLoadingAsynCallback == null)
                        cfgLoadingAsynCallback = () => {
                                Load();
                        };

                    UIThreadEventMgr.RunNonUITask (cfgLoadingAsynCallback,
                        (result) => {

                            result.doIfSomething (arg => {
                                GameDebug.LogException(arg);
                            });

                            if (act != null)
                                act ();
                        });
            }
            

            /// <summary>
            /// A null key returns null before the lookup, since TryGetValue rejects null; a missing
            /// key also gives null.
            /// </summary>
            public static TimeTriggerPlot GetByKey(string key)
            {
                TimeTriggerPlot.Load();
                try{
                if(key == null)
                    return null;
                TimeTriggerPlot configData;
                TimeTriggerPlot.cfgdict.TryGetValue(key, out configData);
                return configData;
                }catch (Exception e) {
                    GameDebug.LogException(e);
                    return null;
                }
            }



        /// <summary>
        /// Exceptions during filtering are logged and turned into a null return.
        /// </summary>
        public static IEnumerable<KeyValuePair<string,TimeTriggerPlot>> Get(Predicate<KeyValuePair<string,TimeTriggerPlot>> match)
        {
            TimeTriggerPlot.Load();
            try{

            return TimeTriggerPlot.cfgdict.Filter(match);   
                
            }catch (Exception e) {
                GameDebug.LogException(e);
                return null;
            }   
        }
        
        public static IEnumerable<string> Keys()
        {
            TimeTriggerPlot.Load();
            try{

            return TimeTriggerPlot.cfgdict.Keys;    
                
            }catch (Exception e) {
                GameDebug.LogException(e);
                return null;
            }   
        }
 

         public static IEnumerable<TimeTriggerPlot> Values()
        {
            TimeTriggerPlot.Load();
            try{

            return TimeTriggerPlot.cfgdict.Values;    
                
            }catch (Exception e) {
                GameDebug.LogException(e);
                return null;
            }   
        }
 



            
        }






}


namespace ConfigHelper
{
    /// <summary>
    /// Forwards Load, UnLoad and CreateByMeta to the static members so a controller registry can
    /// manage this table.
    /// </summary>
    internal class plotTimeTriggerPlotController : ConfigController
    {

        
        public plotTimeTriggerPlotController()
        {
        }
            
        public override void Load ()
        {
            CONFIG_plot.TimeTriggerPlot.Load ();
        }
            
            
        public override void UnLoad ()
        {
                CONFIG_plot.TimeTriggerPlot.UnLoad ();
        }
        
        public override string name {
            get {
                // Must match cfgfilename so the controller names the resource the class actually
                // reads.
                return "Assets/Config/plot/TimeTriggerPlot.csv";
            }
        }
    
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
                CONFIG_plot.TimeTriggerPlot.CreateByMeta (configName, oneLine);
        }
    
    }
}
