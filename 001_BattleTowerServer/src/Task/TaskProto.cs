/*
 * Defines protobuf-net messages for a task's state and for a task request. tagTask carries five
 * optional integers as fields 1 to 5, each stored as a nullable int so that an unset value is left
 * out of the output. Getters report 0 for an unset value, and the matching Specified flag tells
 * unset apart from a real 0. TaskRequest has one required request kind and an optional id.
 */
using System;
using ProtoBuf;

namespace Task
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"tagTask")]
	public partial class tagTask : global::ProtoBuf.IExtensible
	{
		public tagTask() {}
		
		/// <summary>
		/// The nullable backing is the presence marker: assigning any value through id, even 0,
		/// makes the field present and written.
		/// </summary>
		private int? _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id ?? default(int); }
			set { _id = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return _id != null; }
			set {
				// Changes state only when the requested flag differs from the current one. Setting
				// true on an absent id stores 0, and setting false on a present id clears it.
				// Setting true on a present id keeps its value.
				if(value == (_id == null))
				{
					_id = value ? this.id : (int?) null;
				}
			}
		}
		/// <summary>
		/// protobuf-net finds this method through the ShouldSerialize name pattern; returning false
		/// skips field 1 when writing.
		/// </summary>
		private bool ShouldSerializeid()
		{ return idSpecified; }

		/// <summary>
		/// Clears through the Specified setter, so id becomes absent rather than 0.
		/// </summary>
		private void Resetid()
		{ idSpecified = false; }
		
		private int? _finishType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"finishType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int finishType
		{
			get { return _finishType ?? default(int); }
			set { _finishType = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool finishTypeSpecified
		{
			get { return _finishType != null; }
			set {
				if(value == (_finishType == null))
				{
					_finishType = value ? this.finishType : (int?) null;
				}
			}
		}
		private bool ShouldSerializefinishType()
		{ return finishTypeSpecified; }

		private void ResetfinishType()
		{ finishTypeSpecified = false; }
		
		private int? _drawState;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"drawState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int drawState
		{
			get { return _drawState ?? default(int); }
			set { _drawState = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool drawStateSpecified
		{
			get { return _drawState != null; }
			set {
				if(value == (_drawState == null))
				{
					_drawState = value ? this.drawState : (int?) null;
				}
			}
		}
		private bool ShouldSerializedrawState()
		{ return drawStateSpecified; }

		private void ResetdrawState()
		{ drawStateSpecified = false; }
		
		/// <summary>
		/// curProgress and totalProgress are independent optional fields. Nothing here keeps
		/// curProgress within totalProgress, and either can be sent without the other.
		/// </summary>
		private int? _curProgress;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curProgress
		{
			get { return _curProgress ?? default(int); }
			set { _curProgress = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool curProgressSpecified
		{
			get { return _curProgress != null; }
			set {
				if(value == (_curProgress == null))
				{
					_curProgress = value ? this.curProgress : (int?) null;
				}
			}
		}
		private bool ShouldSerializecurProgress()
		{ return curProgressSpecified; }

		private void ResetcurProgress()
		{ curProgressSpecified = false; }
		
		private int? _totalProgress;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"totalProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int totalProgress
		{
			get { return _totalProgress ?? default(int); }
			set { _totalProgress = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool totalProgressSpecified
		{
			get { return _totalProgress != null; }
			set {
				if(value == (_totalProgress == null))
				{
					_totalProgress = value ? this.totalProgress : (int?) null;
				}
			}
		}
		private bool ShouldSerializetotalProgress()
		{ return totalProgressSpecified; }

		private void ResettotalProgress()
		{ totalProgressSpecified = false; }
		/// <summary>
		/// Holds fields from incoming data that this contract does not declare; it is created only
		/// when GetExtensionObject is called with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskRequest")]
	public partial class TaskRequest : global::ProtoBuf.IExtensible
	{
		public TaskRequest() {}
		
		/// <summary>
		/// Required field 1, written even when it holds the enum's zero value; the enum goes out as
		/// a varint of its underlying integer.
		/// </summary>
		private eTaskRequestType _requestType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public eTaskRequestType requestType
		{
			get { return _requestType; }
			set { _requestType = value; }
		}
		/// <summary>
		/// Optional field 2. Leaving it unassigned keeps it off the wire, and id then reads 0, so
		/// check idSpecified to tell a sent 0 from an absent value.
		/// </summary>
		private int? _id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id ?? default(int); }
			set { _id = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return _id != null; }
			set {
				if(value == (_id == null))
				{
					_id = value ? this.id : (int?) null;
				}
			}
		}
		private bool ShouldSerializeid()
		{ return idSpecified; }

		private void Resetid()
		{ idSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
