using System;
using System.IO;
using System.Collections.Generic;
using LumenWorks.Framework.IO.Csv;
using Common;
namespace CONFIG_Guidance {
	/// <summary>
	/// One row of the guide table: a guide is a sequence of steps (keys of Actions, column actions,
	/// separated by ';') run one after the other. progress is the index of the current step; a guide
	/// whose progress has passed its last step is finished. A step with a delay first runs its
	/// derived delay step (Actions.GetDynCmd). Progress changes are collected for the next request
	/// to the server (GetChangedSet), and the server's saved progress is applied by PreLoad.
	/// </summary>
	public class Guidance : MachineBase {
		public const string cfgfilename = "Assets/Config/Guidance/Guidance.csv";

		public enum guideType {
			Strong, Weak
		}//guideType

		public readonly int key, priority;
		public readonly string actions;
		public readonly guideType guideTypeField;
		public readonly bool breakable;

		/// <summary>
		/// Saving progress to the server (switched with F6 while testing).
		/// </summary>
		public static bool SwitchOnOffSave = true;

		private static Dictionary<int, Guidance> cfgdict = null;
		private static HashSet<int> changedKeys = new HashSet<int>();

		private int[] actionKeys;
		private int curProgress;
		private int dynCmdIndex;

		private Guidance(CsvReader csv) {
			int.TryParse(csv[0], out key);
			actions = csv[2];
			guideTypeField = (guideType)Enum.Parse(typeof(guideType), csv[3]);
			int.TryParse(csv[4], out priority);
			bool.TryParse(csv[5], out breakable);
			WhenConstructed();
		}//Guidance

		protected override void WhenConstructed() {
			var keys = new List<int>();
			if (!string.IsNullOrEmpty(actions)) {
				foreach (var part in actions.Split(';')) {
					int actKey;
					if (int.TryParse(part.Trim(), out actKey))
						keys.Add(actKey);
				}
			}
			actionKeys = keys.ToArray();
		}//WhenConstructed

		public int progress {
			get { return curProgress; }
		}

		public bool isFinished() {
			return curProgress >= actionKeys.Length;
		}

		public bool IsStrongGuide() {
			return guideTypeField == guideType.Strong;
		}

		public bool isLastAct {
			get { return curProgress == actionKeys.Length - 1; }
		}

		Actions actAt(int index) {
			if (index < 0 || index >= actionKeys.Length)
				return null;
			return Actions.GetByKey(actionKeys[index]);
		}

		/// <summary>
		/// The current step, or null once the guide is finished. With withDynCmd, a step that owns
		/// a delay step gives that delay step until it has run.
		/// </summary>
		public Actions getCurrentAct(bool withDynCmd = true) {
			var act = actAt(curProgress);
			if (withDynCmd && act != null && dynCmdIndex < act.GetNumDynCmd())
				return act.GetDynCmd(dynCmdIndex);
			return act;
		}

		/// <summary>
		/// Lets the current step's delay step run again (a weak guide left its view).
		/// </summary>
		public void resetCurAct(ViewID viewID) {
			var act = actAt(curProgress);
			if (act != null && act.isExecInView(viewID))
				return;
			dynCmdIndex = 0;
			if (act != null)
				act.ClearDelayCmd();
		}

		/// <summary>
		/// The step that follows the current one, if any.
		/// </summary>
		public bool getNextAction(out int newProgress, out Actions newAct) {
			var act = actAt(curProgress);
			if (act != null && dynCmdIndex < act.GetNumDynCmd()) {
				newProgress = curProgress;
				newAct = act;
				return true;
			}
			newProgress = curProgress + 1;
			newAct = actAt(newProgress);
			return newAct != null;
		}

		/// <summary>
		/// The steps after the current one, in order.
		/// </summary>
		public Actions[] GetJumpPossibles() {
			var result = new List<Actions>();
			for (int i = curProgress + 1; i < actionKeys.Length; i++) {
				var act = actAt(i);
				if (act == null)
					break;
				result.Add(act);
			}
			return result.ToArray();
		}

