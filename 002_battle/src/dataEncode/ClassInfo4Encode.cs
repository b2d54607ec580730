/*
 * Collects the fields of a type that should be encoded, then turns an object of that type into a
 * string from them. The constructor keeps each public field, instance or static, that lacks
 * IgnoreEncodeFieldAttribute and that the NodeMaper accepts for the type's short name, wrapping it
 * in EncodeFieldInfo. ToStr asks each wrapper for its value text and hands the resulting
 * name-to-text map to DataEncodeHelper.MapToStr.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;

namespace dataEncode
{
    public class ClassInfo4Encode
    {
        Type m_type;
        List<EncodeFieldInfo> encodeFieldList = new List<EncodeFieldInfo>();

        public ClassInfo4Encode(Type type, NodeMaper nodeMaper)
        {
            m_type = type;

            string className = type.Name;

            // Only public fields are listed, static as well as instance ones.
            FieldInfo[] fieldArray = type.GetFields(BindingFlags.Public
                                            | BindingFlags.Instance
                                            | BindingFlags.Static);

            Type fieldType = null;
            string fieldName = null;

            foreach (FieldInfo field in fieldArray)
            {
                if (this.isIgnoreField(field))
                {
                    continue;
                }

                fieldName = field.Name;
                fieldType = field.FieldType;

                if (nodeMaper.CheckNode(className, field.Name) == false)
                {
                    continue;
                }

                encodeFieldList.Add(new EncodeFieldInfo(field, nodeMaper));
            }
        }

        bool isIgnoreField(FieldInfo fieldInfo)
        {
            bool isIgnore = false;
            // Passing false looks only at attributes declared on the field itself.
            object[] attrArray = fieldInfo.GetCustomAttributes(false);

            foreach (object obj in attrArray)
            {
                if (obj is IgnoreEncodeFieldAttribute)
                {
                    isIgnore = true;
                    break;
                }
            }

            return isIgnore;
        }

        public string ToStr(object target)
        { 
            if (target == null)
                return null;
            
            Hashtable node = new Hashtable();

            foreach (EncodeFieldInfo fieldInfo in encodeFieldList)
            {
                string  strValue = fieldInfo.ToStr(target);

                // Fields whose text is null or empty are left out of the map, so they do not
                // appear in the encoded result.
                if(!string.IsNullOrEmpty(strValue) )
                    node.Add(fieldInfo.GetName(), strValue);
            }

            return DataEncodeHelper.MapToStr(node);
        }
    }
}
