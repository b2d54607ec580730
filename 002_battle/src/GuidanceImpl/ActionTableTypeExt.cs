/*
 * Keeps a table from ViewID to the set of Guidance tied to that view. Guides are added under their
 * current action's view or under a given view they contain, and removed from one view or from all.
 * Sets emptied by removal stay in the table.
 */
using System.Collections.Generic;

namespace GuidanceImpl
{
	using CONFIG_Guidance;
	using System.Text;

	public static class ActionTableTypeExt
	{
		/// <summary>
		/// Writes each key as key=..., then every guidance on its own line, with a blank line after
		/// each key.
		/// </summary>
		public static string DebugString(this Dictionary<ViewID, HashSet<Guidance>> table)
		{
			StringBuilder sb = new StringBuilder();
			foreach(var item in table)
			{
				sb.AppendFormat("key={0},", item.Key);
				foreach(var value in item.Value)
				{
					sb.Append (value);
					sb.AppendLine();
				}
				sb.AppendLine();
			}
			return sb.ToString();
		}

		public static bool addGuidance(this Dictionary<ViewID, HashSet<Guidance>> table, Guidance guide)
		{
			bool changed = false;
			
			// Without a current action, nothing is added and false is returned.
			CONFIG_Guidance.Actions currentAct = guide.getCurrentAct(false);
			if (currentAct != null) {
				
				ViewID viewID = currentAct.mapViewID();
				
				HashSet<Guidance> value;
				if(!table.TryGetValue(viewID, out value))
				{
					value = new HashSet<Guidance>();
					table.Add(viewID, value);
				}
				
				changed = value.Add(guide);
			}
			
			return changed;
		}
		
		public static bool addGuidance(this Dictionary<ViewID, HashSet<Guidance>> table, Guidance guide, ViewID viewID)
		{
			// The guide is added only when it contains viewID, and otherwise the table gains no
			// key.
			bool ok = guide.ContainView(viewID);
			if (ok) {
				HashSet<Guidance> value;
				if(!table.TryGetValue(viewID, out value))
				{
					value = new HashSet<Guidance>();
					table.Add(viewID, value);
				}
				
				return value.Add(guide);
			}

			return false;
		}

		public static bool removeGuidance(this Dictionary<ViewID, HashSet<Guidance>> table, Guidance guide)
		{
			int removeMarker = 0;
			if (table == null || guide == null) {
				return (removeMarker > 0);
			}

			// Removes the guide from every view's set and returns true if any set held it.
			foreach (var kv in table)
			{
				ViewID viewID = kv.Key;

				HashSet<Guidance> value;
				if (table.TryGetValue (viewID, out value)) {
					if (value.Remove (guide)) {
						removeMarker ++;
					}
				}
			}

			return (removeMarker > 0);
		}
		
		public static bool removeGuidance(this Dictionary<ViewID, HashSet<Guidance>> table, Guidance guide, ViewID viewID)
		{
			bool ok = false;
			if (table == null || guide == null) {
				return ok;
			}

			HashSet<Guidance> value;
			if (table.TryGetValue (viewID, out value)) {
				ok = value.Remove (guide);
			}

			// When the guide is not found under viewID, every view is searched instead.
			if (!ok) {
				return table.removeGuidance (guide);
			}

			return ok;
		}
	}
}
