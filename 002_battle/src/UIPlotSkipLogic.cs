/*
 * Shows a skip button above the UI during plots. Show, Hide and CheckCameraLayer each call a
 * registered Lua function of the same name instead when one exists. Show builds the button from a
 * prefab under the UI root the first time and only reactivates it afterwards, while Hide
 * deactivates it. CheckCameraLayer moves the button onto a layer that the topmost enabled camera
 * renders, using CalcMaskLayer to split that camera's culling mask into layer indices.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Timers;

public class UIPlotSkipLogic
{
    /// <summary>
    /// Created once and kept, since Hide only deactivates it.
    /// </summary>
    private GameObject skipBtn;

    public static UIPlotSkipLogic Instance
    {
        get
        {
            return SingletonPool.Get<UIPlotSkipLogic>();
        }
    }

    public void Show()
    {
        if (CSharpFunctionToLua.Check("UIPlotSkipLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIPlotSkipLogic", "Show", new object[0]);
            return;
        }

        if (!skipBtn)
        {
            GameObject prefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/MainCity/Plot/PART_SkipBtn.prefab", typeof(GameObject)) as GameObject;
            // A failed load returns with nothing shown, and the next Show tries to load again.
            if (!prefab)
            {
                return;
            }

            skipBtn = UIUtility.AddChildToTarget(UIManager.Instance.UIRoot.gameObject, prefab);

            //UIPanel
            var panel = skipBtn.transform.GetComponent<UIPanel>();
            if (panel == null)
            {
                panel = skipBtn.AddComponent<UIPanel>();
            }
            // Depth and sorting order are set only at creation, using the top sort order at that
            // moment.
            panel.depth = 100000;
            panel.sortingOrder = UIUtility.GetTopViewSortOrder();

            //Event
            skipBtn.GetEvtListener("SkipBtn").onClick = (go) =>
            {
                // Skipping raises SkipPlot and force-ends the current plot. In the prologue battle
                // it also raises DirectlyWin.
                UIEventSystem.UIEventMgr.Raise(PlotPlayMgrEnum.SkipPlot.ToString());

                PlotPlayMgr.instance.ForceEndPlot(true);
                if (battle.BattleInfo.Instance.IsPrologueBattle())
                {
                    UIEventSystem.UIEventMgr.Raise("DirectlyWin");
                }
            };


        }

        // The button is already visible, so there is nothing to do.
        if (skipBtn.activeInHierarchy)
        {
            return;
        }

        skipBtn.SetActive(true);
    }

    public void Hide()
    {
        if (CSharpFunctionToLua.Check("UIPlotSkipLogic", "Hide"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIPlotSkipLogic", "Hide", new object[0]);
            return;
        }

        if (skipBtn)
        {
            skipBtn.SetActive(false);
        }
    }

    //容错
    public void CheckCameraLayer()
    {
        if (CSharpFunctionToLua.Check("UIPlotSkipLogic", "CheckCameraLayer"))
        {
            CSharpFunctionToLua.CallLuaFunction("UIPlotSkipLogic", "CheckCameraLayer", new object[0]);
            return;
        }

        if (!skipBtn)
            return;

        if (!skipBtn.activeInHierarchy)
            return;

        //获取当前摄像机列表
        var cameraList = Camera.allCameras;
        var cameraCount = cameraList.Length;
        Camera topCamera = null;
        // Starts at 0 and compares with a strict greater-than, so only cameras with depth above 0
        // can be chosen. Among equal depths the first one found wins.
        float camdepth = 0f;
        for (int i = 0; i < cameraCount; i++)
        {
            var cam = cameraList[i];

            //相机对象检查
            if (cam == null)
                continue;

            //获取相机可见状态
            if (!cam.enabled)
                continue;

            //获取相机指定图层
            float depth = cam.depth;

            if (depth > camdepth)
            {
                camdepth = depth;
                topCamera = cam;
            }
        }

        if (topCamera)
        {
            //相机指定图层转换
            int mask = topCamera.cullingMask;

            //相机指定图层数组转换
            int[] layer_out = CalcMaskLayer(mask);

            // Only the lowest layer in the mask is used, and layer 0 is never applied. A mask
            // holding only layer 0 leaves the button as it is.
            if (layer_out != null && layer_out[0] > 0)
            {
                UIUtility.ChangeChildLayer(skipBtn.transform, layer_out[0]);
            }
        }
    }

    /// <summary>
    /// Returns the layer indices set in val in ascending order. A non-positive val, which includes
    /// any mask with bit 31 set, gives null. For example, val 5 gives [0, 2] and val 32 gives [5].
    /// </summary>
    private int[] CalcMaskLayer(int val)
    {
        if (val <= 0)
            return null;

        int[] result = null;

        List<int> maskArr = new List<int>();
        List<int> outArr = new List<int>();

        // Collects the powers of two up to val, and the i > 0 check stops the loop before the int
        // overflows.
        for (int i = 1; i > 0 && i <= val; i *= 2)
        {
            maskArr.Add(i);
        }
        // One extra, larger power gives the search below an upper neighbour for the last entry.
        maskArr.Add(maskArr[maskArr.Count - 1] * 2);

        //递归计算排序 debug用
        RecirsiveCalcMask(val, maskArr, ref outArr);

        //计算出真实值 1,2,4,8等
        for (int i = 0; i < outArr.Count; i++)
        {
            // Turns each power of two back into its bit index, so 32 becomes 5.
            outArr[i] = (int)Mathf.Log(outArr[i], 2);
        }

        result = new int[outArr.Count];
        outArr.CopyTo(result);

        return result;
    }

    /// <summary>
    /// Finds the entry equal to val, or the pair where arr[i] &lt; val &lt; arr[i+1], and recurses
    /// on val - arr[i] before adding arr[i], so smaller powers are added first. For val 5 with
    /// [1,2,4,8], 4 &lt; 5 &lt; 8 matches, the recursion on 1 matches exactly, and the result is
    /// [1, 4].
    /// </summary>
    private void RecirsiveCalcMask(int val, List<int> arr, ref List<int> outArr)
    {
        for (int i = 0; i < arr.Count; i++)
        {
            if (arr[i] == val)
            {
                outArr.Add(val);
                break;
            }
            else if ((uint)arr[i] < val && (uint)arr[i + 1] > val)
            {
                RecirsiveCalcMask(val - arr[i], arr, ref outArr);
                outArr.Add(arr[i]);
            }
        }
    }
}
