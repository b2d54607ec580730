/*
 * Declares the protobuf-net data-sync operation kinds and the one sync request kind. Only the
 * attributed members of eSynOpType set numbers, and the unattributed ones reuse them. Because an
 * alias and its target are one value, a switch over eSynOpType may list just one name per number,
 * and logging a value may print any of its names.
 */
using ProtoBuf;
namespace DataSyn
{
  [global::ProtoBuf.ProtoContract(Name=@"eSynOpType")]
  public enum eSynOpType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_LIST", Value=1)]
    UPDATE_LIST = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_SINGLE", Value=2)]
    UPDATE_SINGLE = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ADD_SINGLE", Value=3)]
    ADD_SINGLE = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"REMOVE_SINGLE", Value=4)]
    REMOVE_SINGLE = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_FIELD", Value=5)]
    UPDATE_FIELD = 5,
    /// <summary>
    /// UPDATE_PART_LIST, 6, has no aliases.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_PART_LIST", Value=6)]
    UPDATE_PART_LIST = 6,

    // The game's handlers name the six operations in several ways. Each name below is the same
    // number as the operation it stands for, so it matches what the server sends.
    UpdateList = UPDATE_LIST,
    SynOpType_UpdateList = UPDATE_LIST,
    eSynOpTypeUpdateList = UPDATE_LIST,
    SynList = UPDATE_LIST,
    LIST = UPDATE_LIST,
    FULL = UPDATE_LIST,
    INIT = UPDATE_LIST,
    OP_RELOAD = UPDATE_LIST,
    SOT_AddList = UPDATE_LIST,
    UPDATE_ARRAY = UPDATE_LIST,
    UPDATE = UPDATE_SINGLE,
    UpdateSingle = UPDATE_SINGLE,
    SOT_UpdateSingle = UPDATE_SINGLE,
    SynOpType_UpdateSingle = UPDATE_SINGLE,
    eSynOpTypeUpdateSingle = UPDATE_SINGLE,
    SynSingleUpdate = UPDATE_SINGLE,
    OP_UPDATE = UPDATE_SINGLE,
    SynOp_Update = UPDATE_SINGLE,
    SynOpTypeUpdate = UPDATE_SINGLE,
    E_SYN_UPDATE = UPDATE_SINGLE,
    /// <summary>
    /// Although it sits among the single-update names, SynOp_UpdateItemInfo is 1, a list update.
    /// </summary>
    SynOp_UpdateItemInfo = UPDATE_LIST,
    ADD = ADD_SINGLE,
    AddSingle = ADD_SINGLE,
    SOT_AddSingle = ADD_SINGLE,
    SynSingleAdd = ADD_SINGLE,
    eSynOpTypeAddSingle = ADD_SINGLE,
    OP_INSERT = ADD_SINGLE,
    Insert = ADD_SINGLE,
    SynOpTypeInsert = ADD_SINGLE,
    SynOpType_Add = ADD_SINGLE,
    E_SYN_ADD = ADD_SINGLE,
    REMOVE = REMOVE_SINGLE,
    RemoveSingle = REMOVE_SINGLE,
    SOT_RemoveSingle = REMOVE_SINGLE,
    SynSingleRemove = REMOVE_SINGLE,
    eSynOpTypeRemoveSingle = REMOVE_SINGLE,
    DELETE = REMOVE_SINGLE,
    OP_DELETE = REMOVE_SINGLE,
    SynOpTypeRemove = REMOVE_SINGLE,
    SynOpType_Remove = REMOVE_SINGLE,
    /// <summary>
    /// REMOVE_ARRAY is 4, a single remove, while UPDATE_ARRAY above is 1, a list update.
    /// </summary>
    REMOVE_ARRAY = REMOVE_SINGLE,
    /// <summary>
    /// SOT_UpdatePart and SynOp_UpdatePart are 5 (UPDATE_FIELD), not 6 (UPDATE_PART_LIST).
    /// </summary>
    SOT_UpdatePart = UPDATE_FIELD,
    SynOp_UpdatePart = UPDATE_FIELD,

    // Operations the server sends apart from the six above.
    [global::ProtoBuf.ProtoEnum(Name=@"INCREMENT", Value=7)]
    INCREMENT = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"POINT_QUERY", Value=8)]
    POINT_QUERY = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"SYSTEM", Value=9)]
    SYSTEM = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"SynOpTypeReceive", Value=10)]
    SynOpTypeReceive = 10,
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
  public enum RequestType
  {
    
    /// <summary>
    /// SynByType, 1, is the only sync request kind, so an unset field, which is 0, names none.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SynByType", Value=1)]
    SynByType = 1
  }
  
}
