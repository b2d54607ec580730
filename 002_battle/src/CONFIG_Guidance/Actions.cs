/*
 * Holds one guidance step per row of a CSV config, keyed by the integer in the first column. All
 * rows live in a static dictionary that any Load overload builds once and UnLoad clears. Rows are
 * read either through CsvReader by column position or through ConfigHelper.Adapter by header name.
 * Both paths end in WhenConstructed, which turns the four conditional IDs into predicates, wraps
 * the view lookup lazily and splits extraParam. Static getters call Load first, so the table fills
 * on first use. A step whose delayTime exceeds smallestDelayTime gets one cached synthetic
 * DelayTime step from CreateCommandFrom.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using System.Text.RegularExpressions;
using Common;
namespace CONFIG_Guidance {
	public class Actions : MachineBase {
		/// <summary>
		/// Default config name used by CreateByMeta(oneLine) and reported as the controller's name.
		/// </summary>
		public const string cfgfilename = "Assets/Config/Guidance/Actions.csv";
		/// <summary>
		/// A delay at or below this value produces no delay step, and OwnDynCmd is false for it.
		/// </summary>
		public const float smallestDelayTime = 0.034F;
		/// <summary>
		/// Upper clamp for synthetic delay steps: a delayTime of 5 becomes 2.
		/// </summary>
		public const float largestDelayTime = 2F;
		/// <summary>
		/// Key of synthetic delay steps; GetDynCmd and OwnDynCmd exclude it, so a delay step never
		/// spawns another one.
		/// </summary>
		public const int DelayActionID = -1;

		/// <summary>
		/// In the CsvReader constructor, a column that fails TryParse leaves its field at 0, false
		/// or 0.0 instead of throwing.
		/// </summary>
		public readonly int key, openConditionalID, skipConditionalID, offsetX, offsetY;
		public readonly string target, extraParam, viewID;
		public readonly int checkTarget, jumpNext;
		public readonly bool suspressDarkLayer, skipable, isFadeIn;
		public readonly float delayTime, autoClickTime;
		public readonly ActTypeEnum guideActType;
		public readonly HandDirectionEnum handDirection;
		public readonly string targetPosition;
		public enum ActTypeEnum {
			Hand, Hand_MM, DelayTime, Send_Cmd, MM_Dialog, ShowNothing
		}//ActTypeEnum
		public enum HandDirectionEnum {
			Left, Right, Up, Down
		}//HandDirecitonEnum

		/// <summary>
		/// A null value means not loaded, so the next Load call rebuilds the table.
		/// </summary>
		private static Dictionary<int, Actions> cfgdict = null;

		/// <summary>
		/// Built in WhenConstructed from jumpNext, checkTarget, openConditionalID and
		/// skipConditionalID; each is evaluated against AllPlayData.Sample() on every call.
		/// </summary>
		private System.Predicate<AllPlayData> openCondFun, skipCondFun, skipTargetFun, jumpNextFun;//open check,jump;target not jump.
		/// <summary>
		/// Deferred so the view lookup runs on first use of mapViewID or isExecInView rather than
		/// while the table loads.
		/// </summary>
		protected FP.Lazy<ViewID>   vid;
		/// <summary>
		/// Set only for Hand_MM and MM_Dialog steps whose first extraParam piece parses as an int;
		/// otherwise it stays null.
		/// </summary>
		private int? handMMParam;
		private string[] otherExtraParam;
		/// <summary>
		/// Single-element cache filled by GetDynCmd; ClearDelayCmd resets it so the next call
		/// builds a fresh delay step.
		/// </summary>
		private Actions[] cacheCommands;



		/// <summary>
		/// Column positions follow Headers, and column 1 (Remarks) is not read. Enum.Parse throws
		/// on an empty or unknown guideActType or handDirection; CreateByLine then logs the row and
		/// skips it.
		/// </summary>
		private Actions(CsvReader csv) {
			int.TryParse(csv[0], out key);
			target = csv[2];
			guideActType = (ActTypeEnum)Enum.Parse(typeof(ActTypeEnum), csv[3]);
			extraParam = csv[4];
			int.TryParse(csv[5], out openConditionalID);
			int.TryParse(csv[6], out skipConditionalID);
			int.TryParse(csv[7], out offsetX);
			int.TryParse(csv[8], out offsetY);
			handDirection = (HandDirectionEnum)Enum.Parse(typeof(HandDirectionEnum), csv[9]);
			viewID = csv[10];
			bool.TryParse(csv[11], out suspressDarkLayer);
			bool.TryParse(csv[12], out skipable);
			float.TryParse(csv[13], out delayTime);
			int.TryParse(csv[14], out checkTarget);
			int.TryParse(csv[15], out jumpNext);
			bool.TryParse(csv[16], out isFadeIn);
			targetPosition = csv[17];
			float.TryParse(csv[18], out autoClickTime);
			WhenConstructed();
		}//Actions

		/// <summary>
		/// Same mapping as the CsvReader constructor, but each field is looked up by its header
		/// name through the adapter.
		/// </summary>
		public Actions(ConfigHelper.Adapter adapter) {
			var headers = Headers;
			adapter.tryGetFieldValue(headers[0], out key);
			target = adapter.getFieldValue(headers[2]);
			guideActType = adapter.getFieldValue<ActTypeEnum>(headers[3]);
			extraParam = adapter.getFieldValue(headers[4]);
			adapter.tryGetFieldValue(headers[5], out openConditionalID);
			adapter.tryGetFieldValue(headers[6], out skipConditionalID);
			adapter.tryGetFieldValue(headers[7], out offsetX);
			adapter.tryGetFieldValue(headers[8], out offsetY);
			handDirection = adapter.getFieldValue<HandDirectionEnum>(headers[9]);
			viewID = adapter.getFieldValue(headers[10]);
			adapter.tryGetFieldValue(headers[11], out suspressDarkLayer);
			adapter.tryGetFieldValue(headers[12], out skipable);
			adapter.tryGetFieldValue(headers[13], out delayTime);
			adapter.tryGetFieldValue(headers[14], out checkTarget);
			adapter.tryGetFieldValue(headers[15], out jumpNext);
			adapter.tryGetFieldValue(headers[16], out isFadeIn);
			targetPosition = adapter.getFieldValue(headers[17]);
			adapter.tryGetFieldValue(headers[18], out autoClickTime);
			WhenConstructed();
		}//Actions


		/// <summary>
		/// Builds a synthetic DelayTime step. Skip resolves to the FALSE conditional, and any field
		/// not assigned here keeps its default value.
		/// </summary>
		private Actions(int key, string viewID, string target, float delayTime, int openConditionalID) {
			this.key = key;
			this.target = string.Empty;
			this.guideActType = ActTypeEnum.DelayTime;
			this.extraParam = string.Empty;
			this.delayTime = delayTime;
			this.openConditionalID = openConditionalID;
			this.skipConditionalID = Conditionals.FALSE.key;
			this.viewID = viewID;
			WhenConstructed();
		}//Actions
		//
		public static string[] Headers {
			get {
				return new string[]{"key","Remarks","target","guideActType","extraParam","openConditionalID","skipConditionalID","offsetX","offsetY","handDirection","viewID","suspressDarkLayer","skipable","delayTime","checkTarget","jumpNext","isFadeIn","targetPosition","autoClickTime"};
			}
		}//Headers






		/// <summary>
		/// Has no effect once a table is loaded; call UnLoad before loading other sources.
		/// </summary>
		public static void Load(IEnumerable<ConfigHelper.Adapter> sources) {
			if (null == cfgdict) {
				cfgdict = Create(sources);
				MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}//Load

		/// <summary>
		/// Dictionary.Add throws on a duplicate key. Nothing here catches it, so a repeated key
		/// aborts the whole build.
		/// </summary>
		public static Dictionary<int,Actions> Create(IEnumerable<ConfigHelper.Adapter> sources) {
			Dictionary<int, Actions> dict = new Dictionary<int, Actions>();
			foreach (var adapter in sources) {
				var key = adapter.getFieldValue<int>("key");
				dict.Add(key, new Actions(adapter));
			}
			return dict;
		}//Create



		/// <summary>
		/// Names match case-insensitively. The result is false for an unknown name, or when the
		/// boxed value cannot be cast to T. For example, "DelayTime" with T=float succeeds, but
		/// T=double fails the unboxing cast and yields 0.
		/// </summary>
		public bool GetByFieldName<T>(string fieldName, out T value) {
			object gv;
			bool succ = true;
			if (0 == string.Compare(fieldName, "key", true)) {
				gv = key;
			}
			else if (0 == string.Compare(fieldName, "target", true)) {
				gv = target;
			}
			else if (0 == string.Compare(fieldName, "guideActType", true)) {
				gv = guideActType;
			}
			else if (0 == string.Compare(fieldName, "extraParam", true)) {
				gv = extraParam;
			}
			else if (0 == string.Compare(fieldName, "openConditionalID", true)) {
				gv = openConditionalID;
			}
			else if (0 == string.Compare(fieldName, "skipConditionalID", true)) {
				gv = skipConditionalID;
			}
			else if (0 == string.Compare(fieldName, "offsetX", true)) {
				gv = offsetX;
			}
			else if (0 == string.Compare(fieldName, "offsetY", true)) {
				gv = offsetY;
			}
			else if (0 == string.Compare(fieldName, "handDirection", true)) {
				gv = handDirection;
			}
			else if (0 == string.Compare(fieldName, "viewID", true)) {
				gv = viewID;
			}
			else if (0 == string.Compare(fieldName, "suspressDarkLayer", true)) {
				gv = suspressDarkLayer;
			}
			else if (0 == string.Compare(fieldName, "skipable", true)) {
				gv = skipable;
			}
			else if (0 == string.Compare(fieldName, "delayTime", true)) {
				gv = delayTime;
			}
			else if (0 == string.Compare(fieldName, "checkTarget", true)) {
				gv = checkTarget;
			}
			else if (0 == string.Compare(fieldName, "jumpNext", true)) {
				gv = jumpNext;
			}
			else if (0 == string.Compare(fieldName, "isFadeIn", true)) {
				gv = isFadeIn;
			}
			else if (0 == string.Compare(fieldName, "targetPosition", true)) {
				gv = targetPosition;
			}
			else if (0 == string.Compare(fieldName, "autoClickTime", true)) {
				gv = autoClickTime;
			}
			else {
				gv = default(T);
				succ = false;
			}
			try {
				value = (T)gv;
			} catch (Exception) {
				value = default(T);
				succ = false;
			}
			return succ;
		}//GetByFieldName


		private static Actions CreateFrom(CsvReader csv) {
			Actions obj = new Actions(csv);
			return obj;//the key is first data.
		}//CreateFrom













		/// <summary>
		/// row_count counts data rows from 1, after the header. An exception from one row is logged
		/// with its number and first column, and reading continues, so bad rows are dropped.
		/// </summary>
		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine) {
			var row_count = 0;
			// Short rows yield null fields instead of raising a missing-field error.
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var header  = csv.GetFieldHeaders();
			while (csv.ReadNextRecord()) {
				++row_count;
				try {
					oneLine(header, csv, row_count);
				} catch (Exception ex) {
					GameDebug.LogException(ex, "key name={1}, line = {0}", row_count, csv[0]);
				}
			}//while
		}//CreateByLine

		/// <summary>
		/// The resource is located by name through AutoConfigMgr; with a null callback nothing is
		/// read.
		/// </summary>
		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			if (null == oneLine) {
				return;
			}
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => {
				CustomLoader(reader, oneLine);
			});
		}//CreateFrom

		public static void CreateByMeta(Action<string[], CsvReader,int> oneLine) {
			CreateByMeta(cfgfilename, oneLine);
		}//CreateFrom


		public static void CustomLoader(TextReader reader, Action<string[], CsvReader, int> oneLine) {
			try {
				// The true argument makes the first record the header. Errors outside the per-row
				// handler are logged and swallowed, which keeps the rows already processed.
				using (CsvReader csv = new CsvReader(reader, true)) {
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine(csv, oneLine);
				}
			} catch (Exception ex) {
				GameDebug.LogException(ex);
			}
		}//CustomLoader

		public static Dictionary<int, Actions> Create(TextReader reader) {
			// 176 only sets the initial capacity.
			Dictionary<int, Actions> result = new Dictionary<int, Actions>(176);
			CustomLoader(reader, (headers, csv, rowCount) => {
				// A non-numeric key makes int.Parse throw, and a repeated key makes Add throw.
				// Either way the row is logged and skipped, so the first row with a key wins.
				var key = int.Parse(csv[0]);

				result.Add(key, CreateFrom(csv));

			});
			return result;
		}//Create



		public static void Load(TextReader reader) {
			if (null == cfgdict) {
				cfgdict = Create(reader);
				MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}//Load


		/// <summary>
		/// The key filter runs before the object is built and the line filter after; a row that
		/// fails either one is not added.
		/// </summary>
		private static void CreateOneLine(CsvReader csv, Dictionary<int, Actions> dict, Predicate<int> keyPred, Predicate<Actions> linePred = null) {
			var key = int.Parse(csv[0]);
			if (null != keyPred && !keyPred(key)) {
				return;
			}
			var item = CreateFrom(csv);
			if (null != linePred && !linePred(item)) {
				return;
			}
			dict.Add(key, item);
		}//CreateOneLine

		private static Dictionary<int,Actions> CreateByFilter(CsvReader csv,Dictionary<int, Actions> dict , Predicate<int> keyPred, Predicate<Actions> linePred = null) {
			// With no filter at all it returns null; otherwise it reads the default config through
			// CreateByMeta.
			if (null == keyPred && null == linePred) {
				return null;
			}
			var result = new Dictionary<int, Actions>();
			CreateByMeta((headers, lineCsv,rowCount) => {
				CreateOneLine(lineCsv, result, keyPred, linePred);
			});
			return result;
		}//CreateByFilter


		//load by file specified by meta file.
		public static Dictionary<int, Actions> Create() {
			// Rows come from the file that AutoConfigMgr resolves for cfgfilename.
			Dictionary<int, Actions> result = new Dictionary<int, Actions>(176);
			CreateByMeta( (headers, csv,rowCount) => {
				var key = int.Parse(csv[0]);

				result.Add(key, CreateFrom(csv));

			});
			return result;
		}//Create



		public static void Load() {
			if (null == cfgdict) {
				cfgdict = Create();
				MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}//Load

		/// <summary>
		/// Returns the old table for callers that still need it. The next static getter reloads
		/// from the file.
		/// </summary>
		public static Dictionary<int,Actions> UnLoad() {
			var old = cfgdict;
			cfgdict = null;//unload
			return old;
		}//UnLoad


		private static Action loadAction = null;
		/// <summary>
		/// Runs Load through RunNonUITask, reusing a single cached lambda. The completion logs any
		/// exception in the result and then calls act, even when loading failed.
		/// </summary>
		public static void LoadAsyn(Action act) {
			if (null == loadAction) {
				loadAction = () => { Load(); };
			}
			MultiTasks.UIThreadEventMgr.RunNonUITask(loadAction, result => {
				result.doIfSomething(arg => {
					GameDebug.LogException(arg);
				});
				if (null != act)
					act();
			});
		}




		//get an opject by spceifing it's key, and we ensure the opject is not null
		public static Actions GetByKey(int key) {
			//preload to ensure the load process
			Load();
			Actions a;
			try {
				// A missing key leaves a null result.
				cfgdict.TryGetValue(key, out a);
				return a;
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}

		}//GetByKey

		/// <summary>
		/// Gets Actions whose specfied by lamda expression.
		/// </summary>
		/// <returns>The by lambda.</returns>
		/// <param name="match">Match.</param>
		public static IEnumerable<KeyValuePair<int,Actions>> Get(Predicate<KeyValuePair<int,Actions>> match) {
			//preload to ensure the load process
			Load();
			try {
				return cfgdict.Filter(match);
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}

		}//GetByKey






		/// <summary>
		/// Keys this instance.
		/// </summary>
		public static IEnumerable<int> Keys() {
			//preload to ensure the load process
			Load();
			try {
				return cfgdict.Keys;
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}//try
		}//Keys

		//get all values in the Actions dictionary.
		public static IEnumerable<Actions> Values() {
			//preload to ensure the load process
			Load();
			try {
				return cfgdict.Values;
			} catch (Exception ex) {
				GameDebug.LogException(ex);
				return null;
			}//try
		}//Values
		/// <summary>
		/// Creates a delay action based on the given action, but only if its
		/// delay time is larger than the smallest delay time; otherwise null is returned.
		/// </summary>
		/// <returns>The command from.</returns>
		/// <param name="delayAct">Delay act.</param>
		public static Actions CreateCommandFrom(Actions delayAct) {
			// With delayTime 0.5 this returns a step with delay 0.5; 0.03 returns null; 3 is
			// clamped to 2.
			if (null == delayAct || delayAct.delayTime <= smallestDelayTime)
				return null;

			float cooldowntime = (delayAct.delayTime >= largestDelayTime ? largestDelayTime : delayAct.delayTime);
			// Only viewID, openConditionalID and the clamped delay carry over from the source
			// step.
			return new Actions(DelayActionID, delayAct.viewID, delayAct.target, cooldowntime, delayAct.openConditionalID);
		}//CreateCommandFrom


		public int? HandMMParam {
			get { return handMMParam; }
		}//HandMMParam

		public string[] OtherExtraParam {
			get { return otherExtraParam; }
		}//OtherExtraParam





		public int GetNumDynCmd() {
			var tmp = GetDynCmd();
			// Returns 0 when the step owns no delay step.
			return tmp == null ? 0 : tmp.Length;
		}//GetNumDynCmd

		public Actions GetDynCmd(int index) {
			var tmp = GetDynCmd();
			if (null != tmp && 0 <= index && index < tmp.Length) {
				return tmp[index];
			}
			return null;
		}//GetDynCmd
		public void ClearDelayCmd() {
			this.cacheCommands = null;
		}//ClearCmd


		private Actions[] GetDynCmd() {
			// The condition matches CreateCommandFrom's, so the cached element is never null. For
			// other steps this returns null unless a cache already exists.
			if (key != DelayActionID && delayTime > smallestDelayTime && cacheCommands == null) {
				cacheCommands = new Actions[1];
				cacheCommands[0] = Actions.CreateCommandFrom(this);
			}
			return cacheCommands;
		}//ActionCommands
		/// <summary>
		/// Same test as GetDynCmd, without building anything.
		/// </summary>
		public bool OwnDynCmd() {
			return key != DelayActionID && delayTime > smallestDelayTime;
		}//OwnDynCmd

		public override int GetHashCode() {
			// Only the key feeds the hash, so all synthetic delay steps hash alike.
			return key.GetHashCode();
		}//GetHashCode



		public string DebugString() {
			return string.Format(@"[Actions: key={0}, target={1}, guideActType={2}, extraParam={3}, openConditionalID={4}, skipConditionalID={5}, offsetX={6}, offsetY={7}, handDirection={8}, viewID={9}, suspressDarkLayer={10}, skipable={11}, delayTime={12}, checkTarget={13}, jumpNext={14}]",
				key, target, guideActType, extraParam, openConditionalID, skipConditionalID, offsetX, offsetY, handDirection, viewID, suspressDarkLayer, skipable, delayTime, checkTarget, jumpNext);
		}//ToString

		public override string ToString() {
			// Unlike DebugString, the format skips indices 6, 7, 8, 10 and 14, leaving out the
			// offsets, handDirection, suspressDarkLayer and jumpNext.
			return string.Format(@"[Actions: key={0}, target={1}, guideActType={2}, extraParam={3}, openConditionalID={4}, skipConditionalID={5}, viewID={9}, skipable={11}, delayTime={12}, checkTarget={13}]",
								  key, target, guideActType, extraParam, openConditionalID, skipConditionalID, offsetX, offsetY, handDirection, viewID, suspressDarkLayer, skipable, delayTime, checkTarget);
		}//ToString

		System.Predicate<AllPlayData> genFun(Conditionals cond) {
			// A conditional ID with no entry falls back to the FALSE predicate.
			return cond == null ? Conditionals.FALSE.GetFun() : cond.GetFun();
		}//genFun

		protected override void WhenConstructed() {
			// The null check lets every constructor path share this method.
			if (null == vid) vid = FP.Lazy.Create(_viewID);

			var cond = Conditionals.GetByKey(checkTarget);
			skipTargetFun = genFun(cond);
			cond = Conditionals.GetByKey(openConditionalID);
			openCondFun = genFun(cond);
			cond = Conditionals.GetByKey(skipConditionalID);
			skipCondFun = genFun(cond);
			cond = Conditionals.GetByKey(jumpNext);
			jumpNextFun = genFun(cond);
			if (!string.IsNullOrEmpty(extraParam)) {
				// For a Hand_MM step with extraParam "12; a ;;b", handMMParam becomes 12 and
				// otherExtraParam becomes ["a","b"]. Other types keep the first piece:
				// ["12","a","b"]. An empty extraParam leaves otherExtraParam null.
				string[] otherParam = extraParam.Split(';');
				if (guideActType == ActTypeEnum.Hand_MM || guideActType == ActTypeEnum.MM_Dialog) {
					int mmParamTmp;
					if (int.TryParse(otherParam[0], out mmParamTmp)) {
						this.handMMParam = mmParamTmp;
					}
					// The first piece is removed even when it is not a number.
					otherParam[0] = string.Empty;
					this.otherExtraParam = otherParam;
				}
				else {
					this.otherExtraParam = otherParam;
				}//split extraParam by ';'
				//clear empty string.
				List<string> otherList = new List<string>();
				for (int i = 0; i < this.otherExtraParam.Length; i++) {
					var orignal = this.otherExtraParam[i];
					if (string.IsNullOrEmpty(orignal))
						continue;
					var trans = orignal.Trim();
					if (string.IsNullOrEmpty(trans))
						continue;
					otherList.Add(trans);
				}//for
				this.otherExtraParam = otherList.ToArray();
			}//if

		}//WhenConstructed




		public bool allowJump {
			get {
				return CanJumpNext();
			}
		}

		public bool CanJumpNext() {
			// Evaluated anew on each call; nothing is cached.
			return jumpNextFun(AllPlayData.Sample());
		}
		public bool CanSkipTarget() {
			return skipTargetFun(AllPlayData.Sample());
		}
		public bool isOpen() {
			return openCondFun(AllPlayData.Sample());
		}

		public bool isSkip() {
			return skipCondFun(AllPlayData.Sample());
		}//isSkip



		/// <summary>
		/// Logs the step, then rethrows. Through the Lazy wrapper, this means mapViewID and
		/// isExecInView throw when AllPlayData.getViewID throws.
		/// </summary>
		ViewID _viewID() {
			try {
				return AllPlayData.getViewID(viewID);
			}
			catch (Exception ex) {
				GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "get view ID error,{0}", this);
				throw ex;
			}
		}//viewIDs

		public ViewID mapViewID() {
			return vid.Value;
		}//mapViewID

		public bool isExecInView(ViewID viewID) {
			return vid.Value == viewID;
		}//checkViewID

		/// <summary>
		/// Entries equal to ViewID.Invaild are skipped, so a step whose view resolves to Invaild
		/// never matches here. The single-ID overload can match it.
		/// </summary>
		public bool isExecInView(ViewID[] clickables) {
			if (null == clickables) {
				return false;
			}
			foreach (var item in clickables) {
				if (item == ViewID.Invaild)
					continue;
				if (item == vid.Value)
					return true;
			}
			return false;
		}//checkViewID

		/// <summary>
		/// Coroutine that evaluates the open and skip conditions of every loaded step, yielding
		/// between checks. It reads cfgdict directly, so Load must run first.
		/// </summary>
		public static System.Collections.IEnumerator TestConditions() {
			foreach (var item in cfgdict) {
				Actions act = item.Value;
				bool open = act.isOpen();
				yield return null;
				bool skip = act.isSkip();
				yield return null;
			}//
		}
	}
}
