/*
 * Looks up and caches reflection metadata per runtime type. The public and non-public instance
 * fields and properties of a type are read once, stored in static dictionaries keyed by that type,
 * and reused on every later call. The object overloads resolve the runtime type and delegate to
 * the Type overloads, which fill the cache on first use. Name lookups index the cached field map
 * directly, while getValueByFieldName scans it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Reflection;
using LitJson;


public class BeanInfoUtil
{
    /// <summary>
    /// Both public and non-public instance members are collected; static members are excluded, so
    /// static fields never appear in the maps.
    /// </summary>
    static BindingFlags m_BindingFlags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public;
	/// <summary>
	/// Type to field-name map cache; entries are added on first request and never removed.
	/// </summary>
	static Dictionary<Type, Dictionary<string,FieldInfo>> m_FieldInfoDirectory = new Dictionary<Type, Dictionary<string,FieldInfo>>();
	static Dictionary<Type, Dictionary<string,PropertyInfo>> m_PropertyInfoDirectory = new Dictionary<Type, Dictionary<string,PropertyInfo>>();

	/// <summary>
	/// Walks every cached field and compares names instead of indexing the map. Returns null both
	/// when no field matches and when the matching field holds null.
	/// </summary>
	public static object getValueByFieldName(object source, string filedNameP)
	{
		Dictionary<string, FieldInfo> fieldDic = GetFieldDic(source);
		object fieldValue = null;
		foreach(FieldInfo targetField in fieldDic.Values)
		{
			string fieldName = targetField.Name;  
			if (fieldName.Equals(filedNameP))
			{
			    fieldValue = targetField.GetValue(source);
  			}
		}
		return fieldValue;
	}
 
	public static IEnumerable<FieldInfo> GetFields(object original)
	{
		Dictionary<string, FieldInfo> fieldDic = GetFieldDic(original);
		return fieldDic.Values;
	}

    /// <summary>
    /// Throws through the map indexer if the type has no field with that name, before the primitive
    /// check runs.
    /// </summary>
    public static bool IsPrimative(Type type, string fieldName)
    {
        FieldInfo field = BeanInfoUtil.GetByName(type, fieldName);
        Type fieldType = field.FieldType;
        return FieldTypeHelper.isPrimitive(fieldType);
    }

	public static FieldInfo GetByName(object target,string fieldName)
	{
		return GetFieldDic(target)[fieldName];
	}

	public static FieldInfo GetByName(Type type, string fieldName)
	{
		return GetFieldDic(type)[fieldName];
	}

	/// <summary>
	/// Copies the cached values into a fresh array, so callers can change the array without
	/// touching the cache.
	/// </summary>
	public static FieldInfo[] GetFields(Type type)
	{
		Dictionary<string, FieldInfo> fieldDic = GetFieldDic(type);
		return new List<FieldInfo>(fieldDic.Values).ToArray();
	}

	/// <summary>
	/// Logs and returns null when original is null; otherwise returns the map for original's
	/// runtime type.
	/// </summary>
	public static Dictionary<string, PropertyInfo> GetPropertyInfoDic(object original)
	{
		if (original == null) {
			GameDebug.LogError("BeanCopyUtil[getFieldDic] original is null");
			return null;
		}
		Type clonedType = original.GetType();
		return GetPropertyInfoDic(clonedType);
	}
    
	public static Dictionary<string, FieldInfo> GetFieldDic(object original)
	{
		if (original == null) {
			GameDebug.LogError("BeanCopyUtil[getFieldDic] original is null");
			return null;
		}
		Type clonedType = original.GetType();
        return GetFieldDic(clonedType);
	}

	/// <summary>
	/// A cache hit returns the stored map itself, so all callers share one map instance per type.
	/// </summary>
	static Dictionary<string,FieldInfo> GetFieldDic(Type type)
    {
        Dictionary<string, FieldInfo> fieldDic = null;
        if (m_FieldInfoDirectory.ContainsKey(type))
        {
            fieldDic = m_FieldInfoDirectory[type];
        }
        else
        {
            FieldInfo[] targetFields = type.GetFields(m_BindingFlags);
            m_FieldInfoDirectory[type] = FieldTypeHelper.ArrayToDic(targetFields);
			fieldDic = m_FieldInfoDirectory[type];
        }
        return fieldDic;
    }

	static Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
	{
		Dictionary<string, PropertyInfo> propertyDic = null;
		if (m_PropertyInfoDirectory.ContainsKey(type)) {
			propertyDic = m_PropertyInfoDirectory[type];
		} else {
			// Properties are keyed by Name; each property found with the same binding flags is
			// added.
			PropertyInfo[] propertyInfoList = type.GetProperties(m_BindingFlags);
			Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
			for (int i = 0; i < propertyInfoList.Length; i++) {
				dic.Add(propertyInfoList[i].Name, propertyInfoList[i]);
			}
			m_PropertyInfoDirectory[type] = dic;
			propertyDic = m_PropertyInfoDirectory[type];
		}
		return propertyDic;
	}

}
