/*
 * Turns a text list of attribute name and value pairs into an object of type T. Each pair's name
 * is looked up in the attribute language config and replaced by that entry's id. The resulting
 * id-to-value map goes through JSON into DataSynHelper.ToNoOptObj. Pairs whose name has no config
 * entry are dropped, and null or empty input gives default(T).
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using CONFIG_AttributeLanguage;

// 属性助手类
internal class AttributeHelper
{
    /// <summary>
    /// 根据属性的字符串描述分解为一个属性对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="attrData"></param>
    /// <returns></returns>
    public static T ParseAttrInfo2Obj<T>(string attrData)
    {
        if (string.IsNullOrEmpty(attrData))
            return default(T);

        Dictionary<string, string> arrReplaceChineseLanguage = new Dictionary<string, string>();

        // 将中文属性名映射为属性id
        FP.Tuple<string, string>[] attrArr = StringExtension.SplitToTupleArr(attrData, ';', '_');
        // The string is split into entries on ';' and each entry on '_', so "nameA_10;nameB_5"
        // gives (nameA, "10") and (nameB, "5"); values stay strings in the JSON.
        for (int i = 0, max = attrArr.Length; i < max; i++)
        {
            FP.Tuple<string, string> attr = attrArr[i];
            if (attr == null) continue;
            var sourceCfg = AttributeLanguageCfg.GetCfgByChineseName(attr.p1);
            if (sourceCfg == null)
                continue;
            // Dictionary.Add throws if two names map to the same config id, so a repeated
            // attribute fails the whole parse.
            arrReplaceChineseLanguage.Add(sourceCfg.id, attr.p2);
        }

        // 反序列化
        return DataSynHelper.ToNoOptObj<T>(JsonMapper.ToJson(arrReplaceChineseLanguage));
    }
}
