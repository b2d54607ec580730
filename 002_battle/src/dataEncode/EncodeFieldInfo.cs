/*
 * Holds the per-field encoders used by ClassInfo4Encode. EncodeFieldInfo picks one at construction
 * by field type: plain value, list, hashtable, dictionary or nested class. Each implements
 * IFieldStr.ToStr, which reads the field from the owning object and returns its text or null. A
 * null result makes the caller drop the field entirely. Container encoders encode each element
 * either by ToString or by a nested ClassInfo4Encode built once for the element type. They then
 * sort the pieces through DataEncodeHelper, so element order does not change the output.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

namespace dataEncode
{
	public class EncodeFieldInfo
	{
		private String name;
		private IFieldStr fieldToStr;
		
		/// <summary>
		/// The checks run in this order, so a Hashtable is matched before the dictionary test. Any
		/// type FieldTypeHelper does not recognise is treated as a class to be encoded field by
		/// field.
		/// </summary>
		public EncodeFieldInfo (FieldInfo fieldTmp, NodeMaper nodeMaper)
		{
			this.name = fieldTmp.Name;
			Type typeT = fieldTmp.FieldType;
			
			if(FieldTypeHelper.isPrimitive(typeT))
			{
				this.fieldToStr = new EncodeFieldPrimitive(fieldTmp);
			}
			else if(FieldTypeHelper.isList(typeT))
			{
				this.fieldToStr = new EncodeFieldList(fieldTmp, nodeMaper);
			}
			else if(FieldTypeHelper.isHashtable(typeT)) 
			{
				this.fieldToStr = new EncodeFieldHashTable(fieldTmp, nodeMaper);
			}
			else if(FieldTypeHelper.isDictionary(typeT)) 
			{
				this.fieldToStr = new EncodeFieldDictionary(fieldTmp, nodeMaper);
			}
			else
			{
				this.fieldToStr = new EncodeFieldClass(fieldTmp, nodeMaper);
			}
		}
		
		public string GetName()
		{
			return this.name;
		}
		
		public string ToStr(Object target)
		{
			return this.fieldToStr.ToStr(target);
		}
	}
	
	/**
	 * 对target对应的field进行处理
	 */
	public class EncodeFieldPrimitive : IFieldStr
	{
		private FieldInfo field;
		
		public EncodeFieldPrimitive (FieldInfo fieldP)
		{
			this.field = fieldP;
		}
		
		public string ToStr (object target)
		{
			// A null field stays null, so the owner skips it.
			string valueStr = null;
			object obj = field.GetValue(target);
			if(obj != null)
			{
				// Enums are written by numeric value rather than by name.
				if(field.FieldType.IsEnum)
				{
					obj = (int)obj;
				}
				
				valueStr = obj.ToString();
			}
			
			return valueStr;
		}
	}
	
	public class EncodeFieldClass : IFieldStr
	{
		private FieldInfo field;
		private ClassInfo4Encode classInfo;
		
		/// <summary>
		/// The nested encoder is built eagerly from the declared field type. The NodeMaper
		/// therefore sees that type's pairs at construction, even if the field is null at encode
		/// time.
		/// </summary>
		public EncodeFieldClass (FieldInfo fieldP, NodeMaper nodeMaper)
		{
			field = fieldP;
			Type typeT = fieldP.FieldType;
			classInfo = new ClassInfo4Encode(typeT, nodeMaper);
		}
		
		public string ToStr (object target)
		{
			object genericTargetT = field.GetValue(target);
			// A null nested object encodes as null, and the field disappears from the parent
			// string.
			return classInfo.ToStr(genericTargetT);
		}
	}
	
	public class EncodeFieldDictionary : IFieldStr
	{
		private FieldInfo field;
		private ClassInfo4Encode genericClass;
		private Type keyGenericType;
		private Type valueGenericType;
		private bool isPrimitive = false;
		
		public EncodeFieldDictionary (FieldInfo fieldP, NodeMaper nodeMaper)
		{
			this.field = fieldP;
			// Key and value types come from the generic arguments. Only the value type decides the
			// encoding, and keys are always written with ToString.
			Type[] genericTypeList = fieldP.FieldType.GetGenericArguments();
			this.keyGenericType = genericTypeList[0];
			this.valueGenericType = genericTypeList[1];
			
			if(FieldTypeHelper.isPrimitive(this.valueGenericType))
			{
				this.isPrimitive = true;
			}
			else if(FieldTypeHelper.isList(this.valueGenericType))
			{
				// Nested containers as values only log an error here.
				GameDebug.LogError("EncodeFieldDictionary[EncodeFieldDictionary] erro, DynData not support generic type list in Dictionary;");
			}
			else if(FieldTypeHelper.isHashtable(this.valueGenericType))
			{
				GameDebug.LogError("EncodeFieldDictionary[EncodeFieldDictionary] erro, DynData not support generic type Hashtable in Dictionary;");
			}
			else if(FieldTypeHelper.isDictionary(this.valueGenericType))
			{
				GameDebug.LogError("EncodeFieldDictionary[EncodeFieldDictionary] erro, DynData not support generic type Dictionary in Dictionary;");
			}
			else
			{
				this.isPrimitive = false;
				this.genericClass = new ClassInfo4Encode(this.valueGenericType, nodeMaper);
			}
			
		}
		
		public string ToStr (object target)
		{
			String dicStr = null;
			object genericTargetT = field.GetValue(target);
			if(genericTargetT != null)
			{
				Hashtable map = new Hashtable();
				
				//For IDictionary
				IDictionary dictTmp = (IDictionary)genericTargetT;
				IDictionaryEnumerator enumerator = dictTmp.GetEnumerator();
				while(enumerator.MoveNext())
				{
					string key = enumerator.Key.ToString();
						
					object genericTarget = enumerator.Value;
					string strV = null;
					if(genericTarget != null)
					{
						if(this.isPrimitive)
						{
							strV = genericTarget.ToString();
						}
						else
						{
							strV = genericClass.ToStr(genericTarget);
						}
							
						if(strV != null)
						{
							map.Add(key, strV);
						}
					}
				}
								
				// An empty map, or one whose values all encoded to null, yields null rather than
				// "{}".
				if (map.Count > 0)
				{
					dicStr = DataEncodeHelper.MapToStr(map);
				}
			}
						
			return dicStr;
		}
	}
	
	public class EncodeFieldHashTable : IFieldStr
	{
		private FieldInfo field;
		private ClassInfo4Encode genericClass;
		private Type genericType;
		private bool isPrimitive = false;
		
		public EncodeFieldHashTable (FieldInfo fieldP, NodeMaper nodeMaper)
		{
			this.field = fieldP;
			Type[] genericTypeList = fieldP.FieldType.GetGenericArguments();
			// Same scheme as EncodeFieldDictionary, but the value type is the second generic
			// argument of the field type and no key type is kept.
			this.genericType = genericTypeList[1];
			
			if(FieldTypeHelper.isPrimitive(this.genericType))
			{
				this.isPrimitive = true;
			}
			else if(FieldTypeHelper.isList(this.genericType))
			{
				GameDebug.LogError("EncodeFieldHashTable[EncodeFieldHashTable] erro, DynData not support generic type list in HashTable;");
			}
			else if(FieldTypeHelper.isHashtable(this.genericType))
			{
				GameDebug.LogError("EncodeFieldHashTable[EncodeFieldHashTable] erro, DynData not support generic type Hashtable in HashTable;");
			}
			else if(FieldTypeHelper.isDictionary(this.genericType))
			{
				GameDebug.LogError("EncodeFieldHashTable[EncodeFieldHashTable] erro, DynData not support generic type Dictionary in HashTable;");
			}
			else
			{
				this.isPrimitive = false;
				this.genericClass = new ClassInfo4Encode(this.genericType, nodeMaper);
			}
		}
		
		public string ToStr (object target)
		{
			String dicStr = null;
			
			object genericTargetT = field.GetValue(target);
			if(genericTargetT != null)
			{
				Hashtable map = new Hashtable();
				
					Hashtable dictTmp = (Hashtable)genericTargetT;
					IDictionaryEnumerator enumerator = dictTmp.GetEnumerator();
					while(enumerator.MoveNext())
					{
						string key = enumerator.Key.ToString();
						
						object genericTarget = enumerator.Value;
						string strV = null;
						if(genericTarget != null)
						{
							if(this.isPrimitive)
							{
								strV = genericTarget.ToString();
							}
							else
							{
								strV = genericClass.ToStr(genericTarget);
							}
							
							if(strV != null)
							{
								map.Add(key, strV);
							}
						}
					}
				
				if (map.Count > 0)
				{
					dicStr = DataEncodeHelper.MapToStr(map);
				}
			}
			
			return dicStr;
		}
	}
	
	public class EncodeFieldList : IFieldStr
	{
		private FieldInfo field;
		private ClassInfo4Encode genericClass;
		private Type genericType;
		private bool isPrimitive = false;
		
		public EncodeFieldList (FieldInfo fieldP, NodeMaper nodeMaper)
		{
			this.field = fieldP;
			Type[] genericTypeList = fieldP.FieldType.GetGenericArguments();
			this.genericType = genericTypeList[0];
			
			if(FieldTypeHelper.isPrimitive(this.genericType))
			{
				this.isPrimitive = true;
			}
			else if(FieldTypeHelper.isList(this.genericType))
			{
				GameDebug.LogError("EncodeFieldList[EncodeFieldList] erro, DynData not support generic type list in List;");
			}
			else if(FieldTypeHelper.isHashtable(this.genericType))
			{
				GameDebug.LogError("EncodeFieldList[EncodeFieldList] erro, DynData not support generic type Hashtable in List;");
			}
			else if(FieldTypeHelper.isDictionary(this.genericType))
			{
				GameDebug.LogError("FieldDictionary[FieldDictionary] erro, DynData not support generic type Dictionary in List;");
			}
			else
			{
				this.isPrimitive = false;
				this.genericClass = new ClassInfo4Encode(this.genericType, nodeMaper);
			}
		}
		
		public string ToStr (object target)
		{
			String listStr = null;
			object genericTargetT = field.GetValue(target);
			if(genericTargetT != null)
			{
				List<String> list = new List<String>();
				
				//For List
					IList listInfoTmp = (IList)genericTargetT;
					
					string strV = null;
					foreach(var genericTarget in listInfoTmp)
					{
						// Elements that are null or encode to null are skipped.
						if(genericTarget != null)
						{
							if(this.isPrimitive)
							{
								strV = genericTarget.ToString();
							}
							else
							{
								strV = genericClass.ToStr(genericTarget);
							}
							
							if(strV != null)
							{
								list.Add(strV);
							}
						}
					}
				
				if (list.Count > 0)
				{
					// ListToStr sorts the strings, so lists holding the same elements in different
					// orders encode the same: [2,1] and [1,2] both give [1-2]. An empty result
					// leaves listStr null rather than "[]".
					listStr = DataEncodeHelper.ListToStr(list);
				}
			}
			
			return listStr;
		}
	}
}
