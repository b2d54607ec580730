/*
 * Lists the request kinds a group message can name in its reqType field. Only the integer Value
 * goes on the wire, so each member's number, not its name, is the contract with peers. The values
 * run from 1 to 25 without gaps and none is 0. An unset reqType getter therefore returns a number
 * outside this list.
 */
namespace groupproto
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
  public enum RequestType
  {
    /// <summary>
    /// The Value in ProtoEnum is what is encoded, and here it matches the C# constant, so casting a
    /// member to int gives its wire number, e.g. GROUP_DONATE_REQ is 1.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_DONATE_REQ", Value=1)]
    GROUP_DONATE_REQ = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_OPEN_DONATE_VIEW_REQ", Value=2)]
    GROUP_OPEN_DONATE_VIEW_REQ = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"GUILD_GET_MEMBERS", Value=3)]
    GUILD_GET_MEMBERS = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"Get_GroupList", Value=4)]
    Get_GroupList = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"Modify_Group_Name", Value=5)]
    Modify_Group_Name = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"RECCOMMENDCOUNT", Value=6)]
    RECCOMMENDCOUNT = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_CANCEL_NOMINATE_POST", Value=7)]
    REQ_CANCEL_NOMINATE_POST = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_DISSOLVE_GROUP", Value=8)]
    REQ_DISSOLVE_GROUP = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_GET_GROUP_LOG", Value=9)]
    REQ_GET_GROUP_LOG = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_GROUP_EMAIL_4_ALL", Value=10)]
    REQ_GROUP_EMAIL_4_ALL = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_GROUP_SET", Value=11)]
    REQ_GROUP_SET = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_KICKMEMBER", Value=12)]
    REQ_KICKMEMBER = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_NOMINATE_POST", Value=13)]
    REQ_NOMINATE_POST = 13,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_RECEIVE_APPLY", Value=14)]
    REQ_RECEIVE_APPLY = 14,
    [global::ProtoBuf.ProtoEnum(Name=@"REQ_TRANSFER_GROUP_LEADER", Value=15)]
    REQ_TRANSFER_GROUP_LEADER = 15,
    /// <summary>
    /// Names mix casing styles, and the Name strings repeat them exactly. Renaming a member alters
    /// only its name, while keeping the number keeps binary data readable.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"getGroupInfo", Value=16)]
    getGroupInfo = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"leaveGroup", Value=17)]
    leaveGroup = 17,
    [global::ProtoBuf.ProtoEnum(Name=@"modifyAnnouncement", Value=18)]
    modifyAnnouncement = 18,
    [global::ProtoBuf.ProtoEnum(Name=@"reqResearchSkill", Value=19)]
    reqResearchSkill = 19,
    [global::ProtoBuf.ProtoEnum(Name=@"reqStudySkill", Value=20)]
    reqStudySkill = 20,
    [global::ProtoBuf.ProtoEnum(Name=@"CANLE_DISMOSS_GROUP_TYPE", Value=21)]
    CANLE_DISMOSS_GROUP_TYPE = 21,
    [global::ProtoBuf.ProtoEnum(Name=@"GROUP_RECOMMEND_TYPE", Value=22)]
    GROUP_RECOMMEND_TYPE = 22,
    [global::ProtoBuf.ProtoEnum(Name=@"CREATE_GROUP_TYPE", Value=23)]
    CREATE_GROUP_TYPE = 23,
    [global::ProtoBuf.ProtoEnum(Name=@"FIND_GROUP_TYPE", Value=24)]
    FIND_GROUP_TYPE = 24,
    /// <summary>
    /// New kinds take the next free number; reusing an existing number would make old and new peers
    /// read the same value differently.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"APPLY_JOIN_GROUP_TYPE", Value=25)]
    APPLY_JOIN_GROUP_TYPE = 25,
  }
}
