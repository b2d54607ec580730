/*
 * Holds a protobuf reply that carries a MsgGMRequest in required field 1 and adds an optional
 * result code in field 2. An absent code reads as SUCCESS. The nullable backing field is the only
 * record of whether a code was actually set.
 */
namespace GMService
{
	#pragma warning disable 1591

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgGMResponse")]
	public class MsgGMResponse : global::ProtoBuf.IExtensible
	{
		public MsgGMResponse() {}
		
		private MsgGMRequest _msgGMRequest;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msgGMRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public MsgGMRequest msgGMRequest
		{
			get { return _msgGMRequest; }
			set { _msgGMRequest = value; }
		}
		private GMService.eGMResultType? _eGMResultType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"eGMResultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public GMService.eGMResultType eGMResultType
		{
			// A missing code and an explicit SUCCESS both read as SUCCESS here, and only
			// eGMResultTypeSpecified separates them.
			get { return _eGMResultType ?? GMService.eGMResultType.SUCCESS; }
			set { _eGMResultType = value; }
		}
		
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool eGMResultTypeSpecified
		{
			get { return _eGMResultType != null; }
			set 
			{
				// State changes only on a flip. Enabling presence when unset stores SUCCESS, the
				// value the getter already showed. Disabling clears it to null, so field 2 is not
				// written.
				if(value == (_eGMResultType == null))
					_eGMResultType = value ? this.eGMResultType : (GMService.eGMResultType?)null;
			}
		}

		private bool ShouldSerializeeGMResultType() { return eGMResultTypeSpecified; }
		private void ReseteGMResultType() { eGMResultTypeSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#pragma warning restore 1591
}
