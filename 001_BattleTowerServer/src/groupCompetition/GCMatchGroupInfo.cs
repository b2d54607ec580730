/*
 * Describes a pairing of two groups for display: each side's name, icon and score, as six required
 * protobuf fields. The fields come in mirrored pairs. Fields 1, 3 and 5 describe one side and 2, 4
 * and 6 the other, so the opponent's view is the same data with each pair swapped.
 */
using System;
using ProtoBuf;
namespace groupCompetition
{
    //占卜战的积分信息
    [Serializable, ProtoContract(Name = @"GCMatchGroupInfo")]
    public class GCMatchGroupInfo : IExtensible
    {
        private string _myGroupName;
        private string _enemyGroupName;
        private string _myGroupIcon;
        private string _enemyGroupIcon;
        private int _myGroupScore;
        private int _enemyGroupScore;

        [ProtoMember(1, IsRequired = true, Name=@"myGroupName", DataFormat = DataFormat.Default)]
        public string myGroupName
        {
            get { return _myGroupName; }
            set { _myGroupName = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"enemyGroupName", DataFormat = DataFormat.Default)]
        public string enemyGroupName
        {
            get { return _enemyGroupName; }
            set { _enemyGroupName = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"myGroupIcon", DataFormat = DataFormat.Default)]
        public string myGroupIcon
        {
            get { return _myGroupIcon; }
            set { _myGroupIcon = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"enemyGroupIcon", DataFormat = DataFormat.Default)]
        public string enemyGroupIcon
        {
            get { return _enemyGroupIcon; }
            set { _enemyGroupIcon = value; }
        }
        /// <summary>
        /// Scores are varint encoded, so small values are cheap and large ones cost more. For
        /// example, 300 encodes as the two bytes 0xAC 0x02, while any negative score costs ten
        /// bytes.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"myGroupScore", DataFormat = DataFormat.TwosComplement)]
        public int myGroupScore
        {
            get { return _myGroupScore; }
            set { _myGroupScore = value; }
        }
        /// <summary>
        /// Mirrors field 5 for the other side, with the same varint encoding and the same ten-byte
        /// cost for negatives.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"enemyGroupScore", DataFormat = DataFormat.TwosComplement)]
        public int enemyGroupScore
        {
            get { return _enemyGroupScore; }
            set { _enemyGroupScore = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    }
}
