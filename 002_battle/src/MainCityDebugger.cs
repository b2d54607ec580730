/*
 * Records each UI show and hide event, with its view id, in a static queue capped at 200 entries.
 * It can format that history as text or report whether the main view is showing. The queue is
 * static, so the history is shared by all instances and outlives this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GameFramework;

public class MainCityDebugger : MonoBehaviour
{

    private enum ViewOp
    {
        Show,
        Active,
        DeActive,
        Hide,
    }

    const int historyMaxCount = 200;
    Action cancel;

    static Queue<FP.Tuple<ViewOp, ViewID>> history = new Queue<FP.Tuple<ViewOp, ViewID>>();

    public static void AddDebugger(GameObject mainCityModel)
    {
        mainCityModel.AddComponent<MainCityDebugger>();
    }

    void addHistory(ViewOp op, ViewID vid)
    {
        var item = FP.Tuple.Create(op, vid);
        // At capacity the oldest entry is dropped first, so the queue never holds more than 200.
        if (history.Count == historyMaxCount)
        {
            history.Dequeue();
        }
        history.Enqueue(item);
    }

    string showHistory()
    {
        var lst = history.ToArray();
        var str = new StringBuilder();
        str.Append("history: ");
        for (int i = 0; i < lst.Length; i++)
        {
            var item = lst[i];
            // Entries print oldest first, for example "history: Show:MainView; Hide:MainView; ".
            str.AppendFormat("{0}:{1}; ", item.p1, item.p2);
        }
        return str.ToString();
    }

    void Awake()
    {
		cancel += UIBaseView.OnShowEventStream.Subscribe(
			(arg1, arg2) =>{
					addHistory(ViewOp.Show, arg1);
			});
		cancel += UIBaseView.OnHideEventStream.Subscribe(
			(arg1, arg2) =>
			{
					addHistory(ViewOp.Hide, arg1);
			});

    }

    void OnDestroy()
    {
        cancel = cancel.DoOnceNull();
    }

    /// <summary>
    /// False when the UI manager or the main view does not exist.
    /// </summary>
    bool isMainCityShowing()
    {
        var uiMgr = UIManager.Instance;

        if (uiMgr == null)
            return false;

        var mainCity = uiMgr.GetView(ViewID.MainView);

        return mainCity != null && mainCity.IsOnShowing;
    }
}
