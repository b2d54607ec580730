/*
 * Has the same shape as FightEndParam: a required long hurt and an optional vCode string whose
 * null state marks it absent.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightUpdateParam")]
    public class FightUpdateParam : global::ProtoBuf.IExtensible
    {
        private long _hurt;
        /// <summary>
        /// Required, so 0 is still written; TwosComplement keeps it a plain varint, ten bytes if
        /// negative.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hurt
        {
            get { return _hurt; }
            set { _hurt = value; }
        }
        private string _vCode = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string vCode
        {
            // An absent value reads as ""; vCodeSpecified tells whether field 2 carried a value.
            get { return _vCode ?? ""; }
            set { _vCode = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool vCodeSpecified
        {
          get { return _vCode != null; }
          // Setting true when null stores "" and sends an empty code, setting false clears it, and
          // repeating a set to the same state does nothing.
          set { if (value == (_vCode == null)) _vCode = value ? this.vCode : (string)null; }
        }
        private bool ShouldSerializevCode() { return vCodeSpecified; }
        private void ResetvCode() { vCodeSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
