using UnityEngine;
using FRP;
using Common.Data;
using Common.ServerConfig;
using Common.Structs;
using WelrovoEngine.RPC;
using Welrovo.GameData;


/// <summary>
/// 等级不足提示
/// </summary>
public partial class UILevelLackTips
{

}
