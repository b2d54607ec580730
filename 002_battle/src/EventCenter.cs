/*
 * Wraps a delegate and its hash code, both set by the only constructor.
 */
using System;
using UnityEngine;

public partial class EventCenter
{
	public class EventData
	{
		public Delegate action;
		public int hashCode = -1;	
		public EventData(Delegate action, int hashCode)
		{
			this.action = action;
			this.hashCode = hashCode;
		}
	}
}
