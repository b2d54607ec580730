using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A screen whose prefab the project does not hold opens as the game opens it: the trial tip's own
    /// Show goes through UIManager, which finds the prefab path in PrefabMap, loads a blank prefab through
    /// AssetManager and adds the screen's view; its close button, clicked, closes it.
    /// </summary>
    public class ViewTests
    {
        [Fact]
        public void TrialTipOpensFromMissingPrefabAndItsCloseButtonClosesIt()
        {
            FrameLoop.Reset();
            if (!AssetManager.Instance)
            {
                AppFacade.Instance.AddManager<AssetManager>("AssetManager");
            }
            if (!UIManager.Instance)
            {
                AppFacade.Instance.AddManager<UIManager>("ViewManager");
            }

            UIPEVTrialTipView view = UIPEVTrialTipView.Show();
            FrameLoop.Step();

            Assert.NotNull(view);
            Assert.True(UIManager.Instance.IsOnShowing(ViewID.UIPVETrialTipView));
            Assert.Equal(UIViewType.PopUp, view.ViewType);
            Assert.Same(UIManager.Instance.GetTargetRoot(UIViewType.PopUp), view.transform.parent);
            // OnBindViewElements filled the reward list with nine hidden icons.
            Transform container = view.transform.Find("Bg/Scroll View/Container");
            Assert.Equal(9, container.childCount);
            Assert.False(container.GetChild(0).gameObject.activeSelf);

            Assert.True(UICamera.Click(view.transform.Find("BtnClose").gameObject));

            Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIPVETrialTipView));
        }
    }
}
