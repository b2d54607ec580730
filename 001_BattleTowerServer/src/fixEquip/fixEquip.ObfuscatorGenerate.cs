/*
 * Gives protobuf numbers to equipment upgrade requests. Values 1 to 5 carry the Norm_ prefix, 6 to
 * 9 repeat level up, quality up, star up and star down with the Exp_ prefix, and 10 opens the main
 * view.
 */
using System;
using ProtoBuf;

namespace fixEquip
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Norm_level_up", Value=1)]
      Norm_level_up = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Norm_quality_up", Value=2)]
      Norm_quality_up = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Norm_star_up", Value=3)]
      Norm_star_up = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Norm_star_down", Value=4)]
      Norm_star_down = 4,
            
      /// <summary>
      /// Norm_level_up_one_key has no Exp_ counterpart, so the Exp_ group starts at 6 rather than
      /// mirroring the Norm_ numbers one for one.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Norm_level_up_one_key", Value=5)]
      Norm_level_up_one_key = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Exp_level_up", Value=6)]
      Exp_level_up = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Exp_quality_up", Value=7)]
      Exp_quality_up = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Exp_star_up", Value=8)]
      Exp_star_up = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Exp_star_down", Value=9)]
      Exp_star_down = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Open_main_view", Value=10)]
      Open_main_view = 10,
    }
    
}
