/*
 * Connects ChineseString to ConfigController: Load and UnLoad forward to its static cache, and
 * name repeats its CSV path. CreateByMeta passes the caller's path and row callback straight
 * through.
 */
using System;
using Common;
using UnityEngine;
using LitJson;
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;
using CONFIG_chineseString;

namespace ConfigHelper
{
	internal class chineseStringChineseStringController:ConfigController
	{
		
		public override void Load()
		{
			ChineseString.Load();
		}
		
		public override void UnLoad()
		{
			ChineseString.UnLoad();
		}
		
		
		public override string name {
			get {
				return "Assets/Config/chineseString/ChineseString.csv";
			}
		}
		
		
		
		
		
		public override void CreateByMeta (string configName, Action<string[], CsvReader, int> oneLine)
		{
			ChineseString.CreateByMeta(configName, oneLine);
		}
	}
}
