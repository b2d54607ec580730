/*
 * Plays queued announcement messages as a scrolling marquee, one at a time. The constructor loads
 * the marquee prefab under the parent and hides it. addItem queues a message, keeps at most ten
 * waiting, sorts them by config index and starts playback. playerMsg takes the head of the queue,
 * scrolls it across over 15 seconds and, on finish, resets the label, hides the panel and plays
 * the next. isPlay blocks overlapping playback, and cMsg keeps the message last taken for the
 * click handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ChatService;
using GameFramework;

public class UIMainPmd
{

    /// <summary>
    /// The panel's local y position, reset every time setUiActive runs.
    /// </summary>
    public const int YDelta = 195;
    public GameObject ui;
    private UILabel infoTxt;
    private bool isPlay = false;
    private List<MainMsg.MainMsgResponse> msgList = new List<MainMsg.MainMsgResponse>();

    public UIMainPmd(GameObject parent, string viewID)
    {
        string itemPrefabPath = "Assets/UIPrefab/MainCity/Main/PART_Pmd.prefab";
        // With a null parent, ui and infoTxt stay null: setUiActive returns early, HasDestroyed
        // reports true and addItem drops every message.
        if (parent)
        {
            ui = AssetManager.Instance.LoadRes(itemPrefabPath, typeof(GameObject)) as GameObject;
            // viewID must be a decimal integer string, because int.Parse throws FormatException
            // otherwise.
            UIUtility.AddChildToTarget(parent, ui, true, (ViewID)int.Parse(viewID));
            InitComponent();
            setUiActive(false);
        }
    }

    void InitComponent()
    {
        infoTxt = ui.transform.FindChild("Scroll View/Label").GetComponent<UILabel>();
        UIEventListener.Get(ui.transform.FindChild("BoxCollider").gameObject).onClick = OnClickEvent;
    }

    public void setUiActive(bool isT)
    {
        if (ui == null)
        {
            return;
        }
        ui.SetActive(isT);
        ui.transform.localPosition = new Vector3(0, YDelta, 0);
    }

    public void addItem(MainMsg.MainMsgResponse msg)
    {
        if (msg == null)
        {
            return;
        }
        if (infoTxt == null)
        {
            return;
        }

        // With ten already waiting, the last entry is removed before the new one is added, so at
        // most ten wait. After the previous sort that last entry has the lowest index. The message
        // currently playing is not counted.
        if (msgList.Count >= 10)
        {// 最多只显示10条
            msgList.RemoveAt(msgList.Count - 1);
        }

        ui.SetActive(true);
        msgList.Add(msg);
        // Higher config index plays first. List.Sort is not stable, so messages with equal index
        // may change order.
        msgList.Sort(PmdComparer.instance);
        playerMsg();
    }

    private MainMsg.MainMsgResponse cMsg;

    private void playerMsg()
    {
        // Playback in progress: the new message waits, and the finish callback will pick it up.
        if (isPlay)
        {
            return;
        }

        if (msgList.Count == 0)
        {
            return;
        }
        cMsg = msgList[0];
        msgList.RemoveAt(0);

        isPlay = true;
        ui.SetActive(true);
        infoTxt.text = MainMsgHelper.Instance.getPmdInfo(cMsg, string.Empty);
        // Moves the label to x = -500 minus its width over 15 seconds; a 300-wide label ends at
        // -800.
        TweenPosition tp = TweenPosition.Begin(infoTxt.gameObject, 15, new Vector3(-500 - infoTxt.localSize.x, 0, 0));
        EventDelegate.Callback back = new EventDelegate.Callback(() =>
        {
            // Puts the label back at x = 500 so the next message scrolls in from the same start
            // point.
            infoTxt.gameObject.transform.localPosition = new Vector3(500, 0, 0);
            ui.SetActive(false);
            isPlay = false;
            // Hides the panel first, then recurses. The next message shows it again, or the panel
            // stays hidden when the queue is empty.
            playerMsg();
        });
        tp.SetOnFinished(back);
    }

    public bool HasDestroyed()
    {
        return ui == null;
    }

    void OnClickEvent(GameObject sender)
    {
        CONFIG_mainmsg.PmdCfg cfg = MainMsgHelper.Instance.getPmdCfg(cMsg.id);
        if (cfg == null)
            return;
        // Only config ids 2 and 24 react to a click, by opening the system chat tab. Any other id
        // does nothing.
        if (cfg.id == 2 || cfg.id == 24)
        {//展示招财进宝
            MainChatLogic.ShowMainChatView(eChatType.System);
            return;
        }
    }

    public class PmdComparer : IComparer<MainMsg.MainMsgResponse>
    {
        private PmdComparer()
        {
        }

        public static PmdComparer instance = new PmdComparer();

        /// <summary>
        /// Sorts by config index, descending. If either message has no config, the two compare as
        /// equal.
        /// </summary>
        public int Compare(MainMsg.MainMsgResponse left, MainMsg.MainMsgResponse right)
        {
            CONFIG_mainmsg.PmdCfg leftCfg = MainMsgHelper.Instance.getPmdCfg(left.id);
            CONFIG_mainmsg.PmdCfg rightCfg = MainMsgHelper.Instance.getPmdCfg(right.id);
            if (leftCfg == null || rightCfg == null)
                return 0;
            if (leftCfg.index > rightCfg.index)
                return -1;
            else if (leftCfg.index < rightCfg.index)
                return 1;
            else
                return 0;
        }
    }

}
