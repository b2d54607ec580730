/*
 * Chooses which assistant suggestion to show from the event-ID list on AssistanceDataHolder's
 * stream, and opens the screen matching it. The current event is the first ID in the sampled list
 * that is not yet in the static ignore list. GetEventAndIgnore consumes that ID by adding it to
 * the ignore list, and when it was the list's last entry, asks the holder to fire the stream
 * again. ResetIgnoreEvents, called by the holder on logout, battle finish and sweep finish, makes
 * every ID eligible again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CONFIG_Assistant;
using FRP;
using UIEventSystem;
using GameFramework;

namespace UIMainView
{
    public class AssistantMgr
    {
        /// <summary>
        /// IDs already handled; shared by all callers and cleared only by ResetIgnoreEvents.
        /// </summary>
        private static List<Assistant.EventID> ignoreEvents = new List<Assistant.EventID>();
        public static Assistant.EventID GetEventAndIgnore()
        {
            // Starts false so getCurEvent can report whether the returned ID sits at the end of
            // the list. Example: with list [Sign, GetItem, DailyQuest] and Sign ignored, the call
            // returns GetItem with lastEvent false; the next call returns DailyQuest at index 2 of
            // 3, sets lastEvent and triggers refresh.
            var lastEvent = false;
            var eventId = getCurEvent(ref lastEvent);
            if (eventId != Assistant.EventID.Invaild
                && !ignoreEvents.Contains(eventId))
            {
                ignoreEvents.Add(eventId);
            }


            if (lastEvent)
            {
                AssistanceDataHolder.refresh();
            }
            return eventId;
        }
        static Assistant.EventID  getCurEvent()
        {
            // Passing true means the flag never changes, giving a plain lookup that neither
            // consumes nor refreshes.
            var lastEvent=true;
            return getCurEvent(ref lastEvent);
        }
        static Assistant.EventID getCurEvent(ref bool lastEvent)
        {
            // Sample takes the stream's current list; null, an empty list or a list whose IDs are
            // all ignored all give Invaild.
            var l = AssistanceDataHolder.IDStream.Sample();
            if (l == null) return Assistant.EventID.Invaild;

            var cnt=l.Count;
            for (var i = 0; i < cnt; i++)
            {
                var evId=l[i];

                if (!ignoreEvents.Contains(evId))
                {
                    // Only ever flips false to true, and only when the match is the final entry.
                    if(!lastEvent)
                        if (i == cnt - 1)
                            lastEvent = true;

                    return evId;
                }
                
            }


            return Assistant.EventID.Invaild;
        }

        public static bool isAssistantViewVisable()
        {
            try

            {
                Assistant.EventID eventId=getCurEvent();
                return eventId!=Assistant.EventID.Invaild;
            }
            catch (Exception ex)
            {
            	GameDebug.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Invaild and IDs with no case do nothing. Both equipment IDs share one branch: the bool
        /// says which one was chosen, and the extra value comes from the holder's current data for
        /// that ID.
        /// </summary>
        public static void AssistantFuncCallback(Assistant.EventID eventId)
        {
            switch (eventId)
            {
                case Assistant.EventID.Sign:
                    UISignLogic.RequestShowSign();
                    break;
                case Assistant.EventID.GetItem:
                    GambleCity.instance.Show();
                    break;
                case Assistant.EventID.HeroAdvance:
                    RoleLogic.ShowForAssistantUpgradeStar();
                    break;
                case Assistant.EventID.TakeUpEquip:
                    RoleLogic.ShowForAssistantWearEquip();
                    break;
                case Assistant.EventID.DailyQuest:
                    TaskView.Show();
                    break;
                case Assistant.EventID.UpdateSkill:
                    RoleLogic.ShowForAssistantUpgradeSkill();
                    break;
                case Assistant.EventID.HeroLevelUp:
                    FastUpgradeLogic.ShowMinimumExpHero();
                    break;
                case Assistant.EventID.GotoCopy:
                    MainCopyLogic.ShowNormalCopyView();
                    break;
                case Assistant.EventID.GotoTaoist:
                    TaoistMagic.TaoistDataMgr.TaoistLogic.ShowTaoistView();
                    break;
                case Assistant.EventID.FixEquipUp:
                case Assistant.EventID.FixEquipAdvance:
                    var dt = AssistanceDataHolder.Instance.get();

                    FixEquipMainLogic.Instance.Show(eventId == Assistant.EventID.FixEquipUp, dt.GetParam(eventId));
                    break;
            }
        }

        public static void ResetIgnoreEvents()
        {
            ignoreEvents.Clear();
        }

        public static void ShowAssitanceView()
        {
            UIEventMgr.Raise(EntranceEvent.Entrance.ToString(), ViewID.AssistantView);
            AssistantView.Show(AssistantFuncCallback);
        }


        public static string CurrentFuncTip
        {
            get
            {
                // Peeks without adding to the ignore list, so reading the tip repeatedly shows the
                // same title; it is empty when the event has no config row.
                var eventId = getCurEvent();
                var assist = Assistant.GetByKey(eventId);
                if (assist != null)
                {
                    return assist.Title;
                }
                return string.Empty;
            }
        }

        public static void GoToCurrentFunc()
        {
            // The ID is consumed before the config check, so an event without a config row is
            // still ignored and nothing opens.
            var eventId = GetEventAndIgnore();

            var assist = Assistant.GetByKey(eventId);
            if (assist != null)
            {
                AssistantFuncCallback(eventId);
            }
        }
    }
}
