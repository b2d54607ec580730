/*
 * Describes one row of a group score ranking: name, icon, a 64-bit fighting value, current and
 * total scores, and a rank, as six required protobuf fields. All numeric fields use FixedSize, so
 * each one takes the same width on the wire whatever its size.
 */
using System;
using ProtoBuf;
namespace groupCompetition
{
    [Serializable, ProtoContract(Name = @"GCompGroupScoreRankItem")]
    public class GCompGroupScoreRankItem : IExtensible
    {
        private string _groupName;
        private string _groupIcon;
        private ulong _fighting;
        private uint _currentScore;
        private uint _totalScore;
        private uint _ranking;

        [ProtoMember(1, IsRequired = true, Name=@"groupName", DataFormat = DataFormat.Default)]
        public string groupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"groupIcon", DataFormat = DataFormat.Default)]
        public string groupIcon
        {
            get { return _groupIcon; }
            set { _groupIcon = value; }
        }
        /// <summary>
        /// FixedSize on a ulong always writes eight bytes. A fighting value of 5 still takes eight
        /// bytes, where a varint would take one.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"fighting", DataFormat = DataFormat.FixedSize)]
        public ulong fighting
        {
            get { return _fighting; }
            set { _fighting = value; }
        }
        /// <summary>
        /// Each of the three uint fields takes four fixed bytes. The ranking value is not checked
        /// against the position of the row in any list.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"currentScore", DataFormat = DataFormat.FixedSize)]
        public uint currentScore
        {
            get { return _currentScore; }
            set { _currentScore = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"totalScore", DataFormat = DataFormat.FixedSize)]
        public uint totalScore
        {
            get { return _totalScore; }
            set { _totalScore = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"ranking", DataFormat = DataFormat.FixedSize)]
        public uint ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    }
}
