// 该代码是通过EZEngine工具自动生成，不要手动修改

using UnityEngine;
using System.Collections.Generic;
using System;



public class AssistConfigDataComponent : DataComponentBase
{
    public List<AssistConfigTemplate> AllTemplate { get; set; }

    public AssistConfigDataComponent()
    {
        // Starts empty, so GetTemplate returns null for every key until PreLoad has filled the
        // list.
        AllTemplate = new List<AssistConfigTemplate>();
    }

    #region 模板方法
    public AssistConfigTemplate GetTemplate(int key)
    {
     // Looks up by list position, not by a template's Id; a null list or any key outside 0 to
     // Count-1 gives null, for example key 5 when the list holds 5 entries.
     if ((AllTemplate == null) || (AllTemplate.Count <= key) || (key < 0) )
         {
             return null;
         }
         return AllTemplate[key];
    }
    #endregion

    public override void PreLoad()
    {
        var formatString = ParseFormat(file_manager.GetFullPath("cfg/AssistConfig"), typeof(AssistConfigTemplate));
    // LoadFromBinary takes the list by ref, and a property cannot be passed by ref, so the list
    // goes through a local and is written back afterwards.
    var allTemplate = AllTemplate;
    LoadFromBinary<AssistConfigTemplate>("cfg/AssistConfig", ref allTemplate, formatString);
    AllTemplate = allTemplate;
    }


}
