using Welrovo.Util;
using UnityEngine;

namespace Welrovo.Game
{
    /// <summary>
    /// 基本信息界面
    /// </summary>
    public partial class BaseInfoPanel
    {
      


    }
}
