/*
 * String helpers that parse comma-separated vectors and lists of integer pairs.
 */
using System.Collections.Generic;

using UnityEngine;

using FP;

public static class ParserExtesion
{
	public static Vector3 TryParseVector3(this string valueLst)
	{
        return valueLst.TryParseVector3(Vector3.zero);
	}

    public static Vector3 TryParseVector3 (this string valueLst, Vector3 defaultValue)
	{
		// Each of up to three parts overrides its component only if it parses, and extra parts are
		// ignored. For example, "1,,3" with a zero default gives (1,0,3).
		Vector3 modifier = defaultValue;
		var tupleStrs = valueLst.Split(new char[]{','});
		float val;
		if(tupleStrs.Length >= 1){
			if(float.TryParse(tupleStrs[0], out val))
				modifier.x = val;
		}
		if(tupleStrs.Length >= 2){
			if(float.TryParse(tupleStrs[1], out val))
				modifier.y = val;
		}
		if(tupleStrs.Length >= 3){
			if(float.TryParse(tupleStrs[2], out val))
				modifier.z = val;
		}
		return modifier;
	}

	/// <summary>
	/// "1,2;3,4;5" gives (1,2) and (3,4). Items with fewer than two parts are skipped, extra parts
	/// are ignored, and a part that is not a number throws from int.Parse.
	/// </summary>
	public static List<Tuple<int, int>> ParsePairIntList(this string valueLst, char lstSep=';', char pairSep=',')
	{
		var ret = new List<Tuple<int, int>> ();
		var tupleStrs = valueLst.Split (new char[]{lstSep});
		foreach(var str in tupleStrs){
			var pair = str.Split (new char[]{ pairSep });
			if(pair.Length>1){
				ret.Add (Tuple.Create(int.Parse(pair[0]), int.Parse(pair[1])));
			}
		}
		return ret;
	}



}
