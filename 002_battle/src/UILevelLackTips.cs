using UnityEngine;
using FRP;


/// <summary>
/// 等级不足提示
/// </summary>
public partial class UILevelLackTips
{

}
