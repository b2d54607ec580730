/*
 * Holds one fashion item's id with its buy options and renewal plans as a protobuf-net message.
 * Sort orders buyCfg by ascending day, and getMinBuyDayCfg returns its first entry, so Sort must
 * run first for that entry to be the shortest option. renewPlan is never reordered.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace FashionService
{
	[global::System.Serializable, ProtoContract(Name="FashionBuyRenew")]
	public class FashionBuyRenew : IExtensible
	{
		private readonly List<PayCfg> _buyCfg = new List<PayCfg>();

		[ProtoMember(1, IsRequired=true, Name="fashionId", DataFormat=DataFormat.TwosComplement)]
		public int fashionId { get; set; }

		[ProtoMember(2, Name="buyCfg", DataFormat=DataFormat.Default)]
		public List<PayCfg> buyCfg
		{
			get { return _buyCfg; }
		}

		private readonly List<PayCfg> _renewPlan = new List<PayCfg>();

		[global::ProtoBuf.ProtoMember(3, Name="renewPlan", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PayCfg> renewPlan
		{
			get { return this._renewPlan; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public void Sort()
		{
			_buyCfg.Sort((x, y) => { return x.day - y.day; });
		}

		public PayCfg getMinBuyDayCfg()
		{
			// An empty list gives null, so callers must check the result before use.
			if(_buyCfg.Count > 0)
			{
				return _buyCfg[0];
			}
			return null;
		}
	}
}
