/*
 * Keeps an XOR-scrambled copy of chosen int, float and string fields of one object, next to the
 * real fields. newInstance<T> registers which fields of T are protected in the shared
 * BeanProtectField table; Init must then run once on the target to fill the copies, and only after
 * that do Set and Get touch them. Every encoder uses the same one-byte key.
 */
using System.Reflection;
using System.Collections.Generic;

public class BeanEncoder
{
    private bool inited;
    private System.Type beanType;
    private Dictionary<string, object> encodeMap = new Dictionary<string, object>();
    private byte key = 123;//这里定义key，让所有被加密的值都使用同一个key方便解密
    private BeanEncoder() { }

    public static BeanEncoder newInstance<T>()
    {
        System.Type _beanType = typeof(T);
        BeanEncoder obj = new BeanEncoder();
        obj.beanType = _beanType;
        BeanProtectField.Instance.AddIfNeed(_beanType);
        return obj;
    }

    /// <summary>
    /// The field list counts only the first time a type is registered; a later call for the same
    /// type with other names changes nothing.
    /// </summary>
    public static BeanEncoder newInstance<T>(params string[] fieldNameArgs)
    {
        System.Type _beanType = typeof(T);
        BeanEncoder obj = new BeanEncoder();
        obj.beanType = _beanType;
        BeanProtectField.Instance.AddIfNeed(_beanType, fieldNameArgs);
        return obj;
    }

    /// <summary>
    /// A second Init on the same encoder throws, because Dictionary.Add rejects names already
    /// stored.
    /// </summary>
    public void Init(object target)
    {
        FieldInfo[] fieldInfos = BeanInfoUtil.GetFields(beanType);
        foreach (FieldInfo fieldInfo in fieldInfos)
        {
            if (BeanProtectField.Instance.Contains(beanType, fieldInfo.Name))
            {
                object val = fieldInfo.GetValue(target);
                object encode = enDeCode(fieldInfo, val);
                encodeMap.Add(fieldInfo.Name, encode);
            }
        }
        this.inited = true;
    }

    /// <summary>
    /// XOR undoes itself, so this one method both scrambles a plain value and restores a scrambled
    /// one; a field of any type other than int, float or string yields null.
    /// </summary>
    private object enDeCode(FieldInfo fieldInfo, object value)
    {
        object result = null;
        System.Type type = fieldInfo.FieldType;
        if (type == typeof(int))
        {
            result = Encoder.EnDecodeInt((int)value, key);
        }
        else if (type == typeof(float))
        {
            float temp = Encoder.EnDecodeFloat((float)value, key);
            result = temp;
        }
        else if (type == typeof(string))
        {
            string temp = Encoder.EnDecodeStr((string)value, key);
            result = temp;
        }
        return result;
    }

    private bool shouldProtected(string fieldName)
    {
        return this.inited && BeanProtectField.Instance.Contains(beanType, fieldName);
    }

    /// <summary>
    /// The real field is written first; the scrambled copy is refreshed only once Init has run and
    /// the field is protected.
    /// </summary>
    public void Set(object target, string fieldName, object value)
    {
        FieldInfo fieldInfo = BeanInfoUtil.GetByName(target, fieldName);
        fieldInfo.SetValue(target, value);
        if (shouldProtected(fieldName))
        {
            object encode = enDeCode(fieldInfo, value);
            encodeMap[fieldInfo.Name] = encode;
        }
    }

    public object Get(object target, string fieldName)
    {
        FieldInfo fieldInfo = BeanInfoUtil.GetByName(target, fieldName);
        object ret = fieldInfo.GetValue(target);
        if (shouldProtected(fieldName))
        {
            // Passing the stored copy through enDeCode again reverses the XOR and gives the plain
            // value back.
            object oldVal = enDeCode(fieldInfo, encodeMap[fieldInfo.Name]);
            if (ret != oldVal)
            {//如果核对发现被修改过内存，则用已知的加密属性修改对应的内存
                Set(target, fieldName, oldVal);
                ret = oldVal;
            }
        }
        return ret;
    }
}
