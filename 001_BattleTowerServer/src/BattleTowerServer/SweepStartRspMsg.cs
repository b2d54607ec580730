/*
 * Carries a list of boss entries and an optional seconds value as a protobuf-net message. The list
 * is exposed as a count and an interface-typed sequence for IBossListContainer and
 * ISweepStartRspMsg users and is filled in place. totalNeedSeconds keeps its presence in a
 * nullable field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace BattleTowerServer
{
	/// <summary>
	/// Reply to a sweep start: the bosses met on the way and the seconds the sweep takes.
	/// </summary>
	[Serializable, ProtoContract(Name = @"SweepStartRspMsg")]
	public class SweepStartRspMsg : ISweepStartRspMsg, IBossListContainer, global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is created with the message and only added to, and deserializing appends
		/// decoded entries here.
		/// </summary>
		private readonly global::System.Collections.Generic.List<BossInfoMsg> _bossInfoMsg = new global::System.Collections.Generic.List<BossInfoMsg>();
		[global::ProtoBuf.ProtoMember(1, Name=@"bossInfoMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BossInfoMsg> bossInfoMsg
		{
			get { return _bossInfoMsg; }
		}

		/// <summary>
		/// Null means the seconds were not sent, and totalNeedSeconds then reads 0. Use
		/// totalNeedSecondsSpecified to tell that apart from a zero-second value.
		/// </summary>
		private int? _totalNeedSeconds;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalNeedSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int totalNeedSeconds
		{
			get { return _totalNeedSeconds ?? default(int); }
			set { _totalNeedSeconds = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool totalNeedSecondsSpecified
		{
			get { return _totalNeedSeconds != null; }
			set { if (value == (_totalNeedSeconds == null)) _totalNeedSeconds = value ? this.totalNeedSeconds : (int?)null; }
		}
		private bool ShouldSerializetotalNeedSeconds() { return totalNeedSecondsSpecified; }
		private void ResettotalNeedSeconds() { totalNeedSecondsSpecified = false; }

		public int BossInfoMsgCount { get { return bossInfoMsg.Count; } }
		public IEnumerable<IBossInfoMsg> BossInfoMsgList { get { return bossInfoMsg.ToReadonly<BossInfoMsg, IBossInfoMsg>(); } }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
