using Welrovo.Util;
using UnityEngine;
using WelrovoEngine.Events;
using Welrovo.GameData;
using Welrovo.FSM;

namespace Welrovo.Game
{
    /// <summary>
    /// 基本信息界面
    /// </summary>
    public partial class BaseInfoPanel
    {
      


    }
}
