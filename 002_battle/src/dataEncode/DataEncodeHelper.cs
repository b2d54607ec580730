/*
 * Joins already-encoded pieces into canonical strings, sorting first so insertion order does not
 * affect the result.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;

/**
 * Bean对象编码助手类
 */
namespace dataEncode
{
	public class DataEncodeHelper
	{
		/**
		 * 将map结构转换为字符串
		 */
		public static String MapToStr(Hashtable map)
		{
			List<String> keyList = new List<String>();
			foreach(string key in map.Keys)
			{
				keyList.Add(key);
			}
			keyList.Sort(StrComparer.Instance);
			
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			int index = 1;
			foreach(string key in keyList)
			{
				string v = (string)map[key];
				if(!string.IsNullOrEmpty(v))
				{
					sb.Append(key).Append("-").Append(v);
					// The separator depends on position in the full key list, and skipped empty
					// values still count. With two keys where the later one in sorted order has an
					// empty value, the result ends in "|}".
					if(index != keyList.Count)
					{
						sb.Append("|");
					}
				}
				index++;
			}
			sb.Append("}");
			
			return sb.ToString();
		}
			
		/**
		 * 将List结构转换为字符串
		 */
		public static String ListToStr(List<String> list)
		{
			// Sorts the caller's list in place, so ["b","a"] gives [a-b].
			list.Sort();
			StringBuilder sb = new StringBuilder();
			sb.Append("[");
			int index = 1;
			foreach(string v in list)
			{
				if(!string.IsNullOrEmpty(v))
				{
					sb.Append(v);
					if(index != list.Count)
					{
						sb.Append("-");
					}
				}
				index++;
			}
			sb.Append("]");
			
			return sb.ToString();
		}
	}		
}
