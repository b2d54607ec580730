/*
 * Shared case-insensitive string ordering: both strings are lowered with the current culture and
 * then compared, so "Abc" sorts before "abd".
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

namespace dataEncode
{
	class StrComparer:IComparer<string>
	{
		private StrComparer()
		{

		}

		static readonly StrComparer instance = new StrComparer();
		public static StrComparer Instance 
		{
			get 
			{
				return instance;
			}
		}
		public int Compare(string t1, string t2)
		{
			return t1.ToLower().CompareTo(t2.ToLower());
		}
	}
}
