/*
 * Protobuf-net message for submitting feedback: a required eFeedbackType at tag 1, optional int
 * and string fields at tags 2 to 6, and an optional nested MsgReportRequest at tag 7. Each
 * optional scalar lives in a nullable backing field whose null means unsent. Each also has a
 * ...Specified property and a ShouldSerialize.../Reset... pair, which the serializer and designers
 * find by name. The nested report is present exactly when its reference is non-null, and
 * unrecognised fields are kept in the extension object for re-serialization.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace QuestionService
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgSubmitQuestionRequest")]
    public class MsgSubmitQuestionRequest : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Non-nullable, so a new instance holds the enum's zero value, and as a required member
        /// that value is still written.
        /// </summary>
        private eFeedbackType _requestType;
        private string _channel;
        private int? _type = null;
        private string _feedbackContent;
        private string _phone;
        private string _model;
        private MsgReportRequest _reportRequest = null;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// IsRequired makes protobuf-net always emit this field, even when it equals its default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public eFeedbackType requestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
        /// Reading type when typeSpecified is false yields 0, so check typeSpecified before
        /// treating 0 as a value the client sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            // The (int?) cast gives both branches of the conditional a nullable type. Setting true
            // on an unset field stores 0, and setting false clears it.
            set { if (value == (_type == null))_type = value ? this.type : (int?)null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"feedbackContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string feedbackContent
        {
            get { return _feedbackContent ?? ""; }
            set { _feedbackContent = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool feedbackContentSpecified
        {
            get { return _feedbackContent != null; }
            set { if (value == (_feedbackContent == null))_feedbackContent = value ? this.feedbackContent : null; }
        }
        /// <summary>
        /// protobuf-net calls this by naming convention before writing tag 4 and skips the field
        /// when it returns false.
        /// </summary>
        private bool ShouldSerializefeedbackContent() { return feedbackContentSpecified; }
        private void ResetfeedbackContent() { feedbackContentSpecified = false; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"phone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string phone
        {
            get { return _phone ?? ""; }
            set { _phone = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool phoneSpecified
        {
            get { return _phone != null; }
            set { if (value == (_phone == null))_phone = value ? this.phone : null; }
        }
        private bool ShouldSerializephone() { return phoneSpecified; }
        private void Resetphone() { phoneSpecified = false; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string model
        {
            get { return _model ?? ""; }
            set { _model = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool modelSpecified
        {
            get { return _model != null; }
            set { if (value == (_model == null))_model = value ? this.model : null; }
        }
        private bool ShouldSerializemodel() { return modelSpecified; }
        private void Resetmodel() { modelSpecified = false; }

        /// <summary>
        /// DefaultValue(null) with no ...Specified pair: a null reportRequest is simply omitted.
        /// After deserialization it stays null unless tag 7 was present, so callers must null-check
        /// it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"reportRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public MsgReportRequest reportRequest
        {
            get { return _reportRequest; }
            set { _reportRequest = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
