/*
 * Fetches the guidance progress saved on the server, stores it, and asks the server to grant
 * guidance items. Init registers a logout listener that clears the cached UserID. GetProgress
 * skips the request when that cached id matches the current main role. SetProgress and the success
 * path of GetVerifyProgress run the same steps in the same order: save the progress, init the
 * guidance manager with GuideSupporter, shut it down, then preload guidance. A failed fetch clears
 * UserID, so a later GetProgress sends the request again.
 */
using System;

using GameFramework;

namespace CONFIG_Guidance
{
	public static class GuidanceNet
	{
		private static string UserID = null;

		/// <summary>
		/// Built only on the first Init; later calls pass this same delegate to Register instead of
		/// a new closure.
		/// </summary>
		private static Action<string, object> logoutHandler;

		public static void Init()
		{
			string changeLoginWnd = Main.GameMainEvent.OnLogout.ToString();
			if(logoutHandler == null)
			{
				logoutHandler = (string arg1, object arg2) =>
				{
					// The handler checks the event name itself and clears the cached id only for
					// the logout event.
					if (arg1.Equals(Main.GameMainEvent.OnLogout.ToString()))
						UserID = null;
				};
			}
			UIEventSystem.UIEventMgr.Register (changeLoginWnd, logoutHandler);
		}
			
		public static void SetProgress(GuidanceService.GuidanceResponse response)
		{
			// A null response is ignored entirely, unlike the GetVerifyProgress callback, which
			// still reinitialises and preloads guidance.
			if (response == null)
				return;

            AllPlayData.SaveGuidanceProgress(response.savedProgress);
            GuidanceImpl.GuidanceMgr.instance.init(GuideSupporter.Instance);
            GuidanceImpl.GuidanceMgr.instance.ShutDown();
            Guidance.PreLoad();
        }

        public static void GetProgress(Action onFinished)
        {
            // Progress for this user was already requested, so the callback runs at once with no
            // network call.
            if (UserID != null && UserID.Equals(NSGameData.GameData.MainRole.UserId))
            {
                onFinished.DoOnceNull();
                return;
            }
            // The id is cached before the reply arrives, so a second GetProgress during the
            // request also takes the early return; the error callback undoes this.
            UserID = NSGameData.GameData.MainRole.UserId;

            GetVerifyProgress(onFinished);
        }

        public static void GetVerifyProgress(Action onFinished)
        {
            // Shared by the success and error callbacks, which each pass it through DoOnceNull and
            // store the result back here.
            var savedAct = onFinished;

            GuidanceService.GuidanceRequest request = new GuidanceService.GuidanceRequest();
            request.requestType = GuidanceService.GuidanceRequest.GuidanceRequestType.GET_SAVED_PROGRESS;

            RequestSender.SendMessage<GuidanceService.GuidanceRequest, GuidanceService.GuidanceResponse>(
                MsgDef.Command.GUIDANCE_MSG,
                request,
                (int cmd, int seqID, GuidanceService.GuidanceResponse response) =>
            {
                // With a null response, saving is skipped but the manager is still reinitialised
                // and guidance preloaded before the callback runs.
                if (response != null)
                {
                    AllPlayData.SaveGuidanceProgress(response.savedProgress);
                }
				GuidanceImpl.GuidanceMgr.instance.init(GuideSupporter.Instance);
                GuidanceImpl.GuidanceMgr.instance.ShutDown();
                Guidance.PreLoad();

                savedAct = savedAct.DoOnceNull();
            },
            (int code, string msg) =>
            {
                // Clearing the cache lets the next GetProgress retry the request.
                UserID = null;
                savedAct = savedAct.DoOnceNull();
            });
        }

        public static void GiveItem(int giveActionId)
        {
            GuidanceService.GuidanceRequest request = new GuidanceService.GuidanceRequest();
            request.requestType = GuidanceService.GuidanceRequest.GuidanceRequestType.GIVE_ITEM;
            request.giveActionId = giveActionId;

            RequestSender.SendMessage<GuidanceService.GuidanceRequest, GuidanceService.GuidanceResponse>(
                MsgDef.Command.GUIDANCE_MSG,
                request,
                (int cmd, int seqID, GuidanceService.GuidanceResponse response) =>
                {
                    // The tip is logged only when the server marked it as set; nothing else in the
                    // response is used.
                    if (response != null && response.tipSpecified)
                    {
                        GameDebug.LogWithFormat(GameDebug.LogLevel.INFO, response.tip);
                    }
                },
                (int code, string msg) =>
                {
                    GameDebug.LogWithFormat(GameDebug.LogLevel.INFO, "failed to give item!");
                });
        }
    }

}
