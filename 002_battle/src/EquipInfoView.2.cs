using UnityEngine;
using FRP;
using Welrovo.GameData;
using Common.Base;
using Common.ServerConfig;
using Common.Data;
using Welrovo.Util;
using Common.Structs.ProtoBuf;
using Common.Utils;


/// <summary>
/// 炼化等级
/// </summary>
public partial class EquipInfoView
{
}
