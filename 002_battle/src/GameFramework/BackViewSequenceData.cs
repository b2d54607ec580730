/*
 * Plain data records: one names a target view with its recover event and minimum depth, and points
 * to a RecoverViewData for the view to show again when going back.
 */
namespace GameFramework
{
    public class BackViewSequenceData
    {
        public ViewID targetViewId;
        public UIActiveEvent targetViewRecoverEvent;
        public int viewMinDepth;
        public RecoverViewData backShowTarget;
    }

    public class RecoverViewData
    {
        public ViewID viewId;
        /// <summary>
        /// 该view需要刷新depth支持动态更新depth的时候需要记录它原本的最小depth
        /// </summary>
        public int viewMinDepth;
        /// <summary>
        /// view可见性变化事件， 比如view显示状态变化， view active产生变化
        /// </summary>
        public UIActiveEvent recoverEvent;
    }
}
