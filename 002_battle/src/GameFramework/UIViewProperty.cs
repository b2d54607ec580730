using System;
using System.Collections.Generic;

namespace GameFramework
{
    /// <summary>
    /// Settings for one view. UIExtView sets viewType, showMode and colliderMode together through
    /// its Set*Property methods, so changing one field alone can give a combination no preset
    /// produces.
    /// </summary>
    public class UIViewProperty
    {
        /// <summary>
        /// 是否为启动view
        /// </summary>
        public bool isStartView;
        /// <summary>
        /// 该界面是否可销毁
        /// </summary>
        public bool isDisposable;
        /// <summary>
        /// 界面类型
        /// </summary>
        public UIViewType viewType;
        /// <summary>
        /// 界面显示模式
        /// </summary>
        public UIViewShowMode showMode;
        /// <summary>
        /// 界面的碰撞检测模式
        /// </summary>
        public UIViewColliderMode colliderMode;
        /// <summary>
        /// 当显示模式为 UIViewShowMode.Priority, 才会生效 
        /// </summary>
        public int levelPriority;
        /// <summary>
        ///当碰撞检测模式为UIViewColliderMode.WithBg ,才会生效 
        /// </summary>
        public Action colliderEvent;
        /// <summary>
        /// 是否使用默认的碰撞事件处理
        /// </summary>
        public bool useDefaultColliderEvent;
        /// <summary>
        /// 界面恢复事件
        /// </summary>
        public UIActiveEvent recoverViewEvent;
        /// <summary>
        /// 互斥的界面列表
        /// </summary>
        public List<ViewID> mutexViewList;
      
    }
}
