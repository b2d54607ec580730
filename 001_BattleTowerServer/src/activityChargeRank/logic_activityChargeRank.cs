/*
 * Declares the messages for a charge ranking query. The request holds a request type and an
 * optional rank window. The response holds a success flag, optional tip text, the caller's own
 * rank and a repeated list of ranked entries, each a RankItem. fromRank, toRank and selfRank are
 * nullable, so an omitted value can be told apart from an explicit 0 through its Specified flag.
 * RankItem has only required members, so each entry always writes user id, user name and count.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using System.ComponentModel;
namespace activityChargeRank
{
    /// <summary>
    /// Uses the contract name ActivityCommonReqMsg, as the activity namespace does, but has int
    /// fields at tags 2 and 3; the namespace in use decides which layout a payload is read with.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCommonReqMsg")]
    public class ActivityCommonReqMsg : global::ProtoBuf.IExtensible
    {
        public ActivityCommonReqMsg() {}
        
        private RequestType _reqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private int? _fromRank;
        /// <summary>
        /// An unset bound reads as 0 through the getter; check fromRankSpecified to tell an omitted
        /// bound from an explicit 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fromRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fromRank
        {
            get { return _fromRank ?? default(int); }
            set { _fromRank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool fromRankSpecified
        {
          get { return _fromRank != null; }
          // With _fromRank null, setting true stores 0 and marks it present, so 0 is then
          // serialized. With _fromRank 5, setting true does nothing and setting false clears it to
          // null.
          set { if(value == (_fromRank == null))_fromRank = value ? fromRank : (int?)null; }
        }
        private bool ShouldSerializefromRank() { return fromRankSpecified; }
        private void ResetfromRank() { fromRankSpecified = false; }
        private int? _toRank;
        /// <summary>
        /// Same presence rules as fromRank; nothing in this class checks that toRank is at least
        /// fromRank.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"toRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int toRank
        {
            get { return _toRank ?? default(int); }
            set { _toRank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool toRankSpecified
        {
          get { return _toRank != null; }
          set { if(value == (_toRank == null))_toRank = value ? toRank : (int?)null; }
        }
        private bool ShouldSerializetoRank() { return toRankSpecified; }
        private void ResettoRank() { toRankSpecified = false; }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Reply to the ranking request; reqType and isSuccess are required, so isSuccess is written
    /// even when false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCommonRspMsg")]
    public class ActivityCommonRspMsg : global::ProtoBuf.IExtensible
    {
        public ActivityCommonRspMsg() {}
        
        private RequestType _reqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private bool _isSuccess;
        /// <summary>
        /// A bool is encoded as a varint 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        private string _tipMsg;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tipMsg
        {
            get { return _tipMsg ?? string.Empty; }
            set { _tipMsg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool tipMsgSpecified
        {
          get { return _tipMsg != null; }
          set { if(value == (_tipMsg == null))_tipMsg = value ? tipMsg : (string)null; }
        }
        private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
        private void ResettipMsg() { tipMsgSpecified = false; }
        private int? _selfRank;
        /// <summary>
        /// 0 is both the unset reading and a possible explicit value; selfRankSpecified separates
        /// the two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"selfRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selfRank
        {
            get { return _selfRank ?? default(int); }
            set { _selfRank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool selfRankSpecified
        {
          get { return _selfRank != null; }
          set { if(value == (_selfRank == null))_selfRank = value ? selfRank : (int?)null; }
        }
        private bool ShouldSerializeselfRank() { return selfRankSpecified; }
        private void ResetselfRank() { selfRankSpecified = false; }
        /// <summary>
        /// Get-only and created up front, so it is never null. Deserialization appends entries, and
        /// an empty list writes no tag 5 at all.
        /// </summary>
        private readonly List<RankItem> _items = new List<RankItem>();
        [global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RankItem> items
        {
            get { return _items; }
        }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// One ranked entry. All three members are required with no fallbacks, so userId and userName
    /// read null if never assigned.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankItem")]
    public class RankItem : global::ProtoBuf.IExtensible
    {
        public RankItem() {}
        
        private string _userId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        private string _userName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        private int _count;
        /// <summary>
        /// A varint: small non-negative counts take few bytes, while negative ones take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
      /// <summary>
      /// Keeps unknown tags across a read and re-send, as the other contracts do.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
