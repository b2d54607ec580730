/*
 * Converts a generic list field to and from a JSON array. The element type, taken from the first
 * generic argument, selects primitive conversion or a nested ClassInfo. FromJson fills a new list
 * of the field's type element by element, and ToJson writes each non-null element as a string into
 * an array.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Reflection;
public class FieldList : IFieldJson
{

    FieldInfo field;
    ClassInfo genericClass;
    Type genericType;
    bool isPrimitive = false;

    public FieldList(FieldInfo fieldP)
    {
        this.field = fieldP;
        Type type = fieldP.FieldType;
        Type[] genericTypes = fieldP.FieldType.GetGenericArguments();
        // Unsupported element kinds (list, Hashtable, dictionary) only log an error, leaving
        // genericClass null.
        genericType = genericTypes[0];
        if (FieldTypeHelper.isPrimitive(genericType))
        {
            isPrimitive = true;
        }
        else if (FieldTypeHelper.isList(genericType))
        {
            GameDebug.LogError("FieldList[FieldList] erro, DynData not support generic type list in List;");
        }
        else if (FieldTypeHelper.isHashtable(genericType))
        {
            GameDebug.LogError("FieldList[FieldList] erro, DynData not support generic type Hashtable in List;");
        }
        else if (FieldTypeHelper.isDictionary(genericType))
        {
            GameDebug.LogError("FieldDictionary[FieldDictionary] erro, DynData not support generic type Dictionary in List;");
        }
        else
        {
            isPrimitive = false;
            genericClass = new ClassInfo(genericType);
        }

    }

    public void FromJson(object target, JsonData jsonData, JsonOpt jsonOpt)
    {
        // Requires the field type to be constructible without arguments; existing list contents
        // are replaced, not appended to.
        object value = Activator.CreateInstance(field.FieldType);
        IList list = (IList)value;


        for (int index = 0; index < jsonData.Count; index++)
        {
            JsonData itemJsonData = jsonData[index];
            object oneInstance = null;
            if (isPrimitive)
            {
                string oriValue = jsonOpt.GetOriValue(itemJsonData);
                oneInstance = FieldTypeHelper.ToPrimitiveValue(genericType, oriValue);
            }
            else
            {

                oneInstance = genericClass.FromJson(itemJsonData, jsonOpt);
            }
            list.Add(oneInstance);
        }

        // An empty JSON array leaves the field unchanged.
        if (list.Count > 0)
            field.SetValue(target, list);
    }

    public string ToJson(object target)
    {
        object thisTarget = field.GetValue(target);
        string json = null;
        if (thisTarget != null)
        {
            ArrayList jsonArray = new ArrayList();
            IList dict = (IList)thisTarget;
            string valueJson = null;
            foreach (var item in dict)
            {
                if (item != null)
                {
                    if (isPrimitive)
                    {
                        valueJson = item.ToString();
                    }
                    else
                    {
                        valueJson = genericClass.ToJson(item);
                    }
                    if (valueJson != null)
                    {
                        jsonArray.Add(valueJson);
                    }
                }
            }
            // Elements are stored as strings, so an int list {3, 5} becomes ["3","5"]. Unlike the
            // dictionary handlers, an empty list still yields "[]" rather than null, so the field
            // is written.
            json = JsonMapper.ToJson(jsonArray);
        }


        return json;
    }

}
