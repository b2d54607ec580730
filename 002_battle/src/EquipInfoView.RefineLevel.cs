using UnityEngine;
using FRP;
using Welrovo.Util;


/// <summary>
/// 炼化等级
/// </summary>
public partial class EquipInfoView
{
}
