/*
 * Flattens one class into text for hashing. The constructor keeps only the fields from GetFields
 * whose class-field pair the NodeMaper accepts, and wraps each in an EncodeFieldInfo that builds
 * nested encoders for its own type. The encoding tree is therefore fixed once built, and ToStr
 * only walks it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using dataEncode;
namespace dataEncode
{
	public class ClassInfo4Encode
	{
		/**
		 * class的名字
		 */
		private string className;
		
		/**
		 * field info list
		 */
		private List<EncodeFieldInfo> fieldList = new List<EncodeFieldInfo>();
		
		/**
		 * 构造器
		 */
		public ClassInfo4Encode (Type clz, NodeMaper nodeMaper)
		{
			this.className = this.getClassname(clz.Name);
			
			FieldInfo[] fields = clz.GetFields();
			string fieldName;
			FieldInfo fieldInfo = null;
			for (int i=0; i<fields.Length; i++)
			{
				fieldInfo = fields[i];
				fieldName = fieldInfo.Name;
				
				if(nodeMaper.CheckNode(this.className, fieldName))
				{
					fieldList.Add(new EncodeFieldInfo(fieldInfo, nodeMaper));
				}
			}
		}
		
		private string getClassname(string classNameRaw)
		{
			int start = classNameRaw.LastIndexOf(".");
			// Keeps the text after the last dot: "X.Y" gives index 1, start 2 and the result "Y".
			// With no dot, the whole name is kept.
			if(start > 0)
			{
				start += 1;
			}
			else
			{
				start = 0;
			}
			
			return classNameRaw.Substring(start);
		}
		
		public string ToStr(Object clzInfo)
		{
			if(clzInfo == null)
			{
				return null;
			}
			
			// Output is {name-value|name-value} in fieldList order. Fields whose encoder returns
			// null are left out together with their separator.
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			
			EncodeFieldInfo fieldStr;
			string encodeInfo;
			bool isFirst = true;
			
			for (int i=0; i<fieldList.Count; i++)
			{
				fieldStr = fieldList[i];
				encodeInfo = fieldStr.ToStr(clzInfo);
				if(encodeInfo != null)
				{
					if(isFirst)
					{
						isFirst = false;
					}
					else
					{
						sb.Append("|");
					}
					sb.Append(fieldStr.GetName()).Append("-");
					sb.Append(encodeInfo);
				}
			}
			
			sb.Append("}");
			
			return sb.ToString();
		}
	}
}
