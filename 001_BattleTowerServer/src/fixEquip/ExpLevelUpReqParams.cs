/*
 * Request parameters for an experience level-up as a protobuf-net message: a list of selected
 * items, each with an optional model id and an optional count. SelectItem tracks presence with
 * nullable backing fields, so an unset value reads as 0 but is not sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace fixEquip
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ExpLevelUpReqParams")]
	public class ExpLevelUpReqParams : IExtensible
	{
		/// <summary>
		/// Readonly and filled in place; an empty selection serializes to no entries.
		/// </summary>
		private readonly List<SelectItem> _selectItem = new List<SelectItem>();

		[global::ProtoBuf.ProtoMember(1, Name="selectItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SelectItem> selectItem
		{
			get { return _selectItem; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SelectItem")]
	public class SelectItem : IExtensible
	{
		private int? _modelId;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="modelId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int modelId
		{
			get { return _modelId ?? default(int); }
			set { _modelId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool modelIdSpecified
		{
			get { return _modelId != null; }
			set
			{
				// Switching on while unset stores the getter's 0 as an explicit value; switching
				// off clears it.
				if(value == (_modelId == null))
					_modelId = value? this.modelId : (int?)null;
			}
		}

		private bool ShouldSerializemodelId()
		{
			return modelIdSpecified;
		}

		private void ResetmodelId()
		{
			modelIdSpecified = false;
		}
		
		private int? _count;
		/// <summary>
		/// Uses tag 3, which must match the peer's schema; the tag number, not the order here,
		/// decides the wire field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count ?? default(int); }
			set { _count = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool countSpecified
		{
			get { return _count != null; }
			set
			{
				if(value == (_count == null))
					_count = value? this.count : (int?)null;
			}
		}

		/// <summary>
		/// protobuf-net calls this by name and writes count only when it is set.
		/// </summary>
		private bool ShouldSerializecount()
		{
			return countSpecified;
		}

		private void Resetcount()
		{
			countSpecified = false;
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
