using UnityEngine;
using Welrovo.Util;

namespace Welrovo.Game
{
    /// <summary>
    /// VIP logic
    /// </summary>
    public class SensePanelVIPBll
    {
    }
}
