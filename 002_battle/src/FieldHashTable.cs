/*
 * Converts a hashtable-typed field to and from a JSON object with string keys. The value type
 * comes from the field type's second generic argument and decides between direct primitive
 * conversion and a nested ClassInfo. Reading always produces a new non-generic Hashtable whose
 * keys are the translated JSON keys, kept as strings.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Reflection;
public class FieldHashTable : IFieldJson
{

    FieldInfo field;
    ClassInfo genericClass;
    Type genericType;
    bool isPrimitive = false;


    public FieldHashTable(FieldInfo fieldP)
    {
        this.field = fieldP;
        Type type = fieldP.FieldType;
        Type[] genericTypes = fieldP.FieldType.GetGenericArguments();
        // Index 1 means the field type must carry at least two generic arguments; a type with
        // fewer makes this line throw.
        genericType = genericTypes[1];
        if (FieldTypeHelper.isPrimitive(genericType))
        {
            isPrimitive = true;
        }
        else if (FieldTypeHelper.isList(genericType))
        {
            GameDebug.LogError("FieldHashTable[FieldHashTable] erro, DynData not support generic type list in HashTable;");
        }
        else if (FieldTypeHelper.isHashtable(genericType))
        {
            GameDebug.LogError("FieldHashTable[FieldHashTable] erro, DynData not support generic type Hashtable in HashTable;");
        }
        else if (FieldTypeHelper.isDictionary(genericType))
        {
            GameDebug.LogError("FieldHashTable[FieldHashTable] erro, DynData not support generic type Dictionary in HashTable;");
        }
        else
        {
            isPrimitive = false;
            genericClass = new ClassInfo(genericType);
        }

    }

    public void FromJson(object target, JsonData jsonData, JsonOpt jsonOpt)
    {
        Hashtable hash = new Hashtable();

        IDictionary jsonMap = (IDictionary)jsonData;
        foreach (string key in jsonMap.Keys)
        {
            JsonData itemJsonData = (JsonData)jsonMap[key];
            object value = null;
            // Value conversion happens before key translation; Hashtable.Add throws if two keys
            // translate to the same name.
            if (isPrimitive)
            {
                string oriValue = jsonOpt.GetOriValue(itemJsonData);
                value = FieldTypeHelper.ToPrimitiveValue(genericType, oriValue);
            }
            else
            {

                value = genericClass.FromJson(itemJsonData, jsonOpt);
            }
            string oriKey = jsonOpt.GetOriKey(key);
            hash.Add(oriKey, value);
        }
        // Only a non-empty result is assigned, so an empty JSON object keeps the previous value;
        // the field type must accept a Hashtable.
        if (hash.Count > 0)
            field.SetValue(target, hash);
    }

    public string ToJson(object target)
    {
        object thisTarget = field.GetValue(target);
        string json = null;
        if (thisTarget != null)
        {
            Hashtable jsonMap = new Hashtable();
            // The stored value is cast to Hashtable, so the field must hold one at write time.
            Hashtable dict = (Hashtable)thisTarget;
            IDictionaryEnumerator enumerator = dict.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string keyJson = enumerator.Key.ToString();
                object value = enumerator.Value;
                string valueJson = null;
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
            // Null when nothing was kept, which makes ClassInfo omit the field.
            if (jsonMap.Count > 0)
                json = JsonMapper.ToJson(jsonMap);
        }


        return json;
    }

}
