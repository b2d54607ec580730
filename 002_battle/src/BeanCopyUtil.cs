/*
 * Builds objects from comma-separated config rows, copies values between objects by matching
 * member names, and makes deep copies, all through reflection. Member maps come from BeanInfoUtil,
 * and type tests and text conversion come from FieldTypeHelper. Copy, Clone and CloneByProperty
 * pass every value through typeClone. typeClone recurses through Clone and the list and map
 * helpers, so nested containers and objects are rebuilt rather than shared. A field that fails to
 * parse is logged, and the row continues with the next column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LumenWorks.Framework.IO.Csv;

/*
 * 对象属性赋值工具类
 * 提供对象属性拷贝功能
 */
public class BeanCopyUtil
{
	/// <summary>
	/// Creates T with its parameterless constructor and sets the field named filedList[i] from
	/// column i of the row. Columns 0 and 1 are never read. With names [x, y, "level"] and the row
	/// "a,b,7", only level is set, from "7".
	/// </summary>
	public static T FromCsvString<T> (List<String> filedList,  string csvString)
	{
		//得到类的类型
		Type t = typeof(T);
		T newT = (T)Activator.CreateInstance(t);
		
		//获取属性Map
		Dictionary<String, FieldInfo> fieldDic = BeanInfoUtil.GetFieldDic(newT);
		
		// The split is on every comma, so commas inside a value are written as "/comma" and
		// restored below.
		string[] stringNode = csvString.Split(',');
		for (int i=2; i<filedList.Count; i++)
		{
			string fieldName = filedList[i];
			string stringValue = stringNode[i];
			if(stringValue.Contains("/comma"))
			{
				stringValue = stringValue.Replace("/comma", ",");
			}
			
			//属性是存在，并且配置文件中的属性不为空
			FieldInfo fieldTmp = FieldTypeHelper.GetFieldByName(fieldDic, fieldName);
			
			try
			{
				if(fieldTmp != null)
				{
					Type typeT = fieldTmp.FieldType;
					// String fields take the text even when it is empty. Other types are set only
					// when text is present, so an empty cell keeps the field's default.
					if(typeT == typeof(string))
					{
						fieldTmp.SetValue(newT, stringValue);
					}
					else if (!string.IsNullOrEmpty(stringValue))
					{
						object value = null;
						try
						{
							value = FieldTypeHelper.ToPrimitiveValue(typeT, stringValue, string.Empty);
						}
						catch(Exception e)
						{
							GameDebug.LogError("BeanCopyUtil[fromCsv]", e, "fieldName", fieldName);
						}
						fieldTmp.SetValue(newT, value);	
						
					}
				}
			}
			catch (Exception e)
			{
				GameDebug.LogError("BeanCopyUtil[fromCsv]", e, "errorType", fieldName);
			}
		}
		
		return newT;
	}
	
	/**
	 * 属性，对应的领域名称列表，且第一行为HashKey；第二行属性
	 * 值是第二行的属性值
	 */
	public static T fromCsv<T>(string[] filedList, CsvReader csv, string keyFieldName, out Object keyValue)
	{
		//得到类的类型
		Type t = typeof(T);
		T newT = (T)Activator.CreateInstance(t);
		
		//获取属性Map
		Dictionary<String, FieldInfo> fieldDic = BeanInfoUtil.GetFieldDic(newT);
		
		// Name i reads csv[i + 2], so the first two columns of the record are skipped.
		for (int i=0; i<filedList.Length; i++)
		{
			string fieldName = filedList[i];
			string stringValue = csv[i + 2];
			
			//属性是存在，并且配置文件中的属性不为空
			FieldInfo fieldTmp = FieldTypeHelper.GetFieldByName(fieldDic, fieldName);
			
			try
			{
				if(fieldTmp != null)
				{
					Type typeT = fieldTmp.FieldType;
					if(typeT == typeof(string))
					{
						fieldTmp.SetValue(newT, stringValue);
					}
					else if (!string.IsNullOrEmpty(stringValue))
					{
						object value = null;
						try
						{
							value = FieldTypeHelper.ToPrimitiveValue(typeT, stringValue, string.Empty);
						}
						catch(Exception e)
						{
							GameDebug.LogError("BeanCopyUtil[fromCsv]", e, "fieldName", fieldName);
						}
						
						if(string.Equals(fieldName, keyFieldName))
						{
							keyValue = value;
						}
						fieldTmp.SetValue(newT, value);	
						
					}
				}
			}
			catch (Exception e)
			{
				GameDebug.LogError("BeanCopyUtil[fromCsv]", e, "errorType", fieldName);
			}
		}
		
		// keyValue is read back from the finished object. This also covers string-typed key
		// fields, which never reach the assignment above.
		keyValue = BeanInfoUtil.getValueByFieldName(newT, keyFieldName);
		return newT;
	}

