/*
 * Defines the header returned with a response. token, command and StatusCode are required (tags 1
 * to 3) and use plain backing fields. seqID, ErrorMsg and synData (tags 4 to 6) are optional and
 * tracked by null. Unlike RequestHeader, token is required here and its getter has no fallback, so
 * an unassigned token reads as null rather than "".
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace response
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseHeader")]
    public class ResponseHeader : global::ProtoBuf.IExtensible
    {
        private string _token;
        private MsgDef.Command _command;
        /// <summary>
        /// A plain int, so 0 is an ordinary value and there is no way to tell whether it was ever
        /// set.
        /// </summary>
        private int _StatusCode;
        private int? _seqID;
        private string _ErrorMsg = null;
        private byte[] _synData = null;
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"command", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MsgDef.Command command
        {
            get { return _command; }
            set { _command = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"StatusCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seqID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int seqID
        {
            // An unset seqID reads as 0; seqIDSpecified shows whether it was sent.
            get { return _seqID ?? default(int); }
            set { _seqID = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool seqIDSpecified
        {
          get { return _seqID != null; }
          set { if (value == (_seqID == null)) _seqID = value ? this.seqID : default(int?); }
        }
        private bool ShouldSerializeseqID() { return seqIDSpecified; }
        private void ResetseqID() { seqIDSpecified = false; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ErrorMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ErrorMsg
        {
            // An unset ErrorMsg reads as ""; check ErrorMsgSpecified to know whether a message was
            // actually sent.
            get { return _ErrorMsg ?? ""; }
            set { _ErrorMsg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ErrorMsgSpecified
        {
          get { return _ErrorMsg != null; }
          // Setting true on an unset value stores "", so an empty message becomes present.
          set { if (value == (_ErrorMsg == null)) _ErrorMsg = value ? this.ErrorMsg : (string)null; }
        }
        private bool ShouldSerializeErrorMsg() { return ErrorMsgSpecified; }
        private void ResetErrorMsg() { ErrorMsgSpecified = false; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"synData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] synData
        {
            get { return _synData; }
            set { _synData = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool synDataSpecified
        {
          get { return _synData != null; }
          // Setting true on an unset array keeps it null, because the getter returns the null
          // field, so synDataSpecified stays false; assign an array to mark the field present.
          set { if (value == (_synData == null)) _synData = value ? this.synData : (byte[])null; }
        }
        private bool ShouldSerializesynData() { return synDataSpecified; }
        private void ResetsynData() { synDataSpecified = false; }
  }

}

#pragma warning restore CS1591, CS0612, CS3021
