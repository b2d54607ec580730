/*
 * Registers the assistant CSV with the config system: name gives its asset path, and Load, UnLoad
 * and CreateByMeta each pass straight through to the static CONFIG_Assistant.Assistant table.
 */
using LumenWorks.Framework.IO.Csv;
using GameFramework;
using ConfigHelper;
using UnityEngine;
using System;

namespace ConfigHelper
{
	class AssistantAssistantController : ConfigController
	{
		public AssistantAssistantController()
		{
		}
		public override void Load() 
		{
			CONFIG_Assistant.Assistant.Load();
		}
		public override void UnLoad() 
		{
			CONFIG_Assistant.Assistant.UnLoad();
		}
		public override string name
		{
			get { return "Assets/Config/Assistant/Assistant.csv"; }
		}
		public override void CreateByMeta(string configName, Action<string[], CsvReader, int> oneLine)
		{
			CONFIG_Assistant.Assistant.CreateByMeta(configName, oneLine);
		}
	}
}
