/*
 * One pricing option as a protobuf-net message: a day count, a payment amount, a coin type and a
 * plan id, every field marked required.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace FashionService
{
	[global::System.Serializable, ProtoContract(Name="PayCfg")]
	public class PayCfg : IExtensible
	{
		/// <summary>
		/// Orders ascending by day, the same order FashionBuyRenew.Sort uses; for days 30, 7 and 1
		/// the sorted order is 1, 7, 30.
		/// </summary>
		public static readonly Comparison<PayCfg> DaySorter = (x, y) => { return x.day - y.day; };

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int day { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="payment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int payment { get; set; }

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="coinType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int coinType { get; set; }

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="planId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string planId { get; set; }

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
