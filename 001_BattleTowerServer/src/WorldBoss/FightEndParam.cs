/*
 * Pairs a required 64-bit totalHurt with an optional vCode string in a protobuf-net message;
 * vCode's nullable backing field separates an absent code from an empty one.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightEndParam")]
    public class FightEndParam : global::ProtoBuf.IExtensible
    {
        private long _totalHurt;
        /// <summary>
        /// Varint encoded as a long, so values beyond the int range fit, and a negative value takes
        /// ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"totalHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long totalHurt
        {
            get { return _totalHurt; }
            set { _totalHurt = value; }
        }

        private string _vCode = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string vCode
        {
            // Returns "" when absent; test vCodeSpecified to know whether field 2 was sent.
            get { return _vCode ?? ""; }
            set { _vCode = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool vCodeSpecified
        {
          get { return _vCode != null; }
          // Flips presence only: enabling from null stores "", and disabling sets null so field 2
          // is skipped on output.
          set { if (value == (_vCode == null)) _vCode = value ? this.vCode : (string)null; }
        }
        private bool ShouldSerializevCode() { return vCodeSpecified; }
        private void ResetvCode() { vCodeSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
