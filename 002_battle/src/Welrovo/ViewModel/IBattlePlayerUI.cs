using UnityEngine;

namespace Welrovo.ViewModel
{
    /// <summary>
    /// 主角UI接口
    /// </summary>
    public interface IBattlePlayerUI:IBattleMapPointerView
    {

    }
}
