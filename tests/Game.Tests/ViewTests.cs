using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A screen whose prefab the project does not hold opens as the game opens it: the trial tip's own
    /// Show goes through UIManager, which finds the prefab path in PrefabMap, loads a blank prefab through
    /// AssetManager and adds the screen's view, whose code binds and fills the blank controls; its close
    /// button, clicked, closes it.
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

            // UpdateView writes the stage's time text and title into the labels it bound; the stage drops
            // nothing, so one slot shows without an item.
            CopyTrialService.TrialData data = new CopyTrialService.TrialData();
            data.infoId = 7;
            view.UpdateView(data);
            Assert.Equal("Open all day", view.transform.Find("Bg/Label").GetComponent<UILabel>().text);
            Assert.Equal("trial_title", view.transform.Find("Bg/Title").GetComponent<UISprite>().spriteName);
            Assert.True(container.GetChild(0).gameObject.activeSelf);
            Assert.False(container.GetChild(1).gameObject.activeSelf);

            Assert.True(UICamera.Click(view.transform.Find("BtnClose").gameObject));

            Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIPVETrialTipView));
        }
    }
}
