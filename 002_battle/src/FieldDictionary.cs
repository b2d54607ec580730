/*
 * Converts a generic dictionary field to and from a JSON object. The constructor takes the key and
 * value types from the field's generic arguments and decides whether values are primitive or need
 * a nested ClassInfo. FromJson builds a fresh dictionary from the JSON entries, and ToJson writes
 * keys and values back as strings.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Reflection;
public class FieldDictionary : IFieldJson
{

    FieldInfo field;
    ClassInfo genericClass;
    Type keyGenericType;
    Type valueGenericType;
    bool isPrimitive = false;

    /// <summary>
    /// Expects the two generic arguments of a dictionary type. For list, Hashtable or dictionary
    /// values only an error is logged: isPrimitive stays false and genericClass stays null.
    /// </summary>
    public FieldDictionary(FieldInfo fieldP)
    {
        this.field = fieldP;
        Type type = fieldP.FieldType;
        Type[] genericTypes = fieldP.FieldType.GetGenericArguments();
        keyGenericType = genericTypes[0];
        valueGenericType = genericTypes[1];
        if (FieldTypeHelper.isPrimitive(valueGenericType))
        {
            isPrimitive = true;
        }
        else if (FieldTypeHelper.isList(valueGenericType))
        {
            GameDebug.LogError("FieldDictionary[FieldDictionary] erro, DynData not support generic type list in Dictionary;");
        }
        else if (FieldTypeHelper.isHashtable(valueGenericType))
        {
            GameDebug.LogError("FieldDictionary[FieldDictionary] erro, DynData not support generic type Hashtable in Dictionary;");
        }
        else if (FieldTypeHelper.isDictionary(valueGenericType))
        {
            GameDebug.LogError("FieldDictionary[FieldDictionary] erro, DynData not support generic type Dictionary in Dictionary;");
        }
        else
        {
            isPrimitive = false;
            this.genericClass = new ClassInfo(valueGenericType);
        }

    }

    public void FromJson(object target, JsonData jsonData, JsonOpt jsonOpt)
    {
        // A new dictionary replaces the old one; entries already in the field are not merged.
        object value = Activator.CreateInstance(field.FieldType); //new Dictionary<>
        IDictionary dict = (IDictionary)value;
        IDictionary jsonMap = (IDictionary)jsonData;
        foreach (string key in jsonMap.Keys)
        {
            JsonData itemJsonData = (JsonData)jsonMap[key];

            string oriKey = jsonOpt.GetOriKey(key); //outside to fileds 
            object oneKeyInst = null;
            object oneValueInst = null;
            // Enum keys are parsed by name, so a translated JSON key equal to an enum member name
            // gives that member.
            if (keyGenericType.IsEnum)
            {
                oneKeyInst = Enum.Parse(keyGenericType, oriKey); //只有枚举才能用这个方法做常量转换
            }
            else
            {
                oneKeyInst = FieldTypeHelper.ToPrimitiveValue(keyGenericType, oriKey);
            }
            if (isPrimitive)
            {

                string oriValue = jsonOpt.GetOriValue(itemJsonData);
                oneValueInst = FieldTypeHelper.ToPrimitiveValue(valueGenericType, oriValue);
            }
            else
            {
                oneValueInst = genericClass.FromJson(itemJsonData, jsonOpt);
            }
            // IDictionary.Add throws if two JSON keys translate to the same key value; ClassInfo
            // then logs the failure for this field.
            dict.Add(oneKeyInst, oneValueInst);
        }

        // An empty JSON object leaves the field's current value untouched.
        if (dict.Count > 0)
            field.SetValue(target, value);
    }

    public string ToJson(object target)
    {

        object thisTarget = field.GetValue(target);
        string json = null;
        if (thisTarget != null)
        {
            Hashtable jsonMap = new Hashtable();
            IDictionary dict = (IDictionary)thisTarget;
            IDictionaryEnumerator enumerator = dict.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Keys go through ToString, so enum keys are written as member names, which
                // matches Enum.Parse on read.
                string keyJson = enumerator.Key.ToString();
                object value = enumerator.Value;
                string valueJson = null;
                // Null values are skipped; the values that are kept are stored as strings in the
                // map.
                if (value != null)
                {
                    if (isPrimitive)
                    {
                        valueJson = value.ToString();
                    }
                    else
                    {
                        valueJson = genericClass.ToJson(value);
                    }
                    if (valueJson != null)
                    {
                        jsonMap.Add(keyJson, valueJson);
                    }
                }
            }

            // Returns null for a null or all-null dictionary, so ClassInfo drops the field
            // entirely.
            if (jsonMap.Count > 0)
                json = JsonMapper.ToJson(jsonMap);
        }



        return json;
    }

}
