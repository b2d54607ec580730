/*
 * Front end for the reflective JSON mapping. It caches one ClassInfo per type in a static table
 * and uses it to create, update or serialise objects, parsing JSON text with LitJson first. It
 * also finds, for each type, a method taking a single MsgDataSyn and wraps it in a delegate that
 * invokes it on that type's pooled singleton.
 */
using UnityEngine;
using System.Reflection;
using System.Collections;
using System;
using LitJson;
using DataSyn;


public static class DataSynHelper
{
    /// <summary>
    /// Type to ClassInfo; built lazily on first use of a type and reused by ToObject, UpdateObject
    /// and ToJson.
    /// </summary>
    static Hashtable classInfoMap = new Hashtable();

    static Hashtable classSynMethodMap = new Hashtable();

    /// <summary>
    /// The method is resolved once, when the delegate is created; the singleton is fetched on every
    /// call. The method's return value must be a bool or the cast throws.
    /// </summary>
    public static Func<MsgDataSyn, bool> WrapSynFunc<T>()
    {
        MethodInfo methodInfo = DataSynHelper.GetDataSynMethod<T>();
        Func<MsgDataSyn, bool> func = (MsgDataSyn msgDataSyn) =>
        {
            T t = SingletonPool.Get<T>();
            return (bool)methodInfo.Invoke(t, new object[] { msgDataSyn });
        };
        return func;
    }

    /// <summary>
    /// Scans public methods for exactly one parameter of type MsgDataSyn. When none matches,
    /// nothing is cached, the result is null and the next call scans again.
    /// </summary>
    public static MethodInfo GetDataSynMethod<T>()
    {
        Type targetType = typeof(T);
        if (!classSynMethodMap.ContainsKey(targetType))
        {
            MethodInfo[] methodList = targetType.GetMethods();
            foreach (MethodInfo methodInfo in methodList)
            {
                ParameterInfo[] parameterList = methodInfo.GetParameters();
                if (parameterList.Length == 1 && parameterList[0].ParameterType == typeof(MsgDataSyn))
                {
                    classSynMethodMap.Add(targetType, methodInfo);
                }
            }

        }
        return  (MethodInfo)classSynMethodMap[targetType];
    }

    /// <summary>
    /// Same as ToObject, using a no-options JsonOpt from NewNoOpt.
    /// </summary>
    public static T ToNoOptObj<T>(string jsonStr)
    {
        return ToObject<T>(jsonStr, JsonOpt.NewNoOpt());
    }


    public static T ToObject<T>(this string jsonStr, JsonOpt jsonOpt)
    {
        Type type = typeof(T);
        if (!classInfoMap.ContainsKey(type))
        {
            ClassInfo classInfo = new ClassInfo(type);
            classInfoMap.Add(type, classInfo);
        }
        ClassInfo classInstance = (ClassInfo)classInfoMap[type];
        JsonData jsonData = JsonMapper.ToObject(jsonStr);
        return (T)classInstance.FromJson(jsonData,jsonOpt);
    }

    /// <summary>
    /// Unlike ToObject, the existing target is kept and only fields named in the JSON are
    /// overwritten; the ClassInfo comes from the runtime type of target.
    /// </summary>
    public static void UpdateObject(object target, string jsonStr, JsonOpt jsonOpt)
    {
        Type type = target.GetType();
        if (!classInfoMap.ContainsKey(type))
        {
            ClassInfo classInfo = new ClassInfo(type);
            classInfoMap.Add(type, classInfo);
        }
        ClassInfo classInstance = (ClassInfo)classInfoMap[type];
        JsonData jsonData = JsonMapper.ToObject(jsonStr);
        classInstance.UpdateInstance(target, jsonData, jsonOpt);
    }

    public static string ToJson(object target)
    {
        Type targetType = target.GetType();
        if (!classInfoMap.ContainsKey(targetType))
        {
            ClassInfo classInfo = new ClassInfo(targetType);
            classInfoMap.Add(targetType, classInfo);
        }
        ClassInfo classInstance = (ClassInfo)classInfoMap[targetType];
        return classInstance.ToJson(target);
    }

}
