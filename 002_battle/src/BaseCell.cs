/*
 * MonoBehaviour giving a scene object a publicly settable integer Index.
 */
using System;
using UnityEngine;
public class BaseCell : MonoBehaviour
{
	private int index;
	public int Index
	{
		get;
		set;
	}
}
