/*
 * Reads and writes a single primitive field. On read, the option object turns the JSON value into
 * text, which is converted to the field's type. On write, the value's text form is returned, with
 * enums written as their integer value and a null value giving null.
 */
using UnityEngine;
using LitJson;
using System.Reflection;
public class FieldPrimitive : IFieldJson
{

    FieldInfo field;
    public FieldPrimitive(FieldInfo fieldP)
    {
        this.field = fieldP;
    }
    public void FromJson(object target, JsonData jsonData, JsonOpt jsonOpt)
    {
        string temValue = jsonOpt.GetOriValue(jsonData);

        object value = FieldTypeHelper.ToPrimitiveValue(field.FieldType, temValue);
        field.SetValue(target, value);
    }

    public string ToJson(object target)
    {
        string json = null;
        object value = field.GetValue(target);
        if (value != null)
        {
            if (field.FieldType.IsEnum)
            {
                value = (int)value;
            }
            json = value.ToString();
        }
        return json;

    }

}
