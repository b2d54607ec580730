/*
 * Writes recorded guide-action rows to Actions.auto.csv, one folder above the Unity data folder.
 * The static constructor finds where each needed header sits in CONFIG_Guidance.Actions.Headers.
 * StopRecord flushes the shared cache buffer. If the file exists, the buffer is appended to it;
 * otherwise the buffer is written after a header row built from the same headers.
 */
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class GuideAutoRecorder {
	private const string targetFieldName = "target";
	private const string targetOffsetXFieldName = "offsetX";
	private const string targetOffsetYFieldName = "offsetY";
	private const string actionIDFieldName = "key";
	private const string extraParamFieldName = "extraParam";

	static string[] ActionsHeaders = null;
	/// <summary>
	/// For each name in headerNeeded, its position in ActionsHeaders at the same index; -1 marks a
	/// header that was not found.
	/// </summary>
	static int[] indexList = null;
	static StringBuilder cache = new StringBuilder();

	public static void Record(AutoRecordGuideConfig configGo, GameObject target, Vector3 handOffset, Vector3 mmOffset)
	{
		
	}

	static GuideAutoRecorder()
	{
		ActionsHeaders = CONFIG_Guidance.Actions.Headers;

		string[] headerNeeded = {
			targetFieldName,
			targetOffsetXFieldName,
			targetOffsetYFieldName,
			actionIDFieldName,
			extraParamFieldName,
			"Remarks",
			"viewID",
			"guideActType",
		};

		indexList = new int[headerNeeded.Length];
	
		// A missing header is only logged, so the type still finishes initialising with -1 in that
		// slot.
		for (int i = 0; i < headerNeeded.Length; i++) {

			indexList [i] = SearchIndex (headerNeeded [i]);
			if (indexList [i] == -1) {
				GameDebug.LogWithFormat (GameDebug.LogLevel.ERROR, "Action Header {0} not found", headerNeeded [i]);
			}
		}
	}
		 
	static int SearchIndex(string nm)
	{
		for (int i = 0; i < ActionsHeaders.Length; ++i) {
			if (ActionsHeaders [i] == nm)
				return i;
		}
		return -1;
	}

	public static void StartRecord()
	{
	}

	public static void StopRecord()
	{
		string filePath = Application.dataPath + @"/../Actions.auto.csv";
		if(File.Exists(filePath)) {
			// Ends the buffered text with a newline before it is appended to the file.
			cache.AppendLine ();

			File.AppendAllText (filePath, cache.ToString ());
			// The buffer is replaced after each flush, so its rows are written once.
			cache = new StringBuilder ();

			Debug.Log (ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg ("64").Text + filePath);
		} else {
			using (var sw = new StreamWriter (filePath, false, Encoding.UTF8)) {

				//ActionsHeaders
				for (int i = 0; i < ActionsHeaders.Length; ++i) {
					sw.Write (ActionsHeaders [i]);
					if (i != ActionsHeaders.Length - 1)
						sw.Write (",");
					else
						sw.WriteLine ();
				}
				sw.WriteLine (cache);
				cache = new StringBuilder ();
				Debug.Log (ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg ("65").Text + filePath);
			}
		}
	}


}
