/*
 * Holds a protobuf message with one required string field 1, the winning group's id. The explicit
 * IExtensible member keeps any unknown fields met while reading, so they can be written back out.
 */
using System;
using ProtoBuf;
namespace groupCompetition
{
    [Serializable, ProtoContract(Name = @"EventsResult")]
    public class EventsResult : IExtensible
    {
        private string _winGroupId;
        [ProtoMember(1, IsRequired = true, Name=@"winGroupId", DataFormat = DataFormat.Default)]
        public string winGroupId
        {
            get { return _winGroupId; }
            set { _winGroupId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    }
}
