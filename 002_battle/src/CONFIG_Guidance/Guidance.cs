using System;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using GuidanceImpl;

namespace CONFIG_Guidance {
	/// <summary>
	/// One row of the guide table: a guide is an ordered list of Actions (column "actions", keys
	/// separated by ';'). progress is the index of the current action; -1 means the guide is done.
	/// A delay step that an action derives (Actions.GetDynCmd) runs between that action and the next.
	/// </summary>
	public class Guidance : Common.MachineBase {
		public const string cfgfilename = "Assets/Config/Guidance/Guidance.csv";
		/// <summary>Progress of a guide that has run all its actions.</summary>
		public const int FinishedProgress = -1;

		public enum guideType {
			Strong, Weak
		}

		public readonly int key;
		public readonly guideType guideTypeField;
		public readonly int priority;
		public readonly bool breakable;
		public readonly string actions;

		/// <summary>Index of the current action in acts, or FinishedProgress.</summary>
		public int progress { get; private set; }
		/// <summary>Index of the running delay step of the current action, -1 for the action itself.</summary>
		private int dynIndex = -1;
		private Actions[] acts;

		/// <summary>When off, progress changes are not sent to the server (F6 in GuidanceMgr).</summary>
		public static bool SwitchOnOffSave = true;
		private static readonly HashSet<int> changedSet = new HashSet<int>();
		private static Dictionary<int, Guidance> cfgdict;

		private Guidance(CsvReader csv) {
			int.TryParse(csv[0], out key);
			guideTypeField = (guideType)Enum.Parse(typeof(guideType), csv[2]);
			int.TryParse(csv[3], out priority);
			bool.TryParse(csv[4], out breakable);
			actions = csv[5];
			WhenConstructed();
		}

