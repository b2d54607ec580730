/*
 * Carries one activity request as a protobuf-net message: a required reqType plus optional
 * activityId and subItemId strings. reqType is a plain field with no presence tracking and is
 * always written. The two strings use null backing fields, so they are written only when their
 * ShouldSerialize methods find them set.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;
using System.ComponentModel;
namespace activityDailyDiscountType
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityCommonReqMsg")]
    public class ActivityCommonReqMsg : global::ProtoBuf.IExtensible
    {
        public ActivityCommonReqMsg() {}
        
        /// <summary>
        /// This field is never absent on output: IsRequired = true makes protobuf-net write field 1
        /// even when it still holds the RequestType value 0 from construction.
        /// </summary>
        private RequestType _reqType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RequestType reqType
        {
            get { return _reqType; }
            set { _reqType = value; }
        }
        private string _activityId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string activityId
        {
            // An absent activityId reads as "". Use activityIdSpecified to tell "not sent" from
            // "sent empty".
            get { return _activityId ?? string.Empty; }
            set { _activityId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool activityIdSpecified
        {
          get { return _activityId != null; }
          // Setting true on an unset field stores "" and makes it present on the wire. Setting
          // false removes it.
          set { if(value == (_activityId == null))_activityId = value ? activityId : (string)null; }
        }
        private bool ShouldSerializeactivityId() { return activityIdSpecified; }
        private void ResetactivityId() { activityIdSpecified = false; }
        /// <summary>
        /// Independent of activityId: either string can be sent without the other, so a request may
        /// carry a subItemId with no activityId.
        /// </summary>
        private string _subItemId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"subItemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string subItemId
        {
            get { return _subItemId ?? string.Empty; }
            set { _subItemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool subItemIdSpecified
        {
          get { return _subItemId != null; }
          set { if(value == (_subItemId == null))_subItemId = value ? subItemId : (string)null; }
        }
        private bool ShouldSerializesubItemId() { return subItemIdSpecified; }
        private void ResetsubItemId() { subItemIdSpecified = false; }
      /// <summary>
      /// Holds wire fields this class does not declare, so they survive a read and re-write; it is
      /// created lazily when createIfMissing is true.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
