/*
 * Defines a protobuf-net message with two optional fields, num and type. Each has a nullable
 * backing field that records whether a value was set or received. The getters substitute a default
 * when the value is absent, and the paired Specified properties and ShouldSerialize methods decide
 * whether the field is written.
 */
using System;
using ProtoBuf;

namespace UnendingWar
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnendingWarRequest")]
    public class UnendingWarRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means absent, and the field is written only when non-null, so a stored 0 is still
        /// sent while an untouched field is not.
        /// </summary>
        private int? _num = null;
        private EUnendingWarType? _type = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num ?? default(int); }
            set { _num = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool numSpecified
        {
          get { return _num != null; }
          // Acts only when the requested state differs from the current one: with _num null,
          // setting true stores this.num, which is 0, and setting false clears it back to null.
          set { if (value == (_num == null)) _num = value ? this.num : (int?)null; }
        }
        private bool ShouldSerializenum() { return numSpecified; }
        private void Resetnum() { numSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EUnendingWarType type
        {
            // An absent type reads as EUnendingWarType.BaseMsg, so only typeSpecified tells an
            // absent value from an explicit BaseMsg.
            get { return _type ?? EUnendingWarType.BaseMsg; }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
          get { return _type != null; }
          set { if (value == (_type == null)) _type = value ? this.type : (EUnendingWarType?)null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
