/*
 * Holds one row of the role-triggered plot table per key and keeps the whole table in one static
 * dictionary that is filled on first use. Rows can come from adapters read by header name, from
 * any TextReader parsed as CSV, or from the default resource path read through AutoConfigMgr.
 * Every CSV path goes through CustomLoader and CreateByLine, which pass each record to a per-row
 * callback that builds an instance and adds it under the value of column 0. Accessors such as
 * GetByKey call Load first, so the table loads lazily, and UnLoad drops it so the next access
 * reads it again.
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
    public class RoleTriggerPlot : MachineBase
    {

        
        public    const string cfgfilename = "Assets/Config/plot/RoleTriggerPlot.csv";
        /// <summary>
        /// From CSV, a blank or non-numeric cell leaves 0 because int.TryParse writes 0 on failure;
        /// every other field stays an unparsed string for callers to interpret.
        /// </summary>
        public readonly int	LevelId;
        public readonly string	RoundCount;
        public readonly string	RoleModelId;
        public readonly string	SkillId;
        public readonly string	PlayerCamp;
        public readonly string	DelayTime;
        public readonly string	PlotPoints;
        public readonly string	CheckType;
        public readonly string	ReleaseTimesStart;
        public readonly string	PlotTypes;


            /// <summary>
            /// Null means not loaded; every Load overload fills it only while it is null.
            /// </summary>
            static Dictionary<string, RoleTriggerPlot> cfgdict;

            /// <summary>
            /// Reads by position in the Headers order: index 0 is the key and is stored only as the
            /// dictionary key, index 1 (Remarks) is not kept, and indices 2 to 11 fill the fields,
            /// so moving a CSV column without changing these indices shifts every field after it.
            /// </summary>
            RoleTriggerPlot (CsvReader csv)
            {
                                                                                                    int.TryParse(csv[2], out this.LevelId);
                    this.RoundCount = csv[3];
                    this.RoleModelId = csv[4];
                    this.SkillId = csv[5];
                    this.PlayerCamp = csv[6];
                    this.DelayTime = csv[7];
                    this.PlotPoints = csv[8];
                    this.CheckType = csv[9];
                    this.ReleaseTimesStart = csv[10];
                    this.PlotTypes = csv[11];
                WhenConstructed();
            }
            

        /// <summary>
        /// Reads columns by the names in Headers at the same indices the CSV constructor uses, so
        /// Headers and both constructors must change together.
        /// </summary>
        public RoleTriggerPlot (Adapter adapter)
        {
            var header = Headers;
            adapter.tryGetFieldValue<int>(header[2],out this.LevelId);
            this.RoundCount = (adapter.getFieldValue(header[3]));
            this.RoleModelId = (adapter.getFieldValue(header[4]));
            this.SkillId = (adapter.getFieldValue(header[5]));
            this.PlayerCamp = (adapter.getFieldValue(header[6]));
            this.DelayTime = (adapter.getFieldValue(header[7]));
            this.PlotPoints = (adapter.getFieldValue(header[8]));
            this.CheckType = (adapter.getFieldValue(header[9]));
            this.ReleaseTimesStart = (adapter.getFieldValue(header[10]));
            this.PlotTypes = (adapter.getFieldValue(header[11]));

            this.WhenConstructed();
        }

            /// <summary>
            /// Builds a new array on every get, so a caller that changes the result does not affect
            /// later reads.
            /// </summary>
            public static string[] Headers
            {
                get
                {
                    var cols = new string[] {
                        "key"
                    ,"Remarks"
                    ,"LevelId"
                    ,"RoundCount"
                    ,"RoleModelId"
                    ,"SkillId"
                    ,"PlayerCamp"
                    ,"DelayTime"
                    ,"PlotPoints"
                    ,"CheckType"
                    ,"ReleaseTimesStart"
                    ,"PlotTypes"
                    };
                    return cols;
                }
            }
            

        /// <summary>
        /// Only the first Load of any overload takes effect; later calls read nothing until UnLoad
        /// clears the table.
        /// </summary>
        public static void Load(IEnumerable<Adapter> sources)
        {
            if(RoleTriggerPlot.cfgdict==null)
            {
                RoleTriggerPlot.cfgdict = RoleTriggerPlot.Create(sources);
                MachineBase.OnDictionaryCreated.DoOnceNull();
            }
        }


        /// <summary>
        /// A repeated 'key' value makes Add throw, and nothing here catches it, so the whole call
        /// fails instead of skipping the row as the CSV path does.
        /// </summary>
        public static Dictionary<string, RoleTriggerPlot> Create (IEnumerable<Adapter> sources)
        {
            var dicts = new Dictionary<string, RoleTriggerPlot>();
            foreach(var adapter in sources)
            {
                string key = adapter.getFieldValue("key");
                dicts.Add(key, new RoleTriggerPlot (adapter));
            }
            return dicts;
        }




            /// <summary>
            /// Matches the name ignoring case and casts the boxed field to T. For LevelId that cast
            /// is an unbox, so only T of int or object works: GetByFieldName&lt;int&gt;("levelid",
            /// out v) returns true, while T of long or string throws InvalidCastException inside
            /// the try and ends as false with default(T). String fields work for T of string or
            /// object, and an unknown name returns false with default(T).
            /// </summary>
            public bool GetByFieldName<T>(string fieldName, out T value) {
                object result;
                bool ret = true;
                if(string.Compare(fieldName, "LevelId", true) == 0) {
                    result = LevelId;
                }else if(string.Compare(fieldName, "RoundCount", true) == 0) {
                    result = RoundCount;
                }else if(string.Compare(fieldName, "RoleModelId", true) == 0) {
                    result = RoleModelId;
                }else if(string.Compare(fieldName, "SkillId", true) == 0) {
                    result = SkillId;
                }else if(string.Compare(fieldName, "PlayerCamp", true) == 0) {
                    result = PlayerCamp;
                }else if(string.Compare(fieldName, "DelayTime", true) == 0) {
                    result = DelayTime;
                }else if(string.Compare(fieldName, "PlotPoints", true) == 0) {
                    result = PlotPoints;
                }else if(string.Compare(fieldName, "CheckType", true) == 0) {
                    result = CheckType;
                }else if(string.Compare(fieldName, "ReleaseTimesStart", true) == 0) {
                    result = ReleaseTimesStart;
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
    





        static RoleTriggerPlot CreateFrom(CsvReader csv)
        {
            var configData = new RoleTriggerPlot (csv);
            
            return configData;
        }
    
        /// <summary>
        /// Counts data rows from 1, the header line excluded, and runs the callback for each row
        /// inside its own try, so an exception in one row, such as a duplicate key on Add, is
        /// logged with that row number and key while the loop goes on to the next row.
        /// </summary>
        static void CreateByLine (CsvReader csv, Action<string[], CsvReader, int> oneLine)
        {
            int rowCount = 0;
            // Short rows give empty strings for missing columns instead of throwing, which keeps
            // indices up to 11 readable on every row.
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
        /// A null callback returns before any resource is opened; otherwise the reader that
        /// AutoConfigMgr supplies for configName is parsed by CustomLoader.
        /// </summary>
        public  static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
        {
            if(oneLine == null)
                return;
            
            AutoConfigMgr.UseResouce(configName,(reader)=>
            { 
                RoleTriggerPlot.CustomLoader(reader,oneLine);

                return;
                
            

            });

        }

        public static void CreateByMeta(Action<string[], CsvReader, int> oneLine)
        {
            CreateByMeta (cfgfilename, oneLine);
        }
        
        /// <summary>
        /// The true argument makes the first CSV line the header row. Failures outside the per-row
        /// handler, such as a malformed header, are logged and swallowed, so a caller's dictionary
        /// keeps whatever rows were added before the failure, possibly none.
        /// </summary>
        public static void CustomLoader (TextReader reader,Action<string[], CsvReader, int> oneLine)
        {
            try {
                using (var csv = new CsvReader (reader,true)) {
                    
                    csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                    
                    RoleTriggerPlot.CreateByLine (csv, oneLine);
                }
            } catch (Exception e) {
                GameDebug.LogException (e);
            }
        }
        
        
        /// <summary>
        /// Builds a separate table from the given reader without touching cfgdict; Load(TextReader)
        /// is what stores it.
        /// </summary>
        public static Dictionary<string, RoleTriggerPlot> Create (TextReader reader)
        {
            var result = new Dictionary<string, RoleTriggerPlot> (13);
            RoleTriggerPlot.CustomLoader (reader, (headers, csv, rowCount) => 
                    {
                        var key = csv[0];
                        result.Add (key, CreateFrom(csv));
                    });
            return result;
        }
        
    

        public static void Load(TextReader reader)
        {
            if(RoleTriggerPlot.cfgdict==null)
            {
                RoleTriggerPlot.cfgdict = RoleTriggerPlot.Create(reader);
                MachineBase.OnDictionaryCreated.DoOnceNull();
            }
        }
        


            /// <summary>
            /// Applies the key filter before constructing the row, so rejected keys are never
            /// parsed, then applies the row filter to the built instance; a null predicate accepts
            /// everything.
            /// </summary>
            static void CreateOneLine(CsvReader csv, Dictionary<string, RoleTriggerPlot> dict,Predicate<string> keyPred,Predicate<RoleTriggerPlot> linePred = null) {

                var key = csv[0];
                if(keyPred != null && !keyPred(key)) {
                    return ;
                }

                var configData = RoleTriggerPlot.CreateFrom(csv);
                if(linePred != null && !linePred(configData)) {
                    return;
                }
                dict.Add(key, configData);
            } 
            
            /// <summary>
            /// Returns null when both predicates are null; otherwise reads the whole default
            /// resource and keeps only the matching rows in a new dictionary.
            /// </summary>
            static Dictionary<string, RoleTriggerPlot> CreateByFilter (
                CsvReader csv, Dictionary<string, RoleTriggerPlot> dict, Predicate<string> keyPred,Predicate<RoleTriggerPlot> linePred = null) {

                if(keyPred == null && linePred == null) {
                    return null;
                }

                var result = new Dictionary<string, RoleTriggerPlot> ();
                RoleTriggerPlot.CreateByMeta ( (headers , lineCsv , rowCount) =>  {
                    CreateOneLine(lineCsv,result,keyPred,linePred);
                });
                return result;
            }

            /// <summary>
            /// Reads the resource at cfgfilename; this is the source behind the parameterless Load
            /// that every accessor calls.
            /// </summary>
            public  static Dictionary<string, RoleTriggerPlot> Create()
            {
                var result = new Dictionary<string, RoleTriggerPlot> (13);
                CreateByMeta ( (headers , csv , rowCount) =>  {
                        var key = csv[0];
                        result.Add (key, RoleTriggerPlot.CreateFrom(csv));
                    });
                return result;
            }        
            
            
            

            public static void Load()
            {
                if(RoleTriggerPlot.cfgdict==null)
                {
                    RoleTriggerPlot.cfgdict = RoleTriggerPlot.Create();
                    MachineBase.OnDictionaryCreated.DoOnceNull();
                }
            }




            /// <summary>
            /// Only detaches the table and returns it; Keys and Values collections obtained earlier
            /// still refer to the returned dictionary, and the next accessor call reloads from the
            /// resource.
            /// </summary>
            public static Dictionary<string, RoleTriggerPlot> UnLoad ()
            {
                var ret = RoleTriggerPlot.cfgdict;
                RoleTriggerPlot.cfgdict = null;
                return ret;
            }
                
            /// <summary>
            /// Created on the first LoadAsyn and reused by later calls.
            /// </summary>
            static Action cfgLoadingAsynCallback = null;          
            /// <summary>
            /// Runs Load through UIThreadEventMgr.RunNonUITask; when it finishes, anything the
            /// result carries is passed to the exception logger, then act runs if it is not null.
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
            /// Loads on demand, then returns null for a null key, which TryGetValue would reject,
            /// and also for a key that is absent.
            /// </summary>
            public static RoleTriggerPlot GetByKey(string key)
            {
                RoleTriggerPlot.Load();
                try{
                if(key == null)
                    return null;
                RoleTriggerPlot configData;
                RoleTriggerPlot.cfgdict.TryGetValue(key, out configData);
                return configData;
                }catch (Exception e) {
                    GameDebug.LogException(e);
                    return null;
                }
            }



        /// <summary>
        /// Any exception while filtering is logged and turned into a null return, so callers must
        /// handle null.
        /// </summary>
        public static IEnumerable<KeyValuePair<string,RoleTriggerPlot>> Get(Predicate<KeyValuePair<string,RoleTriggerPlot>> match)
        {
            RoleTriggerPlot.Load();
            try{

            return RoleTriggerPlot.cfgdict.Filter(match);   
                
            }catch (Exception e) {
                GameDebug.LogException(e);
                return null;
            }   
        }
        
        public static IEnumerable<string> Keys()
        {
            RoleTriggerPlot.Load();
            try{

            return RoleTriggerPlot.cfgdict.Keys;    
                
            }catch (Exception e) {
                GameDebug.LogException(e);
                return null;
            }   
        }
 

         public static IEnumerable<RoleTriggerPlot> Values()
        {
            RoleTriggerPlot.Load();
            try{

            return RoleTriggerPlot.cfgdict.Values;    
                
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
    /// Lets a generic config manager drive this table: Load, UnLoad and CreateByMeta forward to the
    /// static members, and the dictionary that UnLoad returns is discarded.
    /// </summary>
    internal class plotRoleTriggerPlotController : ConfigController
    {

        
        public plotRoleTriggerPlotController()
        {
        }
            
        public override void Load ()
        {
            CONFIG_plot.RoleTriggerPlot.Load ();
        }
            
            
        public override void UnLoad ()
        {
                CONFIG_plot.RoleTriggerPlot.UnLoad ();
        }
        
        /// <summary>
        /// Repeats cfgfilename as a literal; the two must stay equal so the controller and the
        /// class name the same resource.
        /// </summary>
        public override string name {
            get {
                return "Assets/Config/plot/RoleTriggerPlot.csv";
            }
        }
    
        public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
                CONFIG_plot.RoleTriggerPlot.CreateByMeta (configName, oneLine);
        }
    
    }
}
