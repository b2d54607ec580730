using Welrovo.GameData;
using UnityEngine;
using Common.Data;
using Common.Base;


namespace Welrovo.Game
{
    /// <summary>
    /// 职业逻辑树
    /// </summary>
    public class CareerLogicTree 
    {
    }

}
