/*
 * Declares protobuf enums for groups: donation kind, member post, recommendation kind, skill kind,
 * group state and join validation mode. Each member's ProtoEnum Value equals its C# constant and
 * is the wire number, so the numbers must stay fixed. GroupState and GroupValidateType start at 0,
 * so an unset field of those types reads as NORMAL or NON.
 */
using System;
using ProtoBuf;

namespace groupproto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupDonateType")]
    public enum GroupDonateType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"MONEY_DONATE", Value=1)]
      MONEY_DONATE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TOKEN_DONATE", Value=2)]
      TOKEN_DONATE = 2
    }
    
    /// <summary>
    /// Ten posts with distinct numbers from 1 to 10. Similar names do not share values: LEADER is
    /// 1, GP_LEADER is 8 and Leader is 10, while ASSISTANT_LEADER is 2 and AssistantLeader is 5. A
    /// check must therefore name the exact member it means.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupPost")]
    public enum GroupPost
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"LEADER", Value=1)]
      LEADER = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ASSISTANT_LEADER", Value=2)]
      ASSISTANT_LEADER = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"OFFICEHOLDER", Value=3)]
      OFFICEHOLDER = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MEMBER", Value=4)]
      MEMBER = 4,
      [global::ProtoBuf.ProtoEnum(Name=@"AssistantLeader", Value=5)]
      AssistantLeader = 5,
      [global::ProtoBuf.ProtoEnum(Name=@"GP_ASSIST_LEADER", Value=6)]
      GP_ASSIST_LEADER = 6,
      [global::ProtoBuf.ProtoEnum(Name=@"GP_DEPUTY_SUB_LEADER", Value=7)]
      GP_DEPUTY_SUB_LEADER = 7,
      [global::ProtoBuf.ProtoEnum(Name=@"GP_LEADER", Value=8)]
      GP_LEADER = 8,
      [global::ProtoBuf.ProtoEnum(Name=@"GP_SUB_LEADER", Value=9)]
      GP_SUB_LEADER = 9,
      [global::ProtoBuf.ProtoEnum(Name=@"Leader", Value=10)]
      Leader = 10,
    }
    
    /// <summary>
    /// RANK_RECOMMENT and RANDOM_RECOMMENT have this spelling in both the C# and protobuf names,
    /// and HOT takes the next number, 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupRecommentType")]
    public enum GroupRecommentType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"RANK_RECOMMENT", Value=1)]
      RANK_RECOMMENT = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RANDOM_RECOMMENT", Value=2)]
      RANDOM_RECOMMENT = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"HOT", Value=3)]
      HOT = 3,
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupSkillType")]
    public enum GroupSkillType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"ATTACK", Value=1)]
      ATTACK = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DEFENCE", Value=2)]
      DEFENCE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"UNIVERSAL", Value=3)]
      UNIVERSAL = 3
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupState")]
    public enum GroupState
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NORMAL", Value=0)]
      NORMAL = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DISOLUTION", Value=1)]
      DISOLUTION = 1
    }
    
    /// <summary>
    /// NON = 0 is the value of an unset field. NON_VALIDATE is a separate member with value 2, so
    /// the two must not be mixed up.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupValidateType")]
    public enum GroupValidateType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NON", Value=0)]
      NON = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FIRST_VALIDATE", Value=1)]
      FIRST_VALIDATE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NON_VALIDATE", Value=2)]
      NON_VALIDATE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"JOIN_REFUSED", Value=3)]
      JOIN_REFUSED = 3
    }
    
}