		/// <summary>
		/// Whether a step from the current one on runs in viewID.
		/// </summary>
		public bool ContainView(ViewID viewID) {
			for (int i = curProgress; i < actionKeys.Length; i++) {
				var act = actAt(i);
				if (act != null && act.isExecInView(viewID))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Ends the current step (or its delay step) and files the guide in the table under the
		/// view of the step now current; a finished guide leaves the table.
		/// </summary>
		public void updateProgress(Dictionary<ViewID, HashSet<Guidance>> table) {
			var act = actAt(curProgress);
			if (act != null && dynCmdIndex < act.GetNumDynCmd()) {
				dynCmdIndex++;
				return;
			}
			setProgress(curProgress + 1);
			reindex(table);
		}

		/// <summary>
		/// Skips the current step, its delay step included.
		/// </summary>
		public void jumpProgress(Dictionary<ViewID, HashSet<Guidance>> table) {
			setProgress(curProgress + 1);
			reindex(table);
		}

		void reindex(Dictionary<ViewID, HashSet<Guidance>> table) {
			if (table == null)
				return;
			GuidanceImpl.ActionTableTypeExt.removeGuidance(table, this);
			if (!isFinished())
				GuidanceImpl.ActionTableTypeExt.addGuidance(table, this);
		}

		void setProgress(int newProgress) {
			if (newProgress == curProgress)
				return;
			curProgress = newProgress;
			dynCmdIndex = 0;
			changedKeys.Add(key);
		}

		public override int GetHashCode() {
			return key.GetHashCode();
		}

		public override string ToString() {
			return string.Format("[Guidance: key={0}, actions={1}, guideType={2}, priority={3}, breakable={4}, progress={5}]",
				key, actions, guideTypeField, priority, breakable, curProgress);
		}

		public static bool updateProgress(int guideID, int progress) {
			var guide = GetByKey(guideID);
			if (guide == null)
				return false;
			guide.setProgress(progress);
			return true;
		}

		/// <summary>
		/// Ends the current step of the guide guideID, outside any view table; false when no such guide.
		/// </summary>
		public static bool updateProgress(int guideID) {
			var guide = GetByKey(guideID);
			if (guide == null)
				return false;
			guide.updateProgress(null);
			return true;
		}

		/// <summary>
		/// Sets the guide's progress to the step with key actId.
		/// </summary>
		public static bool updateProgressByActId(int guideID, int actId) {
			var guide = GetByKey(guideID);
			if (guide == null)
				return false;
			int index = Array.IndexOf(guide.actionKeys, actId);
			if (index < 0)
				return false;
			guide.setProgress(index);
			return true;
		}

		/// <summary>
		/// Moves the progress changed since the last call into guideProg; false when nothing
		/// changed or saving is switched off.
		/// </summary>
		public static bool GetChangedSet(List<GuidanceService.GuidanceProgress> guideProg) {
			if (!SwitchOnOffSave || changedKeys.Count == 0 || cfgdict == null)
				return false;
			foreach (var guideKey in changedKeys) {
				Guidance guide;
				if (cfgdict.TryGetValue(guideKey, out guide)) {
					var rec = new GuidanceService.GuidanceProgress();
					rec.GuideID = guideKey;
					rec.Progress = guide.curProgress;
					guideProg.Add(rec);
				}
			}
			changedKeys.Clear();
			return guideProg.Count > 0;
		}

		/// <summary>
		/// The unfinished guides filed under the view of their current step.
		/// </summary>
		public static Dictionary<ViewID, HashSet<Guidance>> buildIndex() {
			Load();
			var table = new Dictionary<ViewID, HashSet<Guidance>>();
			foreach (var guide in cfgdict.Values) {
				if (!guide.isFinished())
					GuidanceImpl.ActionTableTypeExt.addGuidance(table, guide);
			}
			return table;
		}

		/// <summary>
		/// Loads the table and applies the progress the server saved.
		/// </summary>
		public static void PreLoad() {
			Load();
			AllPlayData.rectifyGuidanceProgress();
			changedKeys.Clear();
		}

		/// <summary>
		/// Back to no progress (logout).
		/// </summary>
		public static void Clear() {
			if (cfgdict != null) {
				foreach (var guide in cfgdict.Values) {
					guide.curProgress = 0;
					guide.dynCmdIndex = 0;
				}
			}
			changedKeys.Clear();
		}

		public static Guidance GetByKey(int key) {
			Load();
			Guidance g;
			cfgdict.TryGetValue(key, out g);
			return g;
		}//GetByKey

		private static void CreateByLine(CsvReader csv, Action<string[], CsvReader, int> oneLine) {
			var row_count = 0;
			csv.MissingFieldAction = MissingFieldAction.ReplaceByNull;
			var header = csv.GetFieldHeaders();
			while (csv.ReadNextRecord()) {
				++row_count;
				try {
					oneLine(header, csv, row_count);
				} catch (Exception ex) {
					GameDebug.LogException(ex, "key name={1}, line = {0}", row_count, csv[0]);
				}
			}//while
		}//CreateByLine

		public static void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine) {
			if (null == oneLine) {
				return;
			}
			ConfigHelper.AutoConfigMgr.UseResouce(configName, (reader) => {
				try {
					using (CsvReader csv = new CsvReader(reader, true)) {
						CreateByLine(csv, oneLine);
					}
				} catch (Exception ex) {
					GameDebug.LogException(ex);
				}
			});
		}//CreateByMeta

		public static void Load() {
			if (null == cfgdict) {
				var result = new Dictionary<int, Guidance>();
				CreateByMeta(cfgfilename, (headers, csv, rowCount) => {
					var key = int.Parse(csv[0]);
					result.Add(key, new Guidance(csv));
				});
				cfgdict = result;
				MachineBase.OnDictionaryCreated.DoOnceNull();
			}
		}//Load

		public static Dictionary<int, Guidance> UnLoad() {
			var old = cfgdict;
			cfgdict = null;
			return old;
		}//UnLoad
	}
}
