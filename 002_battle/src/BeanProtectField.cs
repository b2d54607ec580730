/*
 * Records, for each type, which field names BeanEncoder should guard, in one table shared through
 * SingletonPool. Both AddIfNeed overloads fill a type's entry once, keeping only fields that pass
 * the primitive check, and Contains answers lookups against that entry.
 */
using System.Collections.Generic;
using System.Reflection;

public class BeanProtectField
{
    private Dictionary<System.Type, List<string>> protectedFieldMap = new Dictionary<System.Type, List<string>>();

    public BeanProtectField()
    {
    }

    public static BeanProtectField Instance
    {
        get { return SingletonPool.Get<BeanProtectField>(); }
    }
    public void AddIfNeed(System.Type type)
    {
        // The first registration of a type wins; later calls for it return without changing the
        // list.
        if (protectedFieldMap.ContainsKey(type))
        {
            return;
        }
        List<string> fieldName = new List<string>();
        if (fieldName.Count == 0)
        {
            FieldInfo[] fs = BeanInfoUtil.GetFields(type);
            foreach (FieldInfo _fieldInfo in fs)
            {
                if (FieldTypeHelper.isPrimitive(_fieldInfo.FieldType))
                {
                    fieldName.Add(_fieldInfo.Name);
                }
            }
        }
        protectedFieldMap[type] = fieldName;
    }

    public void AddIfNeed(System.Type type, params string[] fieldNameArgs)
    {
        if (protectedFieldMap.ContainsKey(type))
        {
            return;
        }
        List<string> fieldName = new List<string>();
        if (fieldName.Count == 0)
        {
            foreach (string _fieldName in fieldNameArgs)
            {
                if (BeanInfoUtil.IsPrimative(type, _fieldName))
                    fieldName.Add(_fieldName);
            }
        }
        protectedFieldMap[type] = fieldName;
    }

    public bool Contains(System.Type type, string fieldName)
    {
        bool contain = false;
        // A type never passed to AddIfNeed makes this indexer throw KeyNotFoundException, so
        // registration must come first.
        if (protectedFieldMap[type]!=null)
            contain = protectedFieldMap[type].Contains(fieldName);
        return contain;
    }
}
