/*
 * Converts text values into boxed primitives by a requested Type, and does sign checks and
 * arithmetic on such boxed numbers. ToPrimitiveValue logs parse failures and returns a zero or
 * false default instead of throwing. ValuePlus, ValueMinus and IsValueLargeThenZero pick their
 * branch from the first argument's runtime type. The rest classify Types and look up reflected
 * members by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class FieldTypeHelper
{
    /// <summary>
    /// A Type has one runtime instance, so == against these cached objects identifies the type
    /// exactly.
    /// </summary>
    private static Type int32Type = typeof(int);
    private static Type floatType = typeof(float);
    private static Type strType = typeof(string);
    private static Type boolType = typeof(bool);
    private static Type doubleType = typeof(double);
    private static Type longType = typeof(long);
    private static Type byteType = typeof(byte);
    
    // 从字段中取值,返回新的对象
    public static object ToPrimitiveValue(Type type, string value, string msg = "")
    {
        // 将原始的转译字符还原
        if (value.Contains("/comma"))
        {
            // "/comma" is the escaped form of a comma, restored before parsing, so "x/commay"
            // becomes "x,y".
            value = value.Replace("/comma", ",");
        }
        
        if (type == int32Type)
        {
            try
            {
                return int.Parse(value);
            }
            catch (Exception e)
            {
                // The exception is logged with msg as context and swallowed, so the caller
                // receives the default below.
                Debug.LogError("value  " + value + "  e:  " + e + " detail: " + msg);
            }
            return 0;
        }

        if (type == floatType)
        {
            try
            {
                // InvariantCulture makes "." the decimal separator on any device locale, so "2.5"
                // yields 2.5f; the int, long and byte branches parse with the current culture.
                return float.Parse(value, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Debug.LogError("value  " + value + "  e:  " + e + " detail: " + msg);
            }
            return 0f;
        }

        if (type == strType)
        {
            return value;
        }

        if (type == boolType)
        {
            try
            {
                // bool.Parse ignores letter case and surrounding whitespace; "1" or "yes" fails
                // and yields false.
                return bool.Parse(value);
            }
            catch (Exception e)
            {
                Debug.LogError("value  " + value + "  e:  " + e + " detail: " + msg);
            }
            return false;
        }

        if (type == doubleType)
        {
            try
            {
                return double.Parse(value, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Debug.LogError("value  " + value + "  e:  " + e + " detail: " + msg);
            }
            return 0;
        }

        if (type == longType)
        {
            try
            {
                return long.Parse(value);
            }
            catch (Exception e)
            {
                Debug.LogError("value  " + value + "  e:  " + e + " detail: " + msg);
            }
            return 0;
        }

        if (type == byteType)
        {
            try
            {
                return byte.Parse(value);
            }
            catch (Exception e)
            {
                Debug.LogError("value  " + value + "  e:  " + e + " detail: " + msg);
            }
            return 0;
        }

        // Any other Type, enums included, is parsed as an int.
        try
        {
            return int.Parse(value);
        }
        catch (Exception e1)
        {
            Debug.LogError("value  " + value + "  e:  " + e1+ " detail: " + msg);
        }
        return 0;
    }

    /// <summary>
    /// True only for int, float, double, long or byte values above zero; string or bool give false,
    /// and null throws on GetType.
    /// </summary>
    public static bool IsValueLargeThenZero(object sourceValue)
    {
        var type = sourceValue.GetType();
        bool b = false;
        if (type == int32Type)
        {
            b = (int) sourceValue > 0;
        }

        if (type == floatType)
        {
            b = (float) sourceValue > 0;
        }

        if (type == doubleType)
        {
            b = (double) sourceValue > 0;
        }

        if (type == longType)
        {
            b = (long) sourceValue > 0;
        }

        if (type == byteType)
        {
            b = (byte) sourceValue > 0;
        }

        return b;
    }

    /// <summary>
    /// Unboxing needs targetValue to be exactly sourceValue's type, so an int source with a long
    /// target throws InvalidCastException. Unsupported types return null. Byte sums wrap in the
    /// default unchecked context, e.g. 200 + 100 gives 44.
    /// </summary>
    public static object ValuePlus(object sourceValue, object targetValue)
    {
        var type = sourceValue.GetType();
        object result = null;
        if (type == typeof(int))
        {
            var intR = (int) sourceValue + (int) targetValue;
            result = intR;
        }

        if (type == typeof(float))
        {
            var floatR = (float) sourceValue + (float) targetValue;
            result = floatR;
        }

        if (type == typeof(double))
        {
            var doubleR = (double) sourceValue + (double)targetValue;
            result = doubleR;
        }

        if (type == typeof(long))
        {
            var longR = (long) sourceValue + (long) targetValue;
            result = longR;
        }

        if (type == typeof(byte))
        {
            var byteR = (byte) ((byte) sourceValue + (byte) targetValue);
            result = byteR;
        }

        return result;
    }

    /// <summary>
    /// Same type rules as ValuePlus; a byte result below zero wraps, e.g. 5 - 10 gives 251.
    /// </summary>
    public static object ValueMinus(object sourceValue, object targetValue)
    {
        var type = sourceValue.GetType();
        object result = null;
        if (type == typeof(int))
        {
            var intR = (int) sourceValue - (int) targetValue;
            result = intR;
        }

        if (type == typeof(float))
        {
            var floatR = (float) sourceValue - (float) targetValue;
            result = floatR;
        }

        if (type == typeof(double))
        {
            var doubleR = (double) sourceValue - (double)targetValue;
            result = doubleR;
        }

        if (type == typeof(long))
        {
            var longR = (long) sourceValue - (long) targetValue;
            result = longR;
        }

        if (type == typeof(byte))
        {
            var byteR = (byte) ((byte) sourceValue - (byte) targetValue);
            result = byteR;
        }

        return result;
    }

    public static bool isPrimitive(Type type)
    {
        // decimal is not a CLR primitive, so it returns false.
        return type.IsEnum || type.IsPrimitive || type == typeof(string);
    }
    
    // list类型
    public static bool isList(Type type)
    {
        // The name "IList" matches the non-generic System.Collections.IList, which arrays and
        // List<T> implement; a type with only IList<T> (named "IList`1") does not match.
        return (null != type.GetInterface("IList", true));
    }

    // Hashtable类型
    public static bool isHashtable(Type type)
    {
        // Only the exact Hashtable class passes; subclasses fail the equality test.
        return (type == typeof(Hashtable) && type.IsGenericType == false);
    }

    // dict 类型
    public static bool isDictionary(Type type)
    {
        // Name match against non-generic IDictionary, which Dictionary<TKey, TValue> and Hashtable
        // implement.
        return (null != type.GetInterface("IDictionary", true));
    }

    // 取属性
    public static FieldInfo GetFieldByName(Dictionary<string, FieldInfo> fieldDic, string fieldName)
    {
        // Returns null for an absent name instead of throwing KeyNotFoundException.
        FieldInfo field = null;

        if (fieldDic.ContainsKey(fieldName))
        {
            field = fieldDic[fieldName];
        }

        return field;
    }

    // 取属性
    public static PropertyInfo GetPropertyByName(Dictionary<string, PropertyInfo> fieldDic, string fieldName)
    {
        PropertyInfo field = null;

        if (fieldDic.ContainsKey(fieldName))
        {
            field = fieldDic[fieldName];
        }

        return field;
    }

    
    /// <summary>
    /// When two fields share a name, the later one in the array replaces the earlier.
    /// </summary>
    public static Dictionary<string, FieldInfo> ArrayToDic(FieldInfo[] fieldArray)
    {
        Dictionary<string, FieldInfo> fieldDic = new Dictionary<string, FieldInfo>();
        foreach (var fieldInfo in fieldArray)
        {
            fieldDic[fieldInfo.Name] = fieldInfo;
        }

        return fieldDic;
    }

}
