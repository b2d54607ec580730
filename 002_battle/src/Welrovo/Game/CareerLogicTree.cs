using UnityEngine;


namespace Welrovo.Game
{
    /// <summary>
    /// 职业逻辑树
    /// </summary>
    public class CareerLogicTree 
    {
    }

}
