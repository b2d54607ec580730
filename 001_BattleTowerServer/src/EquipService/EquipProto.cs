/*
 * Defines protobuf-net contracts for equipment records. EquipData holds required Id, Count and
 * Solt values plus a list of EquipAttrData, and TagMate pairs an optional string id with an
 * optional count. EquipData and EquipAttrData are the element types of lists in the Equip
 * namespace messages, so their tag numbers and required flags are shared wire format.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EquipService
{
    /// <summary>
    /// Both fields use the nullable-backing pattern. The id is a string that reads as empty when
    /// absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"TagMate")]
    public class TagMate : IExtensible
    {
        private string _id;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id ?? string.Empty; }
            set { _id = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            set { if (value == (_id == null)) _id = value ? id : null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }

        private int? _count;
        [ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count ?? default(int); }
            set { _count = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool countSpecified
        {
            get { return _count != null; }
            set { if (value == (_count == null)) _count = value ? count : (int?)null; }
        }
        private bool ShouldSerializecount() { return countSpecified; }
        private void Resetcount() { countSpecified = false; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"EquipAttrData")]
    public class EquipAttrData : IExtensible
    {
        private int _AttrId;
        /// <summary>
        /// Required, so it is always written, including 0. There is no presence flag, so a zero
        /// AttrId cannot be told apart from one that was never set.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"AttrId", DataFormat = DataFormat.TwosComplement)]
        public int AttrId
        {
            get { return _AttrId; }
            set { _AttrId = value; }
        }

        private string _AttValue;
        /// <summary>
        /// Text here, whereas EquipInlayData.AttValue is a double. Required fields have no
        /// fallback, so an unset AttValue reads as null, not as an empty string.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"AttValue", DataFormat = DataFormat.Default)]
        public string AttValue
        {
            get { return _AttValue; }
            set { _AttValue = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"EquipData")]
    public class EquipData : IExtensible
    {
        private int _Id;
        /// <summary>
        /// Id, Count and Solt are all required plain ints with no Specified flags, so every
        /// EquipData carries all three, defaulting to 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private int _Count;
        [ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }

        private int _Solt;
        [ProtoMember(3, IsRequired = true, Name=@"Solt", DataFormat = DataFormat.TwosComplement)]
        public int Solt
        {
            get { return _Solt; }
            set { _Solt = value; }
        }

        /// <summary>
        /// A getter-only list that the deserializer fills in place, so add or clear entries rather
        /// than replace it.
        /// </summary>
        private readonly List<EquipAttrData> _ExtendAttr = new List<EquipAttrData>();
        [ProtoMember(4, Name=@"ExtendAttr", DataFormat = DataFormat.Default)]
        public List<EquipAttrData> ExtendAttr
        {
            get { return _ExtendAttr; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }  
}
