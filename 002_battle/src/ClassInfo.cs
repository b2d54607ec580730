/*
 * Maps a type's instance fields to JSON converters and uses them to build, update and serialise
 * objects of that type. The constructor sorts every field into a primitive, list, hashtable,
 * dictionary or nested-class handler, keyed by field name. FromJson creates an instance and passes
 * it to UpdateInstance, which routes each JSON key through the option's key translation to the
 * matching handler. ToJson asks every handler for its string and assembles those strings into one
 * JSON object.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Reflection;

public class ClassInfo
{
    Type m_type;
	/// <summary>
	/// Field name to IFieldJson handler; filled once in the constructor and only read afterwards.
	/// </summary>
	Hashtable fieldInfoMap = new Hashtable();

    public ClassInfo(Type type)
    {
        this.m_type = type;
        FieldInfo[] fieldlist = type.GetFields(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance);
        foreach (FieldInfo fieldInfo in fieldlist)
        {
            string fieldName = fieldInfo.Name;
            Type fieldType = fieldInfo.FieldType;
            IFieldJson fieldJson = null;
            // Order matters: a type that passes more than one check gets the first matching
            // handler, and anything matching none is treated as a nested class.
            if (FieldTypeHelper.isPrimitive(fieldType))
            {
                fieldJson = new FieldPrimitive(fieldInfo);
            }
            else if (FieldTypeHelper.isList(fieldType))
            {
                fieldJson = new FieldList(fieldInfo);
            }
            else if (FieldTypeHelper.isHashtable(fieldType))
            {
                fieldJson = new FieldHashTable(fieldInfo);
            }
            else if (FieldTypeHelper.isDictionary(fieldType))
            {
                fieldJson = new FieldDictionary(fieldInfo);
            }
            else
            {
                fieldJson = new FieldClass(fieldInfo);
            }
            fieldInfoMap.Add(fieldName, fieldJson);
        }

    }

    public object FromJson(JsonData jsonData, JsonOpt jsonOpt)
    {
        // Requires m_type to have an accessible parameterless constructor; fields absent from the
        // JSON keep their constructor defaults.
        object target = Activator.CreateInstance(m_type);
        UpdateInstance(target, jsonData, jsonOpt);
        return target;
    }

    public void UpdateInstance(object target, JsonData jsonDataP, JsonOpt jsonOpt)
    {
         IDictionary jsondatas= (IDictionary)jsonDataP;
         // JSON keys are translated to field names through GetOriKey; keys with no matching field
         // are skipped silently.
         foreach (string keyJson in jsondatas.Keys)
         {
             JsonData json = (JsonData)jsondatas[keyJson];

             string orikey = jsonOpt.GetOriKey(keyJson);
             if (fieldInfoMap.ContainsKey(orikey))
             {
                 IFieldJson field = (IFieldJson)fieldInfoMap[orikey];
                 try
                 {
                     field.FromJson(target, json, jsonOpt);
                 }
                 catch (Exception e)
                 {
                     // A failing field is logged and skipped, so the remaining fields are still
                     // applied.
                     GameDebug.LogError("ClassInfo[FromJson] erro when synData from server, class:" + m_type.Name + " fieldName:" + keyJson + " data:" + json.ToJson(), e);
                 }
             }
 
         }
    }


    /// <summary>
    /// Keys are the raw field names, not translated back through any JsonOpt. Each handler's result
    /// is stored as a string value, so nested objects and collections are written as JSON strings
    /// inside this object. Fields whose handler returns null or empty are omitted.
    /// </summary>
    public string ToJson(object target)
    {
        Hashtable jsonMap = new Hashtable();
        IDictionaryEnumerator enumerator = fieldInfoMap.GetEnumerator();
        while (enumerator.MoveNext())
        {
            string fieldName = enumerator.Key.ToString();
            IFieldJson field = (IFieldJson)enumerator.Value;
            try
            {
                string json = field.ToJson(target);
                if (!string.IsNullOrEmpty(json))
                {
                    jsonMap.Add(fieldName, json);
                }
            }
            catch (Exception e)
            {
                GameDebug.LogError("ClassInfo[ToJson] error, class:" + m_type.Name + " fieldName:" + fieldName, e);
            }
        }
        return JsonMapper.ToJson(jsonMap);

    }
}
