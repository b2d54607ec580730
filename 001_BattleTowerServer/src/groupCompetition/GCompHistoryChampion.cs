/*
 * Records one past champion group for display as protobuf fields 1 to 6. The fields are the group
 * name, icon id, leader name, a list of assistant names, the score and a session number. Only the
 * assistant list is repeated and optional; every other field is required.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace groupCompetition
{

    [Serializable, ProtoContract(Name = @"GCompHistoryChampion")]
    public class GCompHistoryChampion : IExtensible
    {
        private string _groupName;
        private string _groupIconId;
        private string _leaderName;
        /// <summary>
        /// This list is created once and never replaced, so readers append to it. An empty list
        /// writes no field 4 entries at all.
        /// </summary>
        private readonly List<string> _assistantName = new List<string>();
        private uint _score;
        private uint _session;

        [ProtoMember(1, IsRequired = true, Name=@"groupName", DataFormat = DataFormat.Default)]
        public string groupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"groupIconId", DataFormat = DataFormat.Default)]
        public string groupIconId
        {
            get { return _groupIconId; }
            set { _groupIconId = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"leaderName", DataFormat = DataFormat.Default)]
        public string leaderName
        {
            get { return _leaderName; }
            set { _leaderName = value; }
        }
        [ProtoMember(4, Name=@"assistantName", DataFormat = DataFormat.Default)]
        public List<string> assistantName
        {
            get { return _assistantName; }
        }
        /// <summary>
        /// Score and session are fixed four-byte unsigned values. Session 1 and session 4000000000
        /// cost the same on the wire.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"score", DataFormat = DataFormat.FixedSize)]
        public uint score
        {
            get { return _score; }
            set { _score = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"session", DataFormat = DataFormat.FixedSize)]
        public uint session
        {
            get { return _session; }
            set { _session = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}

    }
}
