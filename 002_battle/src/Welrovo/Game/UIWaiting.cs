using UnityEngine;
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
