/*
 * Defines the protobuf-net message contracts for equipment requests and responses. MsgEquipRequest
 * and MsgEquipResponse are the top-level messages. EquipInlayData, EquipEnhanceData and
 * ConsumeData are nested payloads, and the EquipData and EquipAttrData types they list come from
 * the EquipService namespace through the aliases below. Each optional scalar sits in a nullable
 * backing field, so "absent" on the wire stays distinct from zero. The public getter hides that by
 * returning a default, while the paired Specified property and the ShouldSerialize and Reset
 * methods expose presence to the serializer. Unknown fields are kept in a per-instance extension
 * object so they survive a read and a re-write.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using EquipData = EquipService.EquipData;
using EquipAttriData = EquipService.EquipAttrData;

namespace Equip
{
    /// <summary>
    /// Nested payload carried by MsgEquipRequest.InlayData. All five fields are optional, so a
    /// sender fills only what it needs, and presence can be read from each Specified flag.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EquipInlayData")]
    public class EquipInlayData : IExtensible
    {
        /// <summary>
        /// Null means the field was never set or was absent on the wire. The getter maps that to 0,
        /// so an explicit 0 and a missing value differ only through GemIdSpecified.
        /// </summary>
        private int? _GemId;
        [ProtoMember(1, IsRequired = false, Name=@"GemId", DataFormat = DataFormat.TwosComplement)]
        public int GemId
        {
            get { return _GemId ?? default(int); }
            set { _GemId = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool GemIdSpecified
        {
            get { return _GemId != null; }
            // Acts only on a change of state. When _GemId is null, setting true stores the current
            // getter value (0), so the field becomes present and is written as 0. When it holds,
            // say, 7, setting false clears it to null and it is dropped from the output. Setting
            // the state it already has changes nothing. Every optional field of these contracts
            // follows this same pattern.
            set { if (value == (_GemId == null)) _GemId = value ? GemId : (int?)null; }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerializeX and ResetX by name. Returning the presence flag here
        /// is what keeps an unset GemId off the wire, and ResetGemId makes it absent again.
        /// Renaming either method breaks that link without any error.
        /// </summary>
        private bool ShouldSerializeGemId() { return GemIdSpecified; }
        private void ResetGemId() { GemIdSpecified = false; }

        private int? _GemSolt;
        [ProtoMember(2, IsRequired = false, Name = @"GemSolt", DataFormat = DataFormat.TwosComplement)]
        public int GemSolt
        {
            get { return _GemSolt ?? default(int); }
            set { _GemSolt = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool GemSoltSpecified
        {
            get { return _GemSolt != null; }
            set { if (value == (_GemSolt == null)) _GemSolt = value ? GemSolt : (int?)null; }
        }
        private bool ShouldSerializeGemSolt() { return GemSoltSpecified; }
        private void ResetGemSolt() { GemSoltSpecified = false; }

        private int? _AttrId;
        [ProtoMember(3, IsRequired = false, Name = @"AttrId", DataFormat = DataFormat.TwosComplement)]
        public int AttrId
        {
            get { return _AttrId ?? default(int); }
            set { _AttrId = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool AttrIdSpecified
        {
            get { return _AttrId != null; }
            set { if (value == (_AttrId == null)) _AttrId = value ? AttrId : (int?)null; }
        }
        private bool ShouldSerializeAttrId() { return AttrIdSpecified; }
        private void ResetAttrId() { AttrIdSpecified = false; }

        private double? _AttValue;
        /// <summary>
        /// This value is a double, whereas EquipAttrData.AttValue is a string, so code moving an
        /// attribute value between the two types has to convert it.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"AttValue", DataFormat = DataFormat.TwosComplement)]
        public double AttValue
        {
            get { return _AttValue ?? default(double); }
            set { _AttValue = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool AttValueSpecified
        {
            get { return _AttValue != null; }
            set { if (value == (_AttValue == null)) _AttValue = value ? AttValue : (double?)null; }
        }
        private bool ShouldSerializeAttValue() { return AttValueSpecified; }
        private void ResetAttValue() { AttValueSpecified = false; }

		/// <summary>
		/// Tag numbers, not property names or declaration order, identify each field on the wire.
		/// Changing or reusing a number breaks compatibility with data already written under the
		/// old numbering.
		/// </summary>
		private int? _GemIndex;
		[ProtoMember(5, IsRequired = false, Name = @"GemIndex", DataFormat = DataFormat.TwosComplement)]
		public int GemIndex
		{
			get { return _GemIndex ?? default(int); }
			set { _GemIndex = value; }
		}
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public bool GemIndexSpecified
		{
			get { return _GemIndex != null; }
			set { if (value == (_GemIndex == null)) _GemIndex = value ? GemIndex : (int?)null; }
		}
		private bool ShouldSerializeGemIndex() { return GemIndexSpecified; }
		private void ResetGemIndex() { GemIndexSpecified = false; }

		/// <summary>
		/// Holds fields that arrive on the wire but are unknown to this contract. protobuf-net
		/// creates it only when createIfMissing is true and writes its contents back out, so extra
		/// data survives a read-modify-write.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Level and Exp are optional integers with the usual presence flags. Attr is a repeated list
    /// of EquipService attribute entries, referenced through the EquipAttriData alias.
    /// </summary>
    [Serializable, ProtoContract(Name = @"EquipEnhanceData")]
    public class EquipEnhanceData : IExtensible
    {
        private int? _Level;
        [ProtoMember(1, IsRequired = false, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level ?? default(int); }
            set { _Level = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool LevelSpecified
        {
            get { return _Level != null; }
            set { if (value == (_Level == null)) _Level = value ? Level : (int?)null; }
        }
        private bool ShouldSerializeLevel() { return LevelSpecified; }
        private void ResetLevel() { LevelSpecified = false; }

        private int? _Exp;
        [ProtoMember(2, IsRequired = false, Name=@"Exp", DataFormat = DataFormat.TwosComplement)]
        public int Exp
        {
            get { return _Exp ?? default(int); }
            set { _Exp = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool ExpSpecified
        {
            get { return _Exp != null; }
            set { if (value == (_Exp == null)) _Exp = value ? Exp : (int?)null; }
        }
        private bool ShouldSerializeExp() { return ExpSpecified; }
        private void ResetExp() { ExpSpecified = false; }

        /// <summary>
        /// The list is readonly and getter-only because protobuf-net fills repeated fields by
        /// adding to the existing list. Callers add or clear items rather than assign a new list.
        /// An empty list writes nothing, so an empty Attr and a missing one read back the same.
        /// </summary>
        private readonly List<EquipAttriData> _Attr = new List<EquipAttriData>();
        [ProtoMember(3, Name=@"Attr", DataFormat = DataFormat.Default)]
        public List<EquipAttriData> Attr
        {
            get { return _Attr; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element type of MsgEquipRequest.Consume. Both fields are optional, so an element with
    /// neither set serializes as an empty message and reads back with Id 0 and Count 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ConsumeData")]
    public class ConsumeData : IExtensible
    {
        private int? _Id;
        [ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id ?? default(int); }
            set { _Id = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool IdSpecified
        {
            get { return _Id != null; }
            set { if (value == (_Id == null)) _Id = value ? Id : (int?)null; }
        }
        private bool ShouldSerializeId() { return IdSpecified; }
        private void ResetId() { IdSpecified = false; }

        private int? _Count;
        [ProtoMember(2, IsRequired = false, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
        public int Count
        {
            get { return _Count ?? default(int); }
            set { _Count = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool CountSpecified
        {
            get { return _Count != null; }
            set { if (value == (_Count == null)) _Count = value ? Count : (int?)null; }
        }
        private bool ShouldSerializeCount() { return CountSpecified; }
        private void ResetCount() { CountSpecified = false; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// requestType is the only required field and everything else is optional. Which fields a given
    /// request type fills is therefore a convention between sender and handler, not something this
    /// contract enforces.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MsgEquipRequest")]
    public class MsgEquipRequest : IExtensible
    {
        private EEquipEventType _requestType;
        /// <summary>
        /// IsRequired makes protobuf-net always write this field, even when the enum holds its zero
        /// value. There is no nullable backing field or Specified flag, so it can never be absent.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = DataFormat.TwosComplement)]
        public EEquipEventType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        private string _roleId;
        [ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default)]
        public string roleId
        {
            // Reads as an empty string when unset, so test roleIdSpecified rather than the
            // returned text to learn whether a role id was sent. Assigning null makes the field
            // absent again.
            get { return _roleId ?? string.Empty; }
            set { _roleId = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            set { if (value == (_roleId == null)) _roleId = value ? roleId : null; }
        }
        private bool ShouldSerializeroleId() { return roleIdSpecified; }
        private void ResetroleId() { roleIdSpecified = false; }

        private readonly List<EquipData> _equipUpdateData = new List<EquipData>();
        [ProtoMember(3, Name=@"equipUpdateData", DataFormat = DataFormat.Default)]
        public List<EquipData> equipUpdateData
        {
            get { return _equipUpdateData; }
        }

        private EquipInlayData _InlayData;
        /// <summary>
        /// A null InlayData is not written at all. DefaultValue(null) marks null as the default for
        /// component-model tools, and when present the nested message carries its own optional
        /// fields.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"InlayData", DataFormat = DataFormat.Default), DefaultValue(null)]
        public EquipInlayData InlayData
        {
            get { return _InlayData; }
            set { _InlayData = value; }
        }

        private int? _EquipIndex;
        [ProtoMember(5, IsRequired = false, Name=@"EquipIndex", DataFormat = DataFormat.TwosComplement)]
        public int EquipIndex
        {
            get { return _EquipIndex ?? default(int); }
            set { _EquipIndex = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool EquipIndexSpecified
        {
            get { return _EquipIndex != null; }
            set { if (value == (_EquipIndex == null)) _EquipIndex = value ? EquipIndex : (int?)null; }
        }
        private bool ShouldSerializeEquipIndex() { return EquipIndexSpecified; }
        private void ResetEquipIndex() { EquipIndexSpecified = false; }

        /// <summary>
        /// Repeated ConsumeData entries, following the same add-to-the-existing-list rule as Attr.
        /// </summary>
        private readonly List<ConsumeData> _Consume = new List<ConsumeData>();
        [ProtoMember(6, Name=@"Consume", DataFormat = DataFormat.Default)]
        public List<ConsumeData> Consume
        {
            get { return _Consume; }
        }

        /// <summary>
        /// Like EquipIndex and magicSoltId, this reads as 0 when absent. Check EquipIdSpecified
        /// wherever an explicit 0 must be told apart from a missing value.
        /// </summary>
        private int? _EquipId;
        [ProtoMember(7, IsRequired = false, Name=@"EquipId", DataFormat = DataFormat.TwosComplement)]
        public int EquipId
        {
            get { return _EquipId ?? default(int); }
            set { _EquipId = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool EquipIdSpecified
        {
            get { return _EquipId != null; }
            set { if (value == (_EquipId == null)) _EquipId = value ? EquipId : (int?)null; }
        }
        private bool ShouldSerializeEquipId() { return EquipIdSpecified; }
        private void ResetEquipId() { EquipIdSpecified = false; }

        private int? _magicSoltId;
        [ProtoMember(8, IsRequired = false, Name=@"magicSoltId", DataFormat = DataFormat.TwosComplement)]
        public int magicSoltId
        {
            get { return _magicSoltId ?? default(int); }
            set { _magicSoltId = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool magicSoltIdSpecified
        {
            get { return _magicSoltId != null; }
            set { if (value == (_magicSoltId == null)) _magicSoltId = value ? magicSoltId : (int?)null; }
        }
        private bool ShouldSerializemagicSoltId() { return magicSoltIdSpecified; }
        private void ResetmagicSoltId() { magicSoltIdSpecified = false; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// eventType is always written. Tag 2 is unused here, and roleId, equipSyncDatas, result and
    /// resultType take tags 3 to 6, which must match the peer's definition.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MsgEquipResponse")]
    public class MsgEquipResponse : IExtensible
    {
        private EEquipEventType _eventType;
        [ProtoMember(1, IsRequired = true, Name=@"eventType", DataFormat = DataFormat.TwosComplement)]
        public EEquipEventType eventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        private string _roleId;
        [ProtoMember(3, IsRequired = false, Name = @"roleId", DataFormat = DataFormat.Default)]
        public string roleId
        {
            get { return _roleId ?? string.Empty; }
            set { _roleId = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            set { if (value == (_roleId == null)) _roleId = value ? roleId : null; }
        }
        private bool ShouldSerializeroleId() { return roleIdSpecified; }
        private void ResetroleId() { roleIdSpecified = false; }

        /// <summary>
        /// Each EquipData element carries its own required Id, Count and Solt, so every element
        /// writes those three fields even when they are zero.
        /// </summary>
        private readonly List<EquipData> _equipSyncDatas = new List<EquipData>();
        [ProtoMember(4, Name=@"equipSyncDatas", DataFormat = DataFormat.Default)]
        public List<EquipData> equipSyncDatas
        {
            get { return _equipSyncDatas; }
        }

        /// <summary>
        /// Free-form text returned alongside resultType. Like roleId, it reads as empty when
        /// absent.
        /// </summary>
        private string _result;
        [ProtoMember(5, IsRequired = false, Name = @"result", DataFormat = DataFormat.Default)]
        public string result
        {
            get { return _result ?? string.Empty; }
            set { _result = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? result : null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }

        private EResultType? _resultType;
        [ProtoMember(6, IsRequired = false, Name=@"resultType", DataFormat = DataFormat.TwosComplement)]
        public EResultType resultType
        {
            // An absent resultType reads as EResultType.SUCCESS, so a response that never sets it
            // looks successful to any code reading this property. resultTypeSpecified is the only
            // way to tell an absent value from an explicit SUCCESS.
            get { return _resultType ?? EResultType.SUCCESS; }
            set { _resultType = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool resultTypeSpecified
        {
            get { return _resultType != null; }
            // Setting true on an absent field stores SUCCESS, the getter's fallback, so the value
            // is then written explicitly as SUCCESS.
            set { if (value == (_resultType == null)) _resultType = value ? resultType : (EResultType?)null; }
        }
        private bool ShouldSerializeresultType() { return resultTypeSpecified; }
        private void ResetresultType() { resultTypeSpecified = false; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
