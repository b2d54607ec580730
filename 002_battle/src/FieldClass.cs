/*
 * Handles a field whose type is an ordinary class. A ClassInfo for the field's type is built when
 * the handler is created, and reading or writing the field delegates to it; on read the field is
 * replaced with a new instance.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Reflection;
public class FieldClass : IFieldJson
{

    FieldInfo field;
    ClassInfo classInfo;
    Hashtable fieldInfoMap = new Hashtable();
    public FieldClass(FieldInfo fieldP)
    {
        this.field = fieldP;
        Type type = fieldP.FieldType;
        this.classInfo = new ClassInfo(type);
    }

    public void FromJson(object target, JsonData json, JsonOpt jsonOpt)
    {
        field.SetValue(target, classInfo.FromJson(json, jsonOpt));
    }

    public string ToJson(object target)
    {
        object thisTarget = field.GetValue(target);
        return classInfo.ToJson(thisTarget);
    }

}
