/*
 * Groups two protobuf-net enums for role creation, one for request kinds and one for result codes.
 * The outer class holds nothing but its extension store, so it mainly serves as a scope for these
 * contracts, and their numeric values are what travel on the wire.
 */
using System;

namespace CreateRoleService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateRoleServiceEnum")]
  public  class CreateRoleServiceEnum : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoContract(Name=@"CreateRoleRequestType")]
    public enum CreateRoleRequestType
    {
      [global::ProtoBuf.ProtoEnum(Name=@"CREATE_ROLE", Value=1)]
      CREATE_ROLE = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"GET_RANDOM_NICK", Value=2)]
      GET_RANDOM_NICK = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"SELECT_CAREER", Value=3)]
      SELECT_CAREER = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_ROLE", Value=4)]
      CHANGE_ROLE = 4
    }

    [global::ProtoBuf.ProtoContract(Name=@"CreateRoleResulttType")]
    public enum CreateRoleResulttType
    {
      
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=1)]
      FAIL = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"REPEATENICK", Value=2)]
      REPEATENICK = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_ROLE_SUCCEED", Value=3)]
      CHANGE_ROLE_SUCCEED = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_ROLE_FAIL", Value=4)]
      CHANGE_ROLE_FAIL = 4
    }

    /// <summary>
    /// Creates the extension store lazily through Extensible, keeping unknown fields for this
    /// contract.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
