/*
 * Pairs a group id string with its unsigned score as two required protobuf fields.
 */
using System;
using ProtoBuf;
namespace groupCompetition
{
    [Serializable, ProtoContract(Name = @"GroupScoreData")]
    public class GroupScoreData : IExtensible
    {
        private string _groupId;
        private uint _score;

        [ProtoMember(1, IsRequired = true, Name=@"groupId", DataFormat = DataFormat.Default)]
        public string groupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }
        /// <summary>
        /// FixedSize always writes the score as four bytes. As a uint it cannot be negative, so
        /// unchecked subtraction below zero wraps to a large value instead of failing.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = DataFormat.FixedSize)]
        public uint score
        {
            get { return _score; }
            set { _score = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    }
}
