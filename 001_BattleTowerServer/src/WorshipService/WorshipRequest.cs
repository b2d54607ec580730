/*
 * Sends a required EWorshipRequestType and a required int worshipCareer as a protobuf-net message;
 * neither field tracks presence, so each is always written, zero values included.
 */
using System;
using ProtoBuf;

namespace WorshipService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WorshipRequest")]
    public class WorshipRequest : global::ProtoBuf.IExtensible
    {
        private WorshipService.EWorshipRequestType _requestType;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WorshipService.EWorshipRequestType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }
        /// <summary>
        /// Field number 2 is what identifies this field on the wire, so declaring it between
        /// members does not change the format.
        /// </summary>
        private int _worshipCareer;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"worshipCareer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int worshipCareer
        {
            get { return _worshipCareer; }
            set { _worshipCareer = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
