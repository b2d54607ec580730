/*
 * Defines three protobuf-net message contracts that carry chat broadcasts and a role lookup as
 * tagged binary fields. Msg_CToS_ClientBrocast and Msg_SToC_ClientBrocast hold the same broadcast
 * payload. The second adds a sender role id and sender name after Type, so every later field sits
 * two tag numbers higher. Msg_GToW_LookInfo only pairs a sender role id with a target role id. The
 * classes hold no shared state and need no call order; each is a plain bag of properties that the
 * serializer fills or reads.
 */
using System;
using System;
namespace ChatMsg
{
    /// <summary>
    /// The wire format identifies each member by the number in its ProtoMember attribute, not by
    /// property name or order in the class. Renaming a property is harmless, but changing or
    /// reusing a number breaks exchange with peers built from the old contract. The Name given here
    /// is the message name used in schema output and is not written to the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Msg_CToS_ClientBrocast")]
    [Serializable]
    public class Msg_CToS_ClientBrocast : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields start at 0 or null until set. With IsRequired the serializer writes the
        /// int even when it is 0, instead of omitting it as a default.
        /// </summary>
        private int _Type;
        /// <summary>
        /// TwosComplement writes the int as a plain varint: small non-negative values take one or
        /// two bytes, but any negative value always takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// Carries the broadcast id with tag 2 here, while the server-to-client message carries the
        /// same property with tag 4.
        /// </summary>
        private int _BrocastId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"BrocastId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BrocastId
        {
            get { return _BrocastId; }
            set { _BrocastId = value; }
        }
        /// <summary>
        /// The string fields use DataFormat.Default, which writes each one as a length-prefixed
        /// UTF-8 run under its tag.
        /// </summary>
        private string _strMapName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"strMapName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strMapName
        {
            get { return _strMapName; }
            set { _strMapName = value; }
        }
        private string _strMonsterName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"strMonsterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strMonsterName
        {
            get { return _strMonsterName; }
            set { _strMonsterName = value; }
        }
        private string _strDelegates;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"strDelegates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strDelegates
        {
            get { return _strDelegates; }
            set { _strDelegates = value; }
        }
        private string _strCountry;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"strCountry", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strCountry
        {
            get { return _strCountry; }
            set { _strCountry = value; }
        }
        private string _strGoods;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"strGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strGoods
        {
            get { return _strGoods; }
            set { _strGoods = value; }
        }
        /// <summary>
        /// The number is carried as text, not as an int, so the receiver has to parse it if it
        /// needs a numeric value.
        /// </summary>
        private string _strNumber;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"strNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strNumber
        {
            get { return _strNumber; }
            set { _strNumber = value; }
        }
        private string _strLevel;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"strLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strLevel
        {
            get { return _strLevel; }
            set { _strLevel = value; }
        }
        private string _strGuildName;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"strGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strGuildName
        {
            get { return _strGuildName; }
            set { _strGuildName = value; }
        }
        private string _strNpc;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"strNpc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strNpc
        {
            get { return _strNpc; }
            set { _strNpc = value; }
        }
        /// <summary>
        /// strPet closes the client-to-server payload at tag 12. A new field needs a fresh number
        /// above 12 so that existing tags keep their meaning.
        /// </summary>
        private string _strPet;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"strPet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strPet
        {
            get { return _strPet; }
            set { _strPet = value; }
        }
        /// <summary>
        /// Holds any fields with tags this class does not declare, kept while the message is read,
        /// so that writing the message again can carry them along. Extensible.GetExtensionObject
        /// creates the holder only when createIfMissing is true and returns the stored one
        /// otherwise.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Has the same payload as the client-to-server message, plus SenderRoleId and SenderName.
    /// Example: strMapName is tag 3 in the client message and tag 5 here, and strPet moves from 12
    /// to 14. Code that copies one message into the other has to copy property by property, never
    /// by tag.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Msg_SToC_ClientBrocast")]
    [Serializable]
    public class Msg_SToC_ClientBrocast : global::ProtoBuf.IExtensible
    {
        private int _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// SenderRoleId takes tag 2, the slot BrocastId uses in the client message, so bytes of one
        /// type must never be read as the other type.
        /// </summary>
        private int _SenderRoleId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"SenderRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SenderRoleId
        {
            get { return _SenderRoleId; }
            set { _SenderRoleId = value; }
        }
        private string _SenderName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"SenderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SenderName
        {
            get { return _SenderName; }
            set { _SenderName = value; }
        }
        /// <summary>
        /// Tag 4 here matches property BrocastId, which is tag 2 in the client-to-server message.
        /// </summary>
        private int _BrocastId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"BrocastId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BrocastId
        {
            get { return _BrocastId; }
            set { _BrocastId = value; }
        }
        private string _strMapName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"strMapName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strMapName
        {
            get { return _strMapName; }
            set { _strMapName = value; }
        }
        private string _strMonsterName;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"strMonsterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strMonsterName
        {
            get { return _strMonsterName; }
            set { _strMonsterName = value; }
        }
        private string _strDelegates;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"strDelegates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strDelegates
        {
            get { return _strDelegates; }
            set { _strDelegates = value; }
        }
        private string _strCountry;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"strCountry", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strCountry
        {
            get { return _strCountry; }
            set { _strCountry = value; }
        }
        private string _strGoods;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"strGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strGoods
        {
            get { return _strGoods; }
            set { _strGoods = value; }
        }
        private string _strNumber;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"strNumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strNumber
        {
            get { return _strNumber; }
            set { _strNumber = value; }
        }
        private string _strLevel;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"strLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strLevel
        {
            get { return _strLevel; }
            set { _strLevel = value; }
        }
        private string _strGuildName;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"strGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strGuildName
        {
            get { return _strGuildName; }
            set { _strGuildName = value; }
        }
        private string _strNpc;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"strNpc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strNpc
        {
            get { return _strNpc; }
            set { _strNpc = value; }
        }
        /// <summary>
        /// strPet is the highest tag in this message, 14, so a new field needs 15 or above.
        /// </summary>
        private string _strPet;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"strPet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strPet
        {
            get { return _strPet; }
            set { _strPet = value; }
        }
        /// <summary>
        /// Plays the same role as the extension holder in the client message. Each message instance
        /// keeps its own unknown fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Carries just two role ids and has no text fields.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Msg_GToW_LookInfo")]
    [Serializable]
    public class Msg_GToW_LookInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// With IsRequired the id is written even when it is 0, so a role id of 0 still appears on
        /// the wire as a tag and a one-byte value.
        /// </summary>
        private int _nSenderRoleID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nSenderRoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nSenderRoleID
        {
            get { return _nSenderRoleID; }
            set { _nSenderRoleID = value; }
        }
        /// <summary>
        /// Tag 2 holds the target role id. Any negative id costs ten bytes under TwosComplement
        /// encoding.
        /// </summary>
        private int _nTargetRoleID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nTargetRoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nTargetRoleID
        {
            get { return _nTargetRoleID; }
            set { _nTargetRoleID = value; }
        }
        /// <summary>
        /// Like the other two messages, this one keeps unknown tags so that reading and then
        /// writing the message does not drop them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
