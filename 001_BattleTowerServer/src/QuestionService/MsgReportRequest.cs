/*
 * Protobuf-net message with three optional strings and an optional int, each kept in a nullable
 * backing field where null means "not sent". Getters hide absence by returning "" or 0, and the
 * matching ...Specified property reports presence. The ShouldSerialize.../Reset... methods, found
 * by naming convention, let the serializer skip or clear unset fields. Unknown tags read off the
 * wire are kept through the IExtensible extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace QuestionService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgReportRequest")]
    public class MsgReportRequest : global::ProtoBuf.IExtensible
    {

        private string _userId;
        private string _chatContent;
        private string _channel;
        private int? _reportChannel = null;
        /// <summary>
        /// Created on demand by Extensible.GetExtensionObject when createIfMissing is true. It
        /// holds fields this class does not declare, so they can be written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Tag numbers 1 to 4 identify the fields on the wire. Changing one makes this class
        /// unreadable to peers that still use the old number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userId
        {
            get { return _userId ?? ""; }
            set { _userId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool userIdSpecified
        {
            get { return _userId != null; }
            // Setting true on an unset field stores "", so an empty userId is sent. Setting false
            // nulls it. The guard skips any assignment that would not change presence.
            set { if (value == (_userId == null))_userId = value ? this.userId : null; }
        }
        private bool ShouldSerializeuserId() { return userIdSpecified; }
        private void ResetuserId() { userIdSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string chatContent
        {
            get { return _chatContent ?? ""; }
            set { _chatContent = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool chatContentSpecified
        {
            get { return _chatContent != null; }
            set { if (value == (_chatContent == null))_chatContent = value ? this.chatContent : null; }
        }
        private bool ShouldSerializechatContent() { return chatContentSpecified; }
        private void ResetchatContent() { chatContentSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string channel
        {
            get { return _channel ?? ""; }
            set { _channel = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool channelSpecified
        {
            get { return _channel != null; }
            set { if (value == (_channel == null))_channel = value ? this.channel : null; }
        }
        private bool ShouldSerializechannel() { return channelSpecified; }
        private void Resetchannel() { channelSpecified = false; }

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative reportChannel costs ten bytes on the
        /// wire. A 0 from the getter can mean either "sent as 0" or "not sent";
        /// reportChannelSpecified tells the two apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"reportChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reportChannel
        {
            get { return _reportChannel ?? default(int); }
            set { _reportChannel = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool reportChannelSpecified
        {
            get { return _reportChannel != null; }
            set { if (value == (_reportChannel == null))_reportChannel = value ? this.reportChannel : (int?)null; }
        }
        private bool ShouldSerializereportChannel() { return reportChannelSpecified; }
        private void ResetreportChannel() { reportChannelSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
