/*
 * Keeps the back-navigation stack of open views for each game scene, so it can be stashed when a
 * scene is left and rebuilt on return. SaveCurrentShowViews drains the live back sequence from
 * UIBaseManager into a stack keyed by scene. RecoverShowingViews moves that stack back and reopens
 * the views through ShowViewsForStack. An optional one-shot callback from SetRecoverEvent runs
 * after recovery, but saving clears it, so register it after the save.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace GameFramework
{
    public class UIManager : UIBaseManager
    {

        /// <summary>
        /// Hides the base Instance; it is resolved lazily from AppFacade under the "ViewManager"
        /// key and then cached.
        /// </summary>
        public static new UIManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = AppFacade.Instance.GetManager<UIManager>("ViewManager");
                }
                return m_Instance;
            }
        }
        /// <summary>
        /// One-shot callback, invoked and cleared by RecoverShowingViews and also cleared by
        /// SaveCurrentShowViews.
        /// </summary>
        private Action m_RecoverEvent;

        private static UIManager m_Instance;


        //界面切换时储存的界面信息
        private Dictionary<GameSceneType, Stack<BackViewSequenceData>> m_RecoverViewStackList = new Dictionary<GameSceneType, Stack<BackViewSequenceData>>();

        /// <summary>
        /// Empties the base-class view collections when the component is destroyed.
        /// </summary>
        void OnDestroy()
        {
            m_AllViews.Clear();
            m_ShownViews.Clear();
            m_BackSequence.Clear();
        }

        protected override void OnCreateManager()
        {
            base.OnCreateManager();
            m_MaskAtlas = UIAtlasUtil.Create("Assets/Common/Core.prefab");
            m_MaskName = "bg_MengBan";

            m_DefaultViewId = ViewID.UI_MainViewNew;
        }

        /// <summary>
        /// 储存当前界面信息
        /// </summary>
        public void SaveCurrentShowViews(GameSceneType sceneType)
        {
            // With an empty back sequence, any stack saved earlier for this scene is kept
            // unchanged.
            if (m_BackSequence.Count > 0)
            {
                Stack<BackViewSequenceData> recoverStack;
                if (m_RecoverViewStackList.ContainsKey(sceneType))
                {
                    m_RecoverViewStackList.TryGetValue(sceneType, out recoverStack);
                    recoverStack.Clear();
                }
                else
                {
                    recoverStack = new Stack<BackViewSequenceData>();
                    m_RecoverViewStackList.Add(sceneType, recoverStack);
                }
                // Popping from one stack and pushing onto another reverses the order: a back
                // sequence A,B,C with C on top is saved with A on top, and recovery reverses it
                // again so C is on top once more.
                while (m_BackSequence.Count > 0)
                {
                    BackViewSequenceData recoverData = m_BackSequence.Pop();
                    recoverStack.Push(recoverData);
                }
            }
            m_RecoverEvent = null;
        }

        /// <summary>
        /// 根据int字符串恢复界面显示
        /// </summary>
        /// <param name="sceneType"></param>
        public void RecoverShowingViewsByInt(string sceneType)
        {
            // int.Parse throws on non-numeric text, and the cast does not check that the value is
            // a defined GameSceneType.
            RecoverShowingViews((GameSceneType)int.Parse(sceneType));
        }

        /// <summary>
        /// 恢复界面显示
        /// </summary>
        /// <param name="sceneType"></param>
        public void RecoverShowingViews(GameSceneType sceneType)
        {
            Stack<BackViewSequenceData> recoverStack = null;
            if (m_RecoverViewStackList.ContainsKey(sceneType))
            {
                m_RecoverViewStackList.TryGetValue(sceneType, out recoverStack);
            }
            // Recovery drains the saved stack, so a second recover without a new save only runs
            // the callback and sends the message.
            if (recoverStack != null && recoverStack.Count > 0)
            {
                m_BackSequence.Clear();
                while (recoverStack.Count > 0)
                {
                    BackViewSequenceData recoverData = recoverStack.Pop();
                    m_BackSequence.Push(recoverData);
                }
                ShowViewsForStack();
            }

            if (this.m_RecoverEvent != null)
            {
                this.m_RecoverEvent();
            }
            this.m_RecoverEvent = null;

            // Sent on every call, whether or not any views were restored.
            this.appFacade.SendMessageCommand("UIViewRecovered", sceneType);
        }

        /// <summary>
        /// 设置恢复界面函数的事件
        /// </summary>
        public void SetRecoverEvent(Action recoverEvent)
        {
            this.m_RecoverEvent = recoverEvent;
        }

        /// <summary>
        /// 清除界面管理
        /// </summary>
        public void CleanStackViewList()
        {
            // Drops the saved stacks for all scenes.
            m_RecoverViewStackList.Clear();
            ClearSeqPopupList();
        }
    }
}
