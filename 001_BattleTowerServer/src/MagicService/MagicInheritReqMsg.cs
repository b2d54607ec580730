/*
 * Defines a protobuf-net message with two required string fields, id (tag 1) and toId (tag 2). The
 * extension slot holds any fields the serializer reads but does not map to a property.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace MagicService
{
    [ProtoContract(Name = @"MagicInheritReqMsg")]
    [Serializable]
    public class MagicInheritReqMsg : IExtensible
    {
        private string _id;
        private string _toId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"toId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string toId
        {
            get { return this._toId; }
            set { this._toId = value; }
        }
        #region IExtensible Members
        /// <summary>
        /// Creates the extension store lazily, only when protobuf-net asks with createIfMissing
        /// set.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
             return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }
}
