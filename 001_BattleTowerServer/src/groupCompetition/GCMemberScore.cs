/*
 * Reports one member's score update as three required signed integers: an index, a personal score
 * and a group score. They are varint encoded as protobuf fields 1 to 3.
 */
using System;
using ProtoBuf;
namespace groupCompetition
{
    //占卜战成员的积分信息
    [Serializable, ProtoContract(Name = @"GCMemberScore")]
    public class GCMemberScore : IExtensible
    {
        private int _index;
        private int _personalScore;
        private int _groupScore;

        /// <summary>
        /// Nothing here checks the range of the index. A negative value still round-trips but takes
        /// ten bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"personalScore", DataFormat = DataFormat.TwosComplement)]
        public int personalScore
        {
            get { return _personalScore; }
            set { _personalScore = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"groupScore", DataFormat = DataFormat.TwosComplement)]
        public int groupScore
        {
            get { return _groupScore; }
            set { _groupScore = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    }
}
