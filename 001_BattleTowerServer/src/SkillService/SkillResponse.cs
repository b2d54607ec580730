/*
 * Carries the server's reply to a skill request as a protobuf-net contract: an event type, three
 * required integer counters and an optional failure text. The required members are plain fields
 * that protobuf-net writes on every serialization. failReason is held as a reference whose null
 * state doubles as the "not present" flag read by failReasonSpecified and
 * ShouldSerializefailReason. Fields the contract has no member for survive a read and rewrite
 * through the extension object.
 */
namespace SkillService{
	// message SkillResponse 
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillResponse")]
	public class SkillResponse : global::ProtoBuf.IExtensible
	{
		public SkillResponse() {}
		
		private SkillService.SkillEventType _eventType;
		/// <summary>
		/// Being required, eventType is written even when it holds the enum's zero value, and it
		/// has no Specified flag to suppress it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SkillService.SkillEventType eventType
		{
			get { return _eventType; }
			set { _eventType = value; }
		}
		private string _failReason;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"failReason", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string failReason
		{
			get { return _failReason ?? ""; }
			set { _failReason = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool failReasonSpecified
		{
			get { return _failReason != null; }
			// Acts only when the requested state differs from the current one. Setting true on an
			// unset field stores the getter's fallback and makes the field serialized. Setting
			// false drops the text back to null so it is no longer sent.
			set { if (value == (_failReason == null)) _failReason = value ? this.failReason : (string)null; }
		}
		private bool ShouldSerializefailReason() { return failReasonSpecified; }
		private void ResetfailReason() { failReasonSpecified = false; }
		
		private int _remainSkillPoints;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"remainSkillPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int remainSkillPoints
		{
			get { return _remainSkillPoints; }
			set { _remainSkillPoints = value; }
		}
		private int _remainSeconds;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"remainSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int remainSeconds
		{
			get { return _remainSeconds; }
			set { _remainSeconds = value; }
		}
		private int _recoverSkillPoints;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"recoverSkillPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int recoverSkillPoints
		{
			get { return _recoverSkillPoints; }
			set { _recoverSkillPoints = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
