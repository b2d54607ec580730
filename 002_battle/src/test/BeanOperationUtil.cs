/*
 * Does arithmetic and inspection over the numeric fields of objects by reflection. Only fields of
 * type int, float, double or long, public or not, are considered, and their FieldInfo maps are
 * cached per runtime type in this class's static dictionary. The Plus and Minus methods clone the
 * source, then, for each numeric field of the second object, apply ValuePlus or ValueMinus to the
 * same-named member of the clone and return the clone. The test namespace holds a separate helper
 * with its own cache of all instance fields, used to set a field by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using System;

public class BeanOperationUtil
{
    /// <summary>
    /// Only instance fields are included; static members are not.
    /// </summary>
    static BindingFlags m_BindingFlags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public;

    /// <summary>
    /// Runtime type to a map of its numeric fields only; this is separate from BeanInfoUtil's
    /// cache, which holds every field.
    /// </summary>
    static Dictionary<Type, Dictionary<string, FieldInfo>> m_FieldInfoDirectory = new Dictionary<Type, Dictionary<string, FieldInfo>>();

    /// <summary>
    /// Returns the names, not the values, of numeric fields for which IsValueLargeThenZero is true,
    /// skipping any name in filterNameList; a null filter skips nothing.
    /// </summary>
    public static List<string> GetPositiveValueDiscription(object source, List<string> filterNameList = null)
    {
        List<string> result = new List<string>();

        Dictionary<string, FieldInfo> fieldDic = getNumFieldDic(source);
        foreach (FieldInfo targetField in fieldDic.Values)
        {
            string name = targetField.Name;
            if (filterNameList != null && filterNameList.Contains(name))
            {
                continue;
            }
            object value = targetField.GetValue(source);
            if (FieldTypeHelper.IsValueLargeThenZero(value))
            {
                string discription = name;
                result.Add(discription);
            }
        }
        return result;
    }

    /// <summary>
    /// Goes through the value's text form: a long field holding 12 becomes "12" and then 12f.
    /// Returns 0 when the name is not a numeric field or the value is null.
    /// </summary>
    public static float GetValueByName(object source, string fieldName)
    {
        Dictionary<string, FieldInfo> fieldDic = getNumFieldDic(source);
        FieldInfo targetField = FieldTypeHelper.GetFieldByName(fieldDic, fieldName);
        float value = 0;
        if (targetField != null)
        {
            object targetValue = targetField.GetValue(source);
            if (targetValue != null)
            {
                value = float.Parse(targetValue.ToString());
            }
        }
        return value;
    }

  
    /// <summary>
    /// Reads the second object's numeric fields but writes the first object's properties of the
    /// same name, so a match needs a property on source named exactly like a field on target.
    /// Results go into the clone; a null result from ValuePlus leaves that property as cloned.
    /// </summary>
    public static object PlusAllPropertyValue(object source, object target)
    {
        object cloned = BeanCopyUtil.CloneByProperty(source);

        
        Dictionary<string, PropertyInfo> sourcePropertyInfoDic = BeanInfoUtil.GetPropertyInfoDic(source);
        Dictionary<string, FieldInfo> targetFiledInfoDic = getNumFieldDic(target);
        foreach (FieldInfo targetFieldAddOn in targetFiledInfoDic.Values)
        {
            string fieldName = targetFieldAddOn.Name;
            PropertyInfo sourceProperty = FieldTypeHelper.GetPropertyByName(sourcePropertyInfoDic, fieldName);
            if (sourceProperty != null)
            {
                object valueSource = sourceProperty.GetValue(cloned, null);
                object valueAddOn = targetFieldAddOn.GetValue(target);
                object value = FieldTypeHelper.ValuePlus(valueSource, valueAddOn);
                if (value != null)
                {
                    sourceProperty.SetValue(cloned, value, null);
                }
        
            }
            
        }

        return cloned;
    }


    /// <summary>
    /// Same pairing as PlusAllPropertyValue, but field to field. The field maps come from the clone
    /// and from target, each limited to numeric fields, so names present on only one side are
    /// skipped.
    /// </summary>
    public static object PlusAllFiledValue(object source, object target)
    {
        object cloned = BeanCopyUtil.Clone(source);


        Dictionary<string, FieldInfo> sourceFiledInfoDic = getNumFieldDic(cloned);
        Dictionary<string, FieldInfo> targetFiledInfoDic = getNumFieldDic(target);
        foreach (FieldInfo targetFieldAddOn in targetFiledInfoDic.Values)
        {
            string fieldName = targetFieldAddOn.Name;
            FieldInfo sourceProperty = FieldTypeHelper.GetFieldByName(sourceFiledInfoDic, fieldName);
            if (sourceProperty != null)
            {
                object valueAddOn = targetFieldAddOn.GetValue(target);
                object valueSource = sourceProperty.GetValue(cloned);
                object value = FieldTypeHelper.ValuePlus(valueSource, valueAddOn);
                if (value != null)
                {
                    sourceProperty.SetValue(cloned, value);
                }

            }

        }

        return cloned;
    }
    


    /// <summary>
    /// Mirrors PlusAllFiledValue using ValueMinus, passing the clone's value first and target's
    /// value second.
    /// </summary>
    public static object MinusAllFiledValue(object source, object target)
    {
        object cloned = BeanCopyUtil.Clone(source);


        Dictionary<string, FieldInfo> sourceFiledInfoDic = getNumFieldDic(cloned);
        Dictionary<string, FieldInfo> targetFiledInfoDic = getNumFieldDic(target);
        foreach (FieldInfo targetFieldAddOn in targetFiledInfoDic.Values)
        {
            string fieldName = targetFieldAddOn.Name;
            FieldInfo sourceProperty = FieldTypeHelper.GetFieldByName(sourceFiledInfoDic, fieldName);
            if (sourceProperty != null)
            {
                object valueAddOn = targetFieldAddOn.GetValue(target);
                object valueSource = sourceProperty.GetValue(cloned);
                object value = FieldTypeHelper.ValueMinus(valueSource, valueAddOn);
                if (value != null)
                {
                    sourceProperty.SetValue(cloned, value);
                }

            }

        }

        return cloned;
    }
    

    /// <summary>
    /// Logs and returns null when original is null. Example: a type with int hp, string name and
    /// float speed caches a map holding only hp and speed.
    /// </summary>
    static Dictionary<string, FieldInfo> getNumFieldDic(object original)
    {
        if (original == null)
        {
            GameDebug.LogError("BeanCopyUtil::Clone original is null");
            return null;
        }
        Type clonedType = original.GetType();
        Dictionary<string, FieldInfo> fieldDic = null;
        if (m_FieldInfoDirectory.ContainsKey(clonedType))
        {
            fieldDic = m_FieldInfoDirectory[clonedType];
        }
        else
        {
            FieldInfo[] targetFields = clonedType.GetFields(m_BindingFlags);
            List<FieldInfo> numFields = getNumFieldList(targetFields);
            m_FieldInfoDirectory[clonedType] = FieldTypeHelper.ArrayToDic(numFields.ToArray());
            fieldDic = m_FieldInfoDirectory[clonedType];
        }
        return fieldDic;
    }

    static List<FieldInfo> getNumFieldList(FieldInfo[] targetFields)
    {
        List<FieldInfo> result = new List<FieldInfo>();
        foreach (FieldInfo field in targetFields)
        {
            Type fieldType = field.FieldType;
            // Only exact type matches count: short, byte, decimal, enums and nullable numbers are
            // left out.
            if (fieldType == typeof(int) || fieldType == typeof(float) || fieldType == typeof(double) || fieldType == typeof(long))
            {
                result.Add(field);
            }

        }
        return result;
    }

}


namespace test
{
	/// <summary>
	/// Keeps its own per-type cache of all instance fields, used only to assign a field by name.
	/// </summary>
	public class BeanTestUtil
	{
		static BindingFlags m_BindingFlags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public;
		static Dictionary<Type, Dictionary<string,FieldInfo>> m_FieldInfoDirectory = new Dictionary<Type, Dictionary<string,FieldInfo>>();

		/// <summary>
		/// Throws KeyNotFoundException when the type has no such field; the value must be
		/// assignable to the field's type, or SetValue throws.
		/// </summary>
		public static void SetValueByFieldName(object source, string filedNameP, object value)
		{
			FieldInfo fieldInfo = GetByName (source, filedNameP);
			fieldInfo.SetValue (source, value);
		}

		public static FieldInfo GetByName(object target,string fieldName)
		{
			return GetFieldDic(target)[fieldName];
		}
 
		static Dictionary<string,FieldInfo> GetFieldDic(object original)
		{
			if (original == null) {
				GameDebug.LogError("BeanCopyUtil[getFieldDic] original is null");
				return null;
			}
			Type clonedType = original.GetType();
			return GetFieldDic(clonedType);
		}

		/// <summary>
		/// A cache hit returns the stored map; otherwise the map is built once and stored.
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

	}
}