	/**
	 * 将target对象的所有属性
	 * 和source对象属性相同的属性值
	 * 赋值到source对象对应的属性上
	 */
	public static void Copy (object source, object target)
	{
		if (target==null || source==null)
		{
			GameDebug.LogError("BeanCopyUtil[copy] source or target is null");
			return;
		}
		
		
		// Values flow from target into source. Each target field that has a same-named source
		// field gives source a typeClone copy of its value.
		Dictionary<String, FieldInfo> sourceFieldDic = BeanInfoUtil.GetFieldDic(source);
		Dictionary<String, FieldInfo> targetFieldDic = BeanInfoUtil.GetFieldDic(target);
		
		//遍历对象的所有属性，获取对应的属性值
		foreach (FieldInfo field in targetFieldDic.Values)
		{
			String fieldName = field.Name;
			
			FieldInfo fieldSource = FieldTypeHelper.GetFieldByName(sourceFieldDic, fieldName);
			if (fieldSource != null)
			{
				//获取对象对应的属性
				object value = field.GetValue(target);
				
				//设置属性
				fieldSource.SetValue(source,  typeClone(value));
			}
		}
	}
	
	public static void CopyFieldInfoToPropertyInfo(object source, object target)
	{
		if (target==null || source==null)
		{
			GameDebug.LogError("BeanCopyUtil[copy] source or target is null");
			return;
		}
		
		
		Dictionary<String, PropertyInfo> sourcePropertyDic = BeanInfoUtil.GetPropertyInfoDic(source);
		Dictionary<String, FieldInfo> targetFieldDic = BeanInfoUtil.GetFieldDic(target);
		
		//遍历对象的所有属性，获取对应的属性值
		foreach (FieldInfo field in targetFieldDic.Values)
		{
			String fieldName = field.Name;
			
			PropertyInfo sourceProperty = FieldTypeHelper.GetPropertyByName(sourcePropertyDic, fieldName);
			if (sourceProperty != null)
			{
				//获取对象对应的属性
				object value = field.GetValue(target);
				
				// A null field value has no runtime type; it is passed on as null.
				Type valueType = value != null ? value.GetType() : null;
				Type propertyType = sourceProperty.PropertyType;
				// When the runtime type differs from an int, long, double or float property,
				// Convert changes it first: a long 5 becomes int 5, and a null becomes 0. These
				// values are not cloned, so references stay shared by both objects.
				if(valueType != propertyType)
				{
					if(propertyType == typeof(int))
					{
						value = System.Convert.ToInt32(value);
					}
					else if (propertyType == typeof(long))
					{
						value = System.Convert.ToInt64(value);
					}
					else if (propertyType == typeof(double))
					{
						value = System.Convert.ToDouble(value);
					}
					else if (propertyType == typeof(float))
					{
						value = System.Convert.ToSingle(value);
					}
				}
				
				//设置属性
				sourceProperty.SetValue(source, value, null);
			}
		}
	}

	/**
	 * 克隆对象属性，基于属性进行开发的方法
	 * @param source 被copy的对象
	 * @return 返回copy后的对象
	 */
	public static object CloneByProperty (object source)
	{
		if (source==null)
		{
			GameDebug.LogError("BeanCopyUtil[Clone] source is null");
			return null;
		}
		
		//获取对象对应的类型
		Type typeTmp = source.GetType();
		//生成新新对象
		object targetTmp = Activator.CreateInstance(typeTmp);
		
		// Requires a parameterless constructor on the runtime type. Each property listed by
		// BeanInfoUtil is copied through typeClone.
		Dictionary<String, PropertyInfo> sourcePropertyDic = BeanInfoUtil.GetPropertyInfoDic(source);
		
		//遍历对象的所有属性
		foreach (PropertyInfo property in sourcePropertyDic.Values)
		{
			//获取对象对应的属性
			object value = property.GetValue(source, null);
			
			property.SetValue(targetTmp, typeClone(value), null);
		}
		
