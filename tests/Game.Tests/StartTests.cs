using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        // The start as the engine does it: the first scene's Main object, then frames. Launch sends
        // "GameStartUpSuccess", whose command registers the runtime commands, removes both start-up
        // commands and adds the asset and view managers.
        [Fact]
        public void MainStartsTheFrameworkAndItsManagers()
        {
            FrameLoop.Reset();
            Player.ScenePlayer.BuildScene("Main");
            Assert.True(AppFacade.Instance.HasCommand("GameStartUpSuccess"));

            for (int i = 0; i < 3; i++) FrameLoop.Step();

            Assert.False(AppFacade.Instance.HasCommand("GameStartUpSuccess"));
            Assert.False(AppFacade.Instance.HasCommand("GameStartUpFail"));
            Assert.True(AppFacade.Instance.HasCommand("NetworkEvent"));
            Assert.NotNull(AppFacade.Instance.GetManager<AssetManager>("AssetManager"));
            Assert.NotNull(AppFacade.Instance.GetManager<UIManager>("ViewManager"));
            Assert.NotNull(AppFacade.Instance.GetManager<NetworkManager>("NetworkManager"));
        }
    }
}
