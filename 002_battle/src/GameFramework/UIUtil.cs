/*
 * Finds the lowest and highest View under a root by sorting them with CompareSubViews.instance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace GameFramework
{
    public static class UIUtil
    {
        /// <summary>
        /// 获得某模块视图中最下面的View和最上面的View(此处最上面最下面是指Depth,而不是指GameObject.mSiblingIndex)
        /// </summary>
        /// <param name="rootTrans">某个模块视图GameObject对应的Transform</param>
        /// <param name="topView">模块中的最上面的View</param>
        /// <param name="bottomView">模块中的最下面的View</param>
        public static void GetTopBottomView(Transform rootTrans, ref View topView, ref View bottomView)
        {
            // Only active Views are collected, including one on rootTrans itself. If none are
            // found, topView and bottomView keep their incoming values; with a single View, both
            // receive it.
            View[] subViews = rootTrans.GetComponentsInChildren<View>(false);
            if (subViews.Length > 0)
            {
                List<View> subViewList = new List<View>(subViews);
                subViewList.Sort(CompareSubViews.instance);
                bottomView = subViewList[0];
                topView = subViewList[subViewList.Count - 1];
            }
        }
    }
}
