/*
 * Shows a speech bubble above an existing plot role for sayDelayTime, then removes it; a
 * non-instant step then moves the plot on, and the return value is cfg.isInstant. The bubble
 * prefab follows the role's facing, and its screen position is projected from the role's "upper"
 * child.
 */
using GameFramework;
using System;
using UnityEngine;

class PlotSpeakHandler : PlotEventHandler
{
    public PlotSpeakHandler(PlotEventContainer container) : base(container) { }

    public override bool ExecutePlot(PlotCfg cfg)
    {
        PlotPlayMgr mgr = PlotPlayMgr.instance;
        string modelId = cfg.modelId;
        string modelMark = cfg.modelMark;
        int sayDelayTime = cfg.sayDelayTime;
        string sayText = cfg.sayText;
        string roleKey = mgr.GetPlotInfoKey(modelId, modelMark);

        if (!mgr.RoleInCreateList(roleKey))
        {
            UnityEngine.Debug.Log("人物说话：没有找到有效数据" + modelId + "_" + modelMark);
            return true;
        }

        PlotModelInfo roleModelInfo = mgr.GetPlotModelInfo(roleKey);
        if (roleModelInfo == null) return true;
        GameObject go;
        // Only eDirection.Right picks the right-hand bubble; every other value gets the left one.
        if (roleModelInfo.modelDictionary == eDirection.Right)
        {
            GameObject resObj;
            string popupSayPath = "Assets/UIPrefab/MainCity/Plot/UI_Bubble_Right.prefab";
            resObj = PlotUtils.LoadRes(popupSayPath, typeof(GameObject)) as GameObject;
            go = GameUtil.AddChild(UnityEngine.GameObject.Find("UI Root"), resObj);
        }
        else
        {
            GameObject resObj;
            string popupSayPath = "Assets/UIPrefab/MainCity/Plot/UI_Bubble_Left.prefab";
            resObj = PlotUtils.LoadRes(popupSayPath, typeof(GameObject)) as GameObject;
            go = GameUtil.AddChild(UnityEngine.GameObject.Find("UI Root"), resObj);
        }



        GameObject nativePosObj = roleModelInfo.modelObject.transform.Find("upper").gameObject;
        Vector3 pos3D = nativePosObj.transform.position;

        // The anchor is raised 0.8 world units and projected to screen space by the main camera; z
        // is zeroed so only screen x and y carry into the UI camera's world point.
        pos3D.y += 0.8f;
        Vector3 tempPos1 = UnityEngine.Camera.main.WorldToScreenPoint(pos3D);
        tempPos1.z = 0;
        Vector3 tempPos2 = UICamera.currentCamera.ScreenToWorldPoint(tempPos1);
        go.transform.position = tempPos2;

        go.transform.Find("Text").GetComponent<UILabel>().text = sayText;

        bool isInstant = cfg.isInstant;
        Action action = () =>
        {
            if (go)
            {
                // SetActive(false) hides the bubble at once, since Destroy takes effect later in
                // the frame.
                go.SetActive(false);
                UnityEngine.Object.Destroy(go);
            }
            if (!isInstant)
            {
                mgr.ExecutePlot();
            }
        };
        // sayDelayTime is passed without scaling, unlike the effect handler's delay, which is
        // divided by 1000.
        MultiTasks.AsynUITask.Run(sayDelayTime, action);
        PlotPlayMgr.instance.AddAction(action);
        return isInstant;
    }

    public override int GetActionType()
    {
        return (int)eActionType.Speak;
    }
}
