using Common.Base;
using Common.ClientConfig;
using Common.Structs;
using UnityEngine;
using Welrovo.FSM;
using Welrovo.GameData;
using Welrovo.Util;

namespace Welrovo.Game
{
    /// <summary>
    /// 加載界面
    /// </summary>
    public partial class UIWaiting
    {
    }
}