		#region Custom Loader interface

		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine) {
			int rowCount = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			string[] headers = csv.GetFieldHeaders ();
			while (csv.ReadNextRecord()) {
				rowCount ++;
				try {
					oneLine (headers, csv, rowCount);
				}catch(Exception e) {
					GameDebug.LogException (e, "key name={1}, line = {0}", rowCount, csv[0]);
				}
			}
		}

		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			if (oneLine == null)
				return;
			global::ConfigHelper.AutoConfigMgr.UseResouce (configName, (reader) => {
				CustomLoader (reader, oneLine);
			});
		}

		public static void CreateByMeta(Action<string[], CsvReader, int> oneLine) {
			CreateByMeta(cfgfilename, oneLine);
		}

		public static void CustomLoader(System.IO.TextReader reader, Action<string[], CsvReader, int> oneLine) {
			try {
				using (CsvReader csv = new CsvReader (reader, true)) {
					csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
					CreateByLine (csv, oneLine);
				}
			}
			catch(Exception e) {
				GameDebug.LogException (e);
			}
		}

		public static Dictionary<int, Guidance> Create() {
			Dictionary<int, Guidance> result = new Dictionary<int, Guidance>();
			CreateByMeta ((headers,csv,rowCount) => {
				var k = int.Parse(csv[0]);
				result.Add (k, new Guidance (csv));
			});
			return result;
		}

		public static void Load() {
			if(cfgdict == null) {
				cfgdict = Create();
				OnDictionaryCreated.DoOnceNull();
			}
		}

		public static Dictionary<int, Guidance> UnLoad() {
			var result = cfgdict;
			cfgdict = null;
			return result;
		}

		public static Guidance GetByKey(int key) {
			Load();
			Guidance outval;
			cfgdict.TryGetValue(key, out outval);
			return outval;
		}

		public static IEnumerable<Guidance> Values() {
			Load();
			return cfgdict.Values;
		}

		#endregion

		#region Progress (all guides)

		/// <summary>
		/// Loads the table, then applies the progress the server saved (AllPlayData.SaveGuidanceProgress).
		/// </summary>
		public static void PreLoad() {
			Load();
			AllPlayData.rectifyGuidanceProgress();
		}

		/// <summary>Forgets every guide's progress and the unsent changes (logout).</summary>
		public static void Clear() {
			UnLoad();
			changedSet.Clear();
		}

		/// <summary>
		/// Writes the guides whose progress changed since the last call into writer; true when any did.
		/// </summary>
		public static bool GetChangedSet(List<GuidanceService.GuidanceProgress> writer) {
			bool result = false;
			if (cfgdict != null) {
				foreach (int guideID in changedSet) {
					Guidance guide;
					if (!cfgdict.TryGetValue(guideID, out guide))
						continue;
					GuidanceService.GuidanceProgress rec = new GuidanceService.GuidanceProgress();
					rec.GuideID = guideID;
					rec.Progress = guide.progress;
					writer.Add(rec);
					result = true;
				}
			}
			changedSet.Clear();
			return result;
		}

		/// <summary>Finishes the guide.</summary>
		public static bool updateProgress(int guideKey) {
			return updateProgress(guideKey, FinishedProgress);
		}

		/// <summary>Sets a guide's progress; true when the guide exists and its progress changed.</summary>
		public static bool updateProgress(int guideKey, int progress) {
			var guide = GetByKey(guideKey);
			if (guide == null)
				return false;
			return guide.setProgress(progress);
		}

		/// <summary>Moves a guide to the action actId; false when the guide or the action in it is not found.</summary>
		public static bool updateProgressByActId(int guideKey, int actId) {
			var guide = GetByKey(guideKey);
			if (guide == null)
				return false;
			var list = guide.Acts;
			for (int i = 0; i < list.Length; i++) {
				if (list[i] != null && list[i].key == actId)
					return guide.setProgress(i);
			}
			return false;
		}

		/// <summary>Every unfinished guide, filed under the view of its current action.</summary>
		public static Dictionary<ViewID, HashSet<Guidance>> buildIndex() {
			var table = new Dictionary<ViewID, HashSet<Guidance>>();
			foreach (var guide in Values()) {
				if (!guide.isFinished())
					table.addGuidance(guide);
			}
			return table;
		}

		#endregion

		#region Progress (one guide)

		private Actions[] Acts {
			get {
				if (acts == null) {
					var list = new List<Actions>();
					if (!string.IsNullOrEmpty(actions)) {
						foreach (var s in actions.Split(';', ',')) {
							int actKey;
							if (!int.TryParse(s.Trim(), out actKey))
								continue;
							var act = Actions.GetByKey(actKey);
							if (act == null)
								GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "guide {0}: action {1} not found", key, actKey);
							else
								list.Add(act);
						}
					}
					acts = list.ToArray();
				}
				return acts;
			}
		}

		private bool setProgress(int value) {
			if (value < 0 || value >= Acts.Length)
				value = FinishedProgress;
			dynIndex = -1;
			if (value == progress)
				return false;
			progress = value;
			if (SwitchOnOffSave)
				changedSet.Add(key);
			return true;
		}

		public bool isFinished() {
			return progress < 0 || progress >= Acts.Length;
		}

		public bool IsStrongGuide() {
			return guideTypeField == guideType.Strong;
		}

		public bool isLastAct {
			get { return !isFinished() && progress == Acts.Length - 1; }
		}

		/// <summary>
		/// The current action; with dynCmd, the delay step it is running instead, if any. Null when done.
		/// </summary>
		public Actions getCurrentAct(bool dynCmd = true) {
			if (isFinished())
				return null;
			var act = Acts[progress];
			if (dynCmd && dynIndex >= 0)
				return act.GetDynCmd(dynIndex) ?? act;
			return act;
		}

		/// <summary>The step after the current one: a delay step of the current action, else the next action.</summary>
		public bool getNextAction(out int newProgress, out Actions newAct) {
			newProgress = FinishedProgress;
			newAct = null;
			if (isFinished())
				return false;
			var act = Acts[progress];
			if (dynIndex + 1 < act.GetNumDynCmd()) {
				newProgress = progress;
				newAct = act.GetDynCmd(dynIndex + 1);
				return true;
			}
			if (progress + 1 < Acts.Length) {
				newProgress = progress + 1;
				newAct = Acts[newProgress];
				return true;
			}
			return false;
		}

		/// <summary>Goes on to the next step; a guide that is done leaves the table.</summary>
		public void updateProgress(Dictionary<ViewID, HashSet<Guidance>> table) {
			if (isFinished())
				return;
			var act = Acts[progress];
			if (dynIndex + 1 < act.GetNumDynCmd()) {
				dynIndex++;
				return;
			}
			setProgress(progress + 1);
			if (isFinished())
				table.removeGuidance(this);
		}

		/// <summary>Skips the current action (and its delay steps) and files the guide under its new view.</summary>
		public void jumpProgress(Dictionary<ViewID, HashSet<Guidance>> table) {
			if (isFinished())
				return;
			setProgress(progress + 1);
			table.removeGuidance(this);
			if (!isFinished())
				table.addGuidance(this);
		}

		/// <summary>
		/// The actions that may be jumped to from the current one: each next action, as long as the
		/// one before it allows a jump.
		/// </summary>
		public Actions[] GetJumpPossibles() {
			var result = new List<Actions>();
			if (!isFinished()) {
				for (int i = progress; i + 1 < Acts.Length && Acts[i].CanJumpNext(); i++)
					result.Add(Acts[i + 1]);
			}
			return result.ToArray();
		}

		/// <summary>Drops a running delay step when the current action is not in viewID, so the action runs again.</summary>
		public void resetCurAct(ViewID viewID) {
			var act = getCurrentAct(false);
			if (act != null && dynIndex >= 0 && !act.isExecInView(viewID)) {
				dynIndex = -1;
				act.ClearDelayCmd();
			}
		}

		/// <summary>True when an action still to run is in viewID.</summary>
		public bool ContainView(ViewID viewID) {
			if (isFinished())
				return false;
			for (int i = progress; i < Acts.Length; i++) {
				if (Acts[i].isExecInView(viewID))
					return true;
			}
			return false;
		}

		#endregion

		public override int GetHashCode() { return key.GetHashCode(); }
		public override string ToString() {
			return string.Format("[Guidance: key={0}, guideType={1}, priority={2}, progress={3}, actions={4}]", key, guideTypeField, priority, progress, actions);
		}
	}
}
namespace ConfigHelper {
	using cfgType = CONFIG_Guidance.Guidance;
	/// <summary>
	/// For GameDataController
	/// </summary>
	class GuidanceGuidanceController : ConfigController {
		public override void Load () {
			cfgType.Load();
		}
		public override void UnLoad () {
			cfgType.UnLoad();
		}
		public override string name {
			get {
				return cfgType.cfgfilename;
			}
		}
		public override void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine) {
			cfgType.CreateByMeta(configName, oneLine);
		}
	}
}
