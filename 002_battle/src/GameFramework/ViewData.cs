/*
 * Carries the data a view is opened with and a flag to force resetting it.
 */
namespace GameFramework
{
    public class ViewData
    {
        public bool                         forceResetView;        //强制重置界面 仅在不销毁原有界面的基础上重新打开界面
        public object                       data;                //通常就是界面的数据
    }
}