		//返回新的对象
		return targetTmp;
	}
	
	/**
	 * 克隆对象属性，基于属性的克隆
	 * @param source 被copy的对象
	 * @return 返回copy后的对象
	 */
	public static object Clone (object source)
	{
		if (source==null)
		{
			GameDebug.LogError("BeanCopyUtil[Clone] source is null");
			return null;
		}
		
		//获取对象对应的类型
		Type typeTmp = source.GetType();
		//生成新新对象
		object targetTmp = Activator.CreateInstance(typeTmp);
		
		// A field holding another object makes typeClone call back into Clone, so the copy is
		// built depth-first through the object graph.
		Dictionary<String, FieldInfo> sourceFieldDic = BeanInfoUtil.GetFieldDic(source);
		
		//遍历对象的所有属性
		foreach (FieldInfo field in sourceFieldDic.Values)
		{
			//获取对象对应的属性
			object value = field.GetValue(source);
			
			field.SetValue(targetTmp, typeClone(value));
		}
		
		//返回新的对象
		return targetTmp;
	}
	
	/// <summary>
	/// Chooses the copy by runtime type. Values FieldTypeHelper calls primitive are returned as
	/// they are, and lists, hashtables and dictionaries are rebuilt entry by entry. Anything else
	/// goes through Clone. Hashtable is tested before the general dictionary case.
	/// </summary>
	private static object typeClone (object original)
	{
		if(original == null)
		{
			return null;
		}
		
		object target = null;
		//通过类的类型，来判断克隆方法
		Type typeTmp = original.GetType();
		if(FieldTypeHelper.isPrimitive(typeTmp))//基本类型
		{
			target = original;
		}
		else if(FieldTypeHelper.isList(typeTmp))
		{
			target = listClone(original);
		}
		else if (FieldTypeHelper.isHashtable(typeTmp))
		{
			target = hashtableClone(original);
		}
		else if (FieldTypeHelper.isDictionary(typeTmp))
		{
			target = dicClone(original);
		}
		else//对象类型
		{
			target = Clone(original);
		}
		
		return target;
	}
	
	//list克隆
	private static IList listClone (object original)
	{
		//参数判断
		if (original==null)
			return null;
		
		//通过类型获取泛型
		Type typeTmp = original.GetType();
		Type[] typeListTmp = typeTmp.GetGenericArguments();
		
		//构建新的List型
		Type newTypeTmp = typeof(List<>).MakeGenericType(new Type[]{typeListTmp[0]});
		IList newList = Activator.CreateInstance(newTypeTmp) as IList;
		
		//往List添加值
		IList listTmp = original as IList;
		foreach (var v in listTmp)
		{
			//获取新的对象
			var newValue = typeClone(v);
			
			newList.Add(newValue);
		}
		
		//返回新的对象
		return newList;
	}
	
	//dictionary克隆
	private static IDictionary dicClone (object original)
	{
		//参数判断
		if (original==null)
			return null;
		
		IDictionary dicTemp = original as IDictionary;
		// Here the new map keeps original's exact runtime type.
		IDictionary newDic = (IDictionary)(Activator.CreateInstance(original.GetType()));
		
		IDictionaryEnumerator enumeratorTemp = dicTemp.GetEnumerator();
		while(enumeratorTemp.MoveNext())
		{
			object k = enumeratorTemp.Key;
			object v = enumeratorTemp.Value;
			
			object newK = typeClone(k);
			object newV = typeClone(v);
			
			// Entries whose key or cloned value is null are dropped, so the copy can be smaller
			// than the original. hashtableClone does the same.
			if (newK!=null && newV!=null)
				newDic.Add(newK, newV);
		}
		
		return newDic;
	}
	
	
	//Hashtable
	private static Hashtable hashtableClone (object original)
	{
		//参数判断
		if (original==null)
			return null;
		
		Hashtable dicTemp = original as Hashtable;
		Hashtable newDic = (Hashtable)(Activator.CreateInstance(original.GetType()));
		
		IDictionaryEnumerator enumeratorTemp = dicTemp.GetEnumerator();
		while(enumeratorTemp.MoveNext())
		{
			object k = enumeratorTemp.Key;
			object v = enumeratorTemp.Value;
			
			object newK = typeClone(k);
			object newV = typeClone(v);
			
			if (newK!=null && newV!=null)
				newDic.Add(newK, newV);
		}
		
		return newDic;
	}
}
