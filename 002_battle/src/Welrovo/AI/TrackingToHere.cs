/*
 * AI event that adds target X and Z floats to the base key.
 */
using UnityEngine;

namespace Welrovo.AI{
	public class TrackingToHere : BDEvent {
		public float targetX;
		public float targetZ;
	}
}
