/*
 * Describes one entry in a player ranking: user id, name, head image, a signed value, group name
 * and an optional rank. Fields 1 to 5 are required. Rank lives in a nullable backing field, and
 * protobuf-net uses the Specified and ShouldSerialize pattern below to decide whether to write it.
 */
using System;
using ProtoBuf;
namespace groupCompetition
{
    [Serializable, ProtoContract(Name = @"GCompRankItem")]
    public class GCompRankItem : IExtensible
    {
        private string _userId;
        private string _userName;
        private string _headImage;
        private int _value;
        private string _groupName;
        private int? _rank;

        [ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = DataFormat.Default)]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"userName", DataFormat = DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"headImage", DataFormat = DataFormat.Default)]
        public string headImage
        {
            get { return _headImage; }
            set { _headImage = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"groupName", DataFormat = DataFormat.Default)]
        public string groupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        [ProtoMember(6, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            // An unset rank reads as 0, so check rankSpecified to tell a missing rank from a rank
            // of zero.
            get { return _rank ?? default(int); }
            set { _rank = value; }
        }
        [System.ComponentModel.Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool rankSpecified
        {
            get { return _rank != null; }
            set
            {
                // Acts only when the request changes the state. Setting true on an unset rank
                // stores 0, the getter's default. Setting false on a set rank clears it, and a
                // request that matches the current state does nothing.
                if (value == (_rank == null)) _rank = value ? rank : (int?) null;
            }
        }
        /// <summary>
        /// protobuf-net finds these methods by name. ShouldSerialize skips field 6 while rank is
        /// unset, and Reset clears it.
        /// </summary>
        private bool ShouldSerializerank() { return rankSpecified; }
        private void Resetrank() { rankSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
    }
}
