/*
 * Defines protobuf-net messages for a sell request keyed by an item group, its reply, and a score
 * update message. Required members are always written. Each optional member is backed by a
 * nullable field, and its Specified property, ShouldSerialize method and Reset method all read or
 * change that one field, so null means absent on the wire. Getters hide absence by returning an
 * empty string or 0, so callers that must tell unset from empty should check the Specified flag.
 */
using System;
using ProtoBuf;

namespace TargetSell
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TargetSellReqMsg")]
	public partial class TargetSellReqMsg : global::ProtoBuf.IExtensible
	{
		public TargetSellReqMsg() {}
		
		/// <summary>
		/// Required field 1, written even when it holds the enum's zero value; the enum is encoded
		/// as a varint of its underlying integer.
		/// </summary>
		private RequestType _reqType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public RequestType reqType
		{
			get { return _reqType; }
			set { _reqType = value; }
		}
		private int _itemGroupId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemGroupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemGroupId
		{
			get { return _itemGroupId; }
			set { _itemGroupId = value; }
		}
		/// <summary>
		/// Created lazily by Extensible.GetExtensionObject to hold fields in incoming data that
		/// this contract does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TargetSellRespMsg")]
	public partial class TargetSellRespMsg : global::ProtoBuf.IExtensible
	{
		public TargetSellRespMsg() {}
		
		private RequestType _reqType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public RequestType reqType
		{
			get { return _reqType; }
			set { _reqType = value; }
		}
		private bool _isSuccess;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isSuccess
		{
			get { return _isSuccess; }
			set { _isSuccess = value; }
		}
		/// <summary>
		/// Optional field 3, where null means not sent. The getter substitutes an empty string, so
		/// a reply without tips and one with an explicitly empty tip look the same here.
		/// </summary>
		private string _tipsMsg;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tipsMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string tipsMsg
		{
			get { return _tipsMsg ?? ""; }
			set { _tipsMsg = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool tipsMsgSpecified
		{
			get { return _tipsMsg != null; }
			set {
				// Acts only when the flag would change. Setting true on a null field stores the
				// getter's result, an empty string, so the field becomes present and is written
				// empty. Setting false on a set field clears it to null. All other cases do
				// nothing.
				if(value == (_tipsMsg == null))
				{
					_tipsMsg = value ? this.tipsMsg : (string) null;
				}
			}
		}
		/// <summary>
		/// protobuf-net finds this method by its ShouldSerialize name and calls it to decide
		/// whether field 3 is written, so wire presence follows the null check.
		/// </summary>
		private bool ShouldSerializetipsMsg()
		{ return tipsMsgSpecified; }

		/// <summary>
		/// Clears through the Specified setter, so the field returns to null and is absent rather
		/// than empty.
		/// </summary>
		private void ResettipsMsg()
		{ tipsMsgSpecified = false; }

		private string _dataStr;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dataStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string dataStr
		{
			get { return _dataStr ?? ""; }
			set { _dataStr = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool dataStrSpecified
		{
			get { return _dataStr != null; }
			set {
				if(value == (_dataStr == null))
				{
					_dataStr = value ? this.dataStr : (string) null;
				}
			}
		}
		private bool ShouldSerializedataStr()
		{ return dataStrSpecified; }

		private void ResetdataStr()
		{ dataStrSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateBenefitScore")]
	public partial class UpdateBenefitScore : global::ProtoBuf.IExtensible
	{
		public UpdateBenefitScore() {}
		
		private int _score;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		/// <summary>
		/// Required 64-bit field, so it is written even when 0.
		/// </summary>
		private long _nextRefreshTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nextRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long nextRefreshTime
		{
			get { return _nextRefreshTime; }
			set { _nextRefreshTime = value; }
		}
		private string _dataStr;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dataStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string dataStr
		{
			get { return _dataStr ?? ""; }
			set { _dataStr = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool dataStrSpecified
		{
			get { return _dataStr != null; }
			set {
				if(value == (_dataStr == null))
				{
					_dataStr = value ? this.dataStr : (string) null;
				}
			}
		}
		private bool ShouldSerializedataStr()
		{ return dataStrSpecified; }

		private void ResetdataStr()
		{ dataStrSpecified = false; }
		
		/// <summary>
		/// The nullable backing lets field 4 be omitted. The getter returns 0 when absent, so an
		/// unset value reads 0 while itemGroupIdSpecified stays false.
		/// </summary>
		private int? _itemGroupId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemGroupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemGroupId
		{
			get { return _itemGroupId ?? default(int); }
			set { _itemGroupId = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool itemGroupIdSpecified
		{
			get { return _itemGroupId != null; }
			set {
				if(value == (_itemGroupId == null))
				{
					// Setting itemGroupIdSpecified to true on an absent value stores 0, which
					// makes field 4 present with the value 0.
					_itemGroupId = value ? this.itemGroupId : (int?) null;
				}
			}
		}
		private bool ShouldSerializeitemGroupId()
		{ return itemGroupIdSpecified; }

		private void ResetitemGroupId()
		{ itemGroupIdSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
