/*
 * Contract for turning a target object into a string.
 */
using UnityEngine;

namespace dataEncode
{
	public interface IFieldStr
	{
		string ToStr(object target);
	}
}
