/*
 * Fills objects from nested string-keyed dictionaries by reflection. Each key names a public field
 * or property. String values go through Configer.GetValueOfType for the member's type, and nested
 * dictionaries recurse into a new or an existing object. The Type overload builds arrays from
 * dictionaries whose keys carry an index after one leading character. Keys that match no member
 * directly are read as dotted paths walked member by member.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Welrovo.Util;

namespace Welrovo.AI
{
    public static class XMLSerializer
    {
        public static object From(Dictionary<string, object> root, object ret)
        {
            // A null target ends the fill; this also stops recursion when a nested member's
            // current value is null.
            if (ret == null)
            {
                return null;
            }

            Type objectType = ret.GetType();

            foreach (KeyValuePair<String, Object> entry in root)
            {
                if (entry.Key.Contains("!")) continue;
                if (entry.Key == "#class") continue;
                // GetField and GetProperty see only public members; when both exist under one
                // name, the field branch wins.
                FieldInfo fieldInfo = objectType.GetField(entry.Key);
                PropertyInfo propInfo = objectType.GetProperty(entry.Key);
                if (null != fieldInfo)
                {
                    if (entry.Value is string)
                    {
                        object value = Configer.GetValueOfType(entry.Value as string, fieldInfo.FieldType);
                        fieldInfo.SetValue(ret, value);
                    }
                    else if (entry.Value is Dictionary<string, object> && !fieldInfo.FieldType.IsArray)
                    {
                        // Makes a new instance of the field type with its parameterless
                        // constructor and fills it from the nested dictionary. An array has no such
                        // constructor: its dictionary goes to the Type overload below.
                        object sub = Activator.CreateInstance(fieldInfo.FieldType);
                        From(entry.Value as Dictionary<string, object>, sub);
                        fieldInfo.SetValue(ret, sub);
                    }
                    else
                    {
                        // Reached when the value is not a string and is either a dictionary for an
                        // array field or not a dictionary at all.
                        Type type = fieldInfo.FieldType;
                        if (type.IsArray)
                        {
                            // The Type overload builds a fresh array that replaces the field; a
                            // value that is not a dictionary reaches it as null, so the field is
                            // set to null.
                            fieldInfo.SetValue(ret, From(entry.Value as Dictionary<string, object>, type));
                        }
                        else
                        {
                            // Non-array members are filled in place: the object the field already
                            // holds receives the entries, and the field itself is not reassigned.
                            From(entry.Value as Dictionary<string, object>, fieldInfo.GetValue(ret));
                        }
                    }
                }
                else if (null != propInfo)
                {
                    // Mirrors the field branch case by case, using SetValue and GetValue with a
                    // null index argument because the member is a property.
                    if (entry.Value is string)
                    {
                        object value = Configer.GetValueOfType(entry.Value as string, propInfo.PropertyType);
                        propInfo.SetValue(ret, value, null);
                    }
                    else if (entry.Value is Dictionary<string, object> && !propInfo.PropertyType.IsArray)
                    {
                        object sub = Activator.CreateInstance(propInfo.PropertyType);
                        From(entry.Value as Dictionary<string, object>, sub);
                        propInfo.SetValue(ret, sub, null);
                    }
                    else
                    {
                        Type type = propInfo.PropertyType;
                        if (type.IsArray)
                        {
                            propInfo.SetValue(ret, From(entry.Value as Dictionary<string, object>, type), null);
                        }
                        else
                        {
                            From(entry.Value as Dictionary<string, object>, propInfo.GetValue(ret, null));
                        }
                    }
                }
                else
                {
                    if (entry.Value is string)
                    {
                        // Only string values take the path route; for "stats.hp" the last segment
                        // is hp and the leading segment is stats.
                        string[] names = entry.Key.Split('.');
                        string key = names[names.Length - 1];
                        // A field named after the last segment on the top-level type is set
                        // directly and the path is not walked: with a top-level field hp,
                        // "stats.hp" sets ret.hp.
                        fieldInfo = objectType.GetField(key);
                        if (null != fieldInfo)
                        {
                            Object value = Configer.GetValueOfType(entry.Value as string, fieldInfo.FieldType);
                            fieldInfo.SetValue(ret, value);
                        }
                        else
                        {
                            Type type = ret.GetType();
                            Object subObj = ret;
                            // Walks every segment but the last, preferring a field and falling
                            // back to a property at each step, so "a.b.c" ends with subObj holding
                            // ret.a.b and type holding its declared type.
                            for (int i = 0; i < names.Length - 1; i++)
                            {
                                string name = names[i];
                                fieldInfo = type.GetField(name);
                                if (null == fieldInfo)
                                {
                                    // If a segment is neither a field nor a property, GetProperty
                                    // returns null and this line throws NullReferenceException.
                                    subObj = type.GetProperty(name).GetValue(subObj, null);
                                    type = type.GetProperty(name).PropertyType;
                                }
                                else
                                {
                                    subObj = fieldInfo.GetValue(subObj);
                                    type = fieldInfo.FieldType;
                                }
                            }

                            fieldInfo = type.GetField(key);
                            if (null != fieldInfo)
                            {
                                Object value = Configer.GetValueOfType(entry.Value as string, fieldInfo.FieldType);
                                fieldInfo.SetValue(subObj, value);
                            }
                            else
                            {
                                // If no property matches either, p is null and the next line
                                // throws NullReferenceException; a key with no dot that names no
                                // member, such as "x", ends here.
                                PropertyInfo p = type.GetProperty(key);
                                {
                                    Object value = Configer.GetValueOfType(entry.Value as string, p.PropertyType);
                                    p.SetValue(subObj, value, null);
                                }
                            }
                        }
                    }
                    else if (entry.Value is Dictionary<string, object>)
                    {
                        fieldInfo = objectType.GetField(entry.Key);
                        if (null != fieldInfo)
                        {
                            From(entry.Value as Dictionary<string, object>, fieldInfo.GetValue(ret));
                        }
                        else
                        {
                            propInfo = objectType.GetProperty(entry.Key);
                            From(entry.Value as Dictionary<string, object>, propInfo.GetValue(ret, null));
                        }
                    }
                }
            }

            // Returns the same instance that was passed in, so callers may use either the argument
            // or the result.
            return ret;
        }

        public static object From(Dictionary<string, object> root, Type retType)
        {
            Array ret;
            // A null dictionary or type gives null, which also covers a non-dictionary value
            // handed down from the object overload.
            if (null == root || null == retType)
            {
                return null;
            }

            // GetElementType is null unless retType is an array, pointer or by-ref type, so
            // non-array types are rejected here.
            Type elementType = retType.GetElementType();
            if (null == elementType)
            {
                Debugger.Error("error: expect element type not null");
                return null;
            }

            // The length is root.Count, which counts skipped keys too: {"#class": ..., "a0": "1",
            // "a1": "2"} gives three slots, and the slot left unfilled keeps its element default.
            ret = Array.CreateInstance(elementType, root.Count);

            {
                // Collects values keyed by parsed index; this dictionary only rejects repeated
                // indices and does not pick the slots.
                Dictionary<uint, Object> tmp = new Dictionary<uint, Object>();

                foreach (KeyValuePair<String, Object> entry in root)
                {

                    if (entry.Key.Contains("!")) continue;

                    if (entry.Key == "#class") continue;

                    if (entry.Value is string)
                    {
                        // The index is the key after its first character. For example "a3" gives 3
                        // and "a12" gives 12. A key shorter than two characters throws. A repeated
                        // index makes Add throw.
                        tmp.Add(uint.Parse(entry.Key.Substring(1)), Configer.GetValueOfType(entry.Value as string, elementType));
                    }
                    else if (entry.Value is Dictionary<string, object>)
                    {
                        // Dictionary elements are created with the element type's parameterless
                        // constructor and then filled by the object overload.
                        Object subObj = Activator.CreateInstance(elementType);
                        tmp.Add(uint.Parse(entry.Key.Substring(1)), From(entry.Value as Dictionary<string, object>, subObj));
                    }
                }

                // Values go to slots 0, 1, 2 in the order tmp enumerates them, not to their parsed
                // index, so keys "a5" and "a9" fill slots 0 and 1.
                Dictionary<uint, Object>.Enumerator i = tmp.GetEnumerator();
                uint k = 0;
                while (i.MoveNext())
                {
                    ret.SetValue(i.Current.Value, k);
                    k++;
                }
            }

            return ret;
        }
    }
}
