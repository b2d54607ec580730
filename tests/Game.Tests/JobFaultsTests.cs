using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs that went wrong as a new user ran them from the main city.</summary>
    [Collection("Game")]
    public class JobFaultsTests
    {
        static GameObject LoginRewardDot()
        {
            return ModesTests.FindIn(UIManager.Instance.GetView(ViewID.UI_MainViewNew).transform, "BtnLoginReward").Find("HotPoint").gameObject;
        }

        // Red points: the server's push (command 165) adds the activity red point (id 50 in the red point table, the main
        // view's login-reward button) and the feedback reply's (37), then deletes the first: the login-reward dot goes
        // off, and stays off when the return to the city (MainCityOpenWindow) replays the red points kept.
        [Fact]
        public void ADeletedRedPointGoesOffAndStaysOffOnTheReturnToTheCity()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                RedPoint.RedPointPushMsg added = new RedPoint.RedPointPushMsg();
                added.modification = new RedPoint.RedPointModification { version = 1 };
                RedPoint.RedPoint activity = new RedPoint.RedPoint { type = 50 };
                activity.functionIdList.Add("1");
                added.modification.newlyAddedRedPoints.Add(activity);
                added.modification.newlyAddedRedPoints.Add(new RedPoint.RedPoint { type = 37 });
                s.Socket.Push((MsgDef.Command)165, added);
                s.StepUntil(() => InterLayer.RedPointDataSync.Instance.Version == 1);
                Assert.True(LoginRewardDot().activeSelf);

                RedPoint.RedPointPushMsg deleted = new RedPoint.RedPointPushMsg();
                deleted.modification = new RedPoint.RedPointModification { version = 2 };
                deleted.modification.deletedRedPoints.Add(activity);
                s.Socket.Push((MsgDef.Command)165, deleted);
                s.StepUntil(() => InterLayer.RedPointDataSync.Instance.Version == 2);
                Assert.False(LoginRewardDot().activeSelf);

                bool recovered = false;
                MainCityOpenWindow.BackMainSceen(() => recovered = true);
                s.StepUntil(() => recovered && UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));
                Assert.False(LoginRewardDot().activeSelf);
            }
        }
    }
}
