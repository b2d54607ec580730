/*
 * Protobuf-net contract for a server-to-client chat message. It carries the sender's identity and
 * attributes, the chat text and an opaque byte payload, with each field under a fixed tag from 1
 * to 11.
 */
using System;
using ChatMsg;
using ProtoBuf;
using ProtoBuf.Meta;

namespace ChatMsg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Msg_SToC_Chat")]
    public class Msg_SToC_Chat : global::ProtoBuf.IExtensible
    {
        public Msg_SToC_Chat() {}
        
        private int _ChatType;
        /// <summary>
        /// All eleven fields are IsRequired, so each one is written even when it holds zero or its
        /// default. A message therefore always carries every tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ChatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ChatType
        {
            get { return _ChatType; }
            set { _ChatType = value; }
        }
        private long _SenderRoleGUID;
        /// <summary>
        /// SenderRoleGUID is a long written as a varint, so values up to the full 64-bit range
        /// round-trip unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SenderRoleGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SenderRoleGUID
        {
            get { return _SenderRoleGUID; }
            set { _SenderRoleGUID = value; }
        }
        private int _nScenceId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"nScenceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nScenceId
        {
            get { return _nScenceId; }
            set { _nScenceId = value; }
        }
        private int _SenderCamp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SenderCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SenderCamp
        {
            get { return _SenderCamp; }
            set { _SenderCamp = value; }
        }
        private string _SenderName;
        /// <summary>
        /// SenderName and ChatData are length-delimited UTF-8 strings. They have no null-to-empty
        /// mapping, so a reader can see null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"SenderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SenderName
        {
            get { return _SenderName; }
            set { _SenderName = value; }
        }
        private string _ChatData;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ChatData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ChatData
        {
            get { return _ChatData; }
            set { _ChatData = value; }
        }
        private byte[] _ExtraData;
        /// <summary>
        /// Raw bytes are written length-delimited as they stand. The serializer does not interpret
        /// them, so their layout is agreed only between the code that fills and the code that reads
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ExtraData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] ExtraData
        {
            get { return _ExtraData; }
            set { _ExtraData = value; }
        }
        private int _nVipLv;
        /// <summary>
        /// Like the other int fields, nVipLv, nSexType, nLV and nCarrer are TwosComplement varints.
        /// Small non-negative values take one or two bytes, and negative values take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"nVipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nVipLv
        {
            get { return _nVipLv; }
            set { _nVipLv = value; }
        }
        private int _nSexType;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"nSexType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nSexType
        {
            get { return _nSexType; }
            set { _nSexType = value; }
        }
        private int _nLV;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"nLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nLV
        {
            get { return _nLV; }
            set { _nLV = value; }
        }
        private int _nCarrer;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"nCarrer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nCarrer
        {
            get { return _nCarrer; }
            set { _nCarrer = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
