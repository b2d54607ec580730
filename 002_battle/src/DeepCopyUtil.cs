/*
 * Copies member values from one object onto another through reflection. Two static dictionaries
 * cache the property and field arrays for each runtime type, so reflection lookup runs once per
 * type. Both ReflectionCopy overloads copy writable properties first and then fields, and they
 * skip any member that throws. The one-argument overload first creates a fresh T. CopyComponent
 * does the same for two Unity components of one exact type. Each value is assigned as it is read,
 * so members of reference type end up shared by the two objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class DeepCopyUtil
{
    /// <summary>
    /// Instance members only, public and non-public, so static members are never copied.
    /// </summary>
    private static BindingFlags m_BindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// Filled on the first use of each type and never cleared; the two caches are shared by every
    /// call and use no locking.
    /// </summary>
    private static Dictionary<Type, PropertyInfo[]> m_PropertyInfoDirectory = new Dictionary<Type, PropertyInfo[]>();
    private static Dictionary<Type, FieldInfo[]> m_FieldInfoDirectory = new Dictionary<Type, FieldInfo[]>();

    public static void ReflectionCopy<T>(T original, T destination)
    {
        if (original == null || destination == null)
        {
            GameDebug.LogError("DeepCopyUtil::ReflectionCopy original or destination is null");
            return;
        }

        // Uses the runtime type of original rather than T, so members declared on a subclass are
        // included; a member the destination lacks throws inside SetValue and is skipped.
        Type type = original.GetType();

        PropertyInfo[] infos = GetPropertyInfos(type);
        foreach (PropertyInfo info in infos)
        {
            if (info.CanWrite)
            {
                // The empty catch means a failing member, such as an indexer read with no index,
                // leaves the destination's value unchanged without any log.
                try
                {
                    info.SetValue(destination, info.GetValue(original, null), null);
                }
                catch (Exception)
                {
                }
            }
        }

        // Non-public fields include the backing fields of auto-properties, so those values are
        // written a second time here.
        FieldInfo[] infos1 = GetFieldInfos(type);
        foreach (FieldInfo info in infos1)
        {
            try
            {
                info.SetValue(destination, info.GetValue(original));
            }
            catch (Exception)
            {
            }
        }
    }

    public static T ReflectionCopy<T>(T original)
    {
        if (original == null)
        {
            GameDebug.LogError("DeepCopyUtil::SerializeCopy original is null");
            return default(T);
        }

        // Needs a parameterless constructor on T itself; if original is a subclass of T, members
        // found only on the subclass fail on this base instance and are skipped.
        T target = (T)Activator.CreateInstance(typeof(T));
        ReflectionCopy<T>(original, target);
        return target;
    }

    static PropertyInfo[] GetPropertyInfos(Type type)
    {
        PropertyInfo[] info = null;
        if (m_PropertyInfoDirectory.ContainsKey(type))
        {
            info = m_PropertyInfoDirectory[type];
        }
        else
        {
            info = type.GetProperties(m_BindingFlags);
            m_PropertyInfoDirectory.Add(type, info);
        }
        return info;
    }

    static FieldInfo[] GetFieldInfos(Type type)
    {
        FieldInfo[] info = null;
        if (m_FieldInfoDirectory.ContainsKey(type))
        {
            info = m_FieldInfoDirectory[type];
        }
        else
        {
            info = type.GetFields(m_BindingFlags);
            m_FieldInfoDirectory.Add(type, info);
        }
        return info;
    }

    public static T CopyComponent<T>(Component comp, T other) where T : Component
    {
        Type type = comp.GetType();
        // Returns null and copies nothing unless both components have exactly the same runtime
        // type.
        if (type != other.GetType()) return null;

        PropertyInfo[] pinfos = GetPropertyInfos(type);
        foreach (var pinfo in pinfos)
        {
            if (pinfo.CanWrite)
            {
                try
                {
                    // Reads from other and writes into comp, so comp is the destination, even
                    // though it is the first argument.
                    pinfo.SetValue(comp, pinfo.GetValue(other, null), null);
                }
                catch
                {
                    GameDebug.LogWarning(string.Format("DeepCopyUtil::CopyComponent SetValue Error, info = {0}", pinfo.ToString()));
                }
            }
        }

        FieldInfo[] finfos = GetFieldInfos(type);
        foreach (var finfo in finfos)
        {
            // Unlike properties, fields have no try, so one failing field throws out of the method
            // after the properties are already copied.
            finfo.SetValue(comp, finfo.GetValue(other));
        }
        return comp as T;
    }
}
