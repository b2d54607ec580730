/*
 * Defines the protobuf-net message contracts for chat traffic, client view progress and role data,
 * plus a few collection helpers. A chat request carries a chat type and at most one
 * ChatMessageData, and a chat response returns lists of ChatMessageData and per-user private
 * channel summaries. Each ChatMessageData can nest ChatAttachItem entries. Optional scalar fields
 * keep a nullable backing field and pair it with a Specified property and a ShouldSerialize
 * method, so protobuf-net writes a field only when it was actually set. Every contract keeps an
 * extension object so fields it does not know survive a read followed by a write.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Collections.Generic;
namespace ChatService{
/// <summary>
/// One chat line with its sender, receiver, text, optional timestamp, treasure details, read flag,
/// attachments and a click action. Tags 1 to 12 identify the fields on the wire, so an existing tag
/// number must not change.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatMessageData")]
  public class ChatMessageData : global::ProtoBuf.IExtensible
  {
    private ChatService.MessageUserInfo _sendMessageUserInfo;
    /// <summary>
    /// A null sender is simply not written. Nested message members are written only when they are
    /// non-null, and DefaultValue(null) marks null as the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sendMessageUserInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatService.MessageUserInfo sendMessageUserInfo
    {
      get { return _sendMessageUserInfo; }
      set { _sendMessageUserInfo = value; }
    }
    private ChatService.MessageUserInfo _receiveMessageUserInfo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"receiveMessageUserInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatService.MessageUserInfo receiveMessageUserInfo
    {
      get { return _receiveMessageUserInfo; }
      set { _receiveMessageUserInfo = value; }
    }
    private string _message;
    /// <summary>
    /// Because this field is required, it has no Specified pair and no fallback value. Its getter
    /// returns null until a value is assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    /// <summary>
    /// The nullable backing field tells a missing time apart from an explicit 0. The public getter
    /// hides that difference by returning 0 in both cases. TwosComplement writes a plain varint, so
    /// a negative long takes ten bytes on the wire.
    /// </summary>
    private long? _time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long time
    {
      get { return _time ?? default(long); }
      set { _time = value; }
    }
    /// <summary>
    /// Presence flag for time, kept out of XML serialization and hidden from property grids.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
      get { return _time != null; }
      // The setter acts only when the flag would actually change. For example, setting true while
      // _time is null stores this.time, which is 0, so the field becomes present with value 0.
      // Setting false while a value exists clears _time to null. Setting true while a value
      // already exists leaves that value as it is.
      set { if (value == (_time == null)) _time = value ? this.time : (long?)null; }
    }
    /// <summary>
    /// protobuf-net and ComponentModel find ShouldSerializeX and ResetX by name. This method
    /// decides whether tag 4 is written, and the Reset method makes the field absent again.
    /// </summary>
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    private string _treasureName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"treasureName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string treasureName
    {
      // Reading an absent name gives string.Empty rather than null, so presence must be checked
      // through treasureNameSpecified.
      get { return _treasureName ?? string.Empty; }
      set { _treasureName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool treasureNameSpecified
    {
      get { return _treasureName != null; }
      // Setting treasureNameSpecified to true on an absent name stores string.Empty, so tag 5 is
      // then written as an empty string.
      set { if (value == (_treasureName == null)) _treasureName = value ? this.treasureName : (string)null; }
    }
    private bool ShouldSerializetreasureName() { return treasureNameSpecified; }
    private void ResettreasureName() { treasureNameSpecified = false; }

    private int? _treasureDefNum;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"treasureDefNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int treasureDefNum
    {
      // An absent def number reads as 0, just like an explicit 0. Use treasureDefNumSpecified to
      // tell the two apart.
      get { return _treasureDefNum ?? default(int); }
      set { _treasureDefNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool treasureDefNumSpecified
    {
      get { return _treasureDefNum != null; }
      set { if (value == (_treasureDefNum == null)) _treasureDefNum = value ? this.treasureDefNum : (int?)null; }
    }
    private bool ShouldSerializetreasureDefNum() { return treasureDefNumSpecified; }
    private void ResettreasureDefNum() { treasureDefNumSpecified = false; }

    private string _treasureId;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"treasureId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string treasureId
    {
      // Same pattern as treasureName: an absent value reads as empty, and only treasureIdSpecified
      // shows whether tag 7 is written.
      get { return _treasureId ?? string.Empty; }
      set { _treasureId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool treasureIdSpecified
    {
      get { return _treasureId != null; }
      set { if (value == (_treasureId == null)) _treasureId = value ? this.treasureId : (string)null; }
    }
    private bool ShouldSerializetreasureId() { return treasureIdSpecified; }
    private void ResettreasureId() { treasureIdSpecified = false; }

    private int? _treasureType;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"treasureType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int treasureType
    {
      // An absent treasureType reads as 0.
      get { return _treasureType ?? default(int); }
      set { _treasureType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool treasureTypeSpecified
    {
      get { return _treasureType != null; }
      set { if (value == (_treasureType == null)) _treasureType = value ? this.treasureType : (int?)null; }
    }
    private bool ShouldSerializetreasureType() { return treasureTypeSpecified; }
    private void ResettreasureType() { treasureTypeSpecified = false; }

    private bool? _isRead;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isRead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isRead
    {
      // An absent isRead reads as false, so code that must tell unread from unknown should check
      // isReadSpecified.
      get { return _isRead ?? default(bool); }
      set { _isRead = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool isReadSpecified
    {
      get { return _isRead != null; }
      set { if (value == (_isRead == null)) _isRead = value ? this.isRead : (bool?)null; }
    }
    private bool ShouldSerializeisRead() { return isReadSpecified; }
    private void ResetisRead() { isReadSpecified = false; }

    /// <summary>
    /// A repeated field with a get-only list. Deserialization appends into this existing instance,
    /// and callers fill it with Add. An empty list writes nothing for tag 10.
    /// </summary>
    private readonly List<ChatService.ChatAttachItem> _attachItem = new List<ChatService.ChatAttachItem>();
    [global::ProtoBuf.ProtoMember(10, Name=@"attachItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChatService.ChatAttachItem> attachItem
    {
      get { return _attachItem; }
    }

    private ChatService.eClickEvent? _clickEvent;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"clickEvent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ChatService.eClickEvent clickEvent
    {
      // When tag 11 is absent, the getter falls back to the eClickEvent.None member.
      get { return _clickEvent ?? ChatService.eClickEvent.None; }
      set { _clickEvent = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool clickEventSpecified
    {
      get { return _clickEvent != null; }
      set { if (value == (_clickEvent == null)) _clickEvent = value ? this.clickEvent : (ChatService.eClickEvent?)null; }
    }
    private bool ShouldSerializeclickEvent() { return clickEventSpecified; }
    private void ResetclickEvent() { clickEventSpecified = false; }

    /// <summary>
    /// Repeated strings for tag 12. The wire order matches the list order and is restored in that
    /// order.
    /// </summary>
    private readonly List<string> _clickEventData = new List<string>();
    [global::ProtoBuf.ProtoMember(12, Name=@"clickEventData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> clickEventData
    {
      get { return _clickEventData; }
    }

    /// <summary>
    /// Holds fields this contract does not declare. Extensible.GetExtensionObject creates the
    /// holder lazily only when createIfMissing is true and stores it back through the ref.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One attachment of a chat message. type and id are required, and extraInfo is optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatAttachItem")]
  public class ChatAttachItem : global::ProtoBuf.IExtensible
  {
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _extraInfo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"extraInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string extraInfo
    {
      // An absent extraInfo reads as string.Empty, and extraInfoSpecified reports whether tag 3 is
      // present.
      get { return _extraInfo ?? string.Empty; }
      set { _extraInfo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool extraInfoSpecified
    {
      get { return _extraInfo != null; }
      set { if (value == (_extraInfo == null)) _extraInfo = value ? this.extraInfo : (string)null; }
    }
    private bool ShouldSerializeextraInfo() { return extraInfoSpecified; }
    private void ResetextraInfo() { extraInfoSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One entry in a response's list of private channel users, keyed by the required userId.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgPersonChatUserInfo")]
  public class MsgPersonChatUserInfo : global::ProtoBuf.IExtensible
  {
    private string _userId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      // An absent name reads as empty, so nameSpecified tells whether a name was sent.
      get { return _name ?? string.Empty; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    private int? _unReadCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unReadCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int unReadCount
    {
      // An absent unread count reads as 0, the same value as a count that was actually sent as 0.
      get { return _unReadCount ?? default(int); }
      set { _unReadCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool unReadCountSpecified
    {
      get { return _unReadCount != null; }
      set { if (value == (_unReadCount == null)) _unReadCount = value ? this.unReadCount : (int?)null; }
    }
    private bool ShouldSerializeunReadCount() { return unReadCountSpecified; }
    private void ResetunReadCount() { unReadCountSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A chat request. The chat type is always written, and the message payload is optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgChatRequest")]
  public class MsgChatRequest : global::ProtoBuf.IExtensible
  {
    private ChatService.eChatType _ChatType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ChatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ChatService.eChatType ChatType
    {
      get { return _ChatType; }
      set { _ChatType = value; }
    }
    private ChatService.ChatMessageData _chatMessageData;
    /// <summary>
    /// A null payload is not written, so a receiver can find chatMessageData null even when
    /// ChatType is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chatMessageData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatService.ChatMessageData chatMessageData
    {
      get { return _chatMessageData; }
      set { _chatMessageData = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgChatResponse")]
  public class MsgChatResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A chat response. It echoes the chat type and carries any returned messages and private
    /// channel users.
    /// </summary>
    private ChatService.eChatType _chatType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ChatService.eChatType chatType
    {
      get { return _chatType; }
      set { _chatType = value; }
    }
    private ChatService.eChatResultType? _chatResultType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chatResultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ChatService.eChatResultType chatResultType
    {
      // When tag 2 is absent the getter returns SUCCESS, so a response that never set a result
      // reads as successful. Check chatResultTypeSpecified to find out whether a result was
      // actually sent.
      get { return _chatResultType ?? ChatService.eChatResultType.SUCCESS; }
      set { _chatResultType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool chatResultTypeSpecified
    {
      get { return _chatResultType != null; }
      set { if (value == (_chatResultType == null)) _chatResultType = value ? this.chatResultType : (ChatService.eChatResultType?)null; }
    }
    private bool ShouldSerializechatResultType() { return chatResultTypeSpecified; }
    private void ResetchatResultType() { chatResultTypeSpecified = false; }

    /// <summary>
    /// Repeated ChatMessageData for tag 3. It is get-only and filled in place, like the other
    /// repeated members.
    /// </summary>
    private readonly List<ChatService.ChatMessageData> _listMessage = new List<ChatService.ChatMessageData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"listMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChatService.ChatMessageData> listMessage
    {
      get { return _listMessage; }
    }

    private bool? _onLogin;
    /// <summary>
    /// The tags jump from 3 to 5. Fields are matched by number, not by their order in the class, so
    /// an existing number must not be moved.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"onLogin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool onLogin
    {
      // An absent onLogin reads as false.
      get { return _onLogin ?? default(bool); }
      set { _onLogin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore, global::System.ComponentModel.Browsable(false)]
    public bool onLoginSpecified
    {
      get { return _onLogin != null; }
      set { if (value == (_onLogin == null)) _onLogin = value ? this.onLogin : (bool?)null; }
    }
    private bool ShouldSerializeonLogin() { return onLoginSpecified; }
    private void ResetonLogin() { onLoginSpecified = false; }

    /// <summary>
    /// Repeated user summaries for tag 6. An empty list writes nothing.
    /// </summary>
    private readonly List<ChatService.MsgPersonChatUserInfo> _usersOfPrivateChannel = new List<ChatService.MsgPersonChatUserInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"usersOfPrivateChannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ChatService.MsgPersonChatUserInfo> usersOfPrivateChannel
    {
      get { return _usersOfPrivateChannel; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A request naming one user by its required userId.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgChatRequestPrivateChats")]
  public class MsgChatRequestPrivateChats : global::ProtoBuf.IExtensible
  {
    private string _userId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return _userId; }
      set { _userId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace ClientView
{

    /// <summary>
    /// Client progress state as two repeated lists of types from GuidanceService and PlotView. Both
    /// lists are get-only and are filled in place on deserialization.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ClientViewData")]
    public class ClientViewData : global::ProtoBuf.IExtensible
    {
        private readonly List<global::GuidanceService.GuidanceProgress> _guideProg = new List<global::GuidanceService.GuidanceProgress>();
        [global::ProtoBuf.ProtoMember(1, Name = @"guideProg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::GuidanceService.GuidanceProgress> guideProg
        {
            get { return _guideProg; }
        }

        private readonly List<global::PlotView.PlotProgress> _plotProg = new List<global::PlotView.PlotProgress>();
        [global::ProtoBuf.ProtoMember(2, Name = @"plotProg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::PlotView.PlotProgress> plotProg
        {
            get { return _plotProg; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

  public static partial class CollectionExtension
  {
    public static IEnumerable<I> ToReadonly<T, I>(this IEnumerable<T> collection) where T : I
    {
      foreach(T item in collection)
        yield return item;
    }

    /// <summary>
    /// Runs act on each element in order. A null act or null collection makes the call do nothing.
    /// An exception from act stops the loop and propagates, and the using block still disposes the
    /// enumerator.
    /// </summary>
    public static void ForEachDo<T>(this IEnumerable<T> collection, Action<T> act)
    {
      if(act == null || collection == null)
        return;

      using(var enu = collection.GetEnumerator())
      {
        while(enu.MoveNext())
          act(enu.Current);
      }
    }

    /// <summary>
    /// Same loop as ForEachDo, but the try wraps only act. An exception from one element is dropped
    /// and the loop goes on, so with three items where the second throws, act still runs for the
    /// first and the third. Exceptions thrown by MoveNext itself are outside the try and still
    /// propagate.
    /// </summary>
    public static void ForEachSafeDo<T>(this IEnumerable<T> collection, Action<T> act)
    {
      if(act == null || collection == null)
        return;

      using(var enu = collection.GetEnumerator())
      {
        while(enu.MoveNext())
        {
          try
          {
              act(enu.Current);
          }
          catch
          {
          }
        }
      }
    }
  }

namespace CommMsg
{
/// <summary>
/// Both RoleType and RoleID are required, so both are always written.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRole")]//角色消息
  public class MsgRole : global::ProtoBuf.IExtensible
  {
    private CommMsg.MsgRole.GameRoleType _RoleType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CommMsg.MsgRole.GameRoleType RoleType
    {
      get { return _RoleType; }
      set { _RoleType = value; }
    }
    private int _RoleID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleID
    {
      get { return _RoleID; }
      set { _RoleID = value; }
    }

        /// <summary>
        /// The named values are 1, 2, 3 and 5, with no 0 and no 4. A new MsgRole therefore holds
        /// RoleType 0, which is not a named member, until it is assigned.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"GameRoleType")]
        public enum GameRoleType
        {

            [global::ProtoBuf.ProtoEnum(Name = @"GAME_PLAYER", Value = 1)]
            GAME_PLAYER = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"GAME_MONSTER", Value = 2)]
            GAME_MONSTER = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"GAME_NPC", Value = 3)]
            GAME_NPC = 3,

            [global::ProtoBuf.ProtoEnum(Name = @"GAME_PET", Value = 5)]
            GAME_PET = 5
        }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single attribute as a required id and value pair of signed ints. TwosComplement encodes a
  /// negative value as a ten-byte varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleAttribute")]
  public class RoleAttribute : global::ProtoBuf.IExtensible
  {
    private int _AttributeID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"AttributeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AttributeID
    {
      get { return _AttributeID; }
      set { _AttributeID = value; }
    }
    private int _AttributeValue;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AttributeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AttributeValue
    {
      get { return _AttributeValue; }
      set { _AttributeValue = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
