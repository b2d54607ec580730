/*
 * Turns an object's public instance properties into a dictionary from name to text, then fills a
 * pipe-separated template from it. The log classes call ParseObjectValue first and pass its result
 * to ParseLogTemplate. Instances come from SingletonPool, one per type argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

public class ParseClassValue<T>
{
    #region Methods
    /// <summary>
    /// 获取单例
    /// </summary>
    /// <returns></returns>
    public static ParseClassValue<T> Instance
    {
        get
        {
            return SingletonPool.Get<ParseClassValue<T>>();
        }
    }

    public Dictionary<string, string> ParseObjectValue<T0>(T0 t)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        PropertyInfo[] tarpropertyInfos = t.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
        foreach (PropertyInfo kp in tarpropertyInfos)
        {
            string key = kp.Name;
            object value = kp.GetValue(t,null);
            // Properties whose value is null are left out, so their name stays as literal text in
            // a filled template.
            if (value != null)
            {
                string strValue = value.ToString();
                result.Add(key, strValue);
            }
        }
        return result;
    }

    /// <summary>
    /// 解析日志模板
    /// </summary>
    /// <param name="template"></param>
    /// <param name="dic"></param>
    /// <returns></returns>
    public string ParseLogTemplate(string template, Dictionary<string, string> dic)
    {
        // For example, the template "a||b" with a mapped to "x" splits into "a", "" and "b" and
        // yields "x||b". Unknown tokens stay as written.
        string[] strAry = template.Split('|');
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < strAry.Length; i++)
        {
            string tmpKey = strAry[i];
            // 判断是否空
            if (!StringUtils.isEmpty(tmpKey))
            {
                string value = null;
                dic.TryGetValue(tmpKey, out value);
                if (value == null)
                {
                    sb.Append(tmpKey);
                }
                else
                {
                    sb.Append(value);
                }
            }
            else
            {
                sb.Append(string.Empty);
            }
            // A separator follows every piece but the last, so the output keeps the template's
            // field count.
            if (i < strAry.Length - 1)
            {
                sb.Append("|");
            }
        }
        return sb.ToString();
    }

    #endregion
}
