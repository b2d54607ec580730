/*
 * AI event that adds a target Transform to the base key.
 */
using UnityEngine;

namespace Welrovo.AI{
	public class TrackingEvent :BDEvent
	{
		public Transform targetTran;
	}
}
