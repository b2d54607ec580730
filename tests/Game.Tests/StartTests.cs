using System;
using System.Diagnostics;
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
    

        // The README's start with the server stand-in: the resource check shows the update view, the
        // version request goes over HTTP to the stand-in, extraction and the CSV check end, and
        // GameController.FirstLogin closes the update view and shows the login background and the
        // login view.
        [Fact]
        public void MainWithTheServerStandInReachesTheLoginScreen()
        {
            string[] keys = { "GAME_SOCKET_ADDRESS", "GAME_SOCKET_PORT", "GAME_HTTP_HOST", "GAME_HTTP_PORT" };
            string[] saved = Array.ConvertAll(keys, Environment.GetEnvironmentVariable);
            IDisposable[] servers = Player.ScenePlayer.StartServer();
            try
            {
                FrameLoop.Reset();
                Player.ScenePlayer.BuildScene("Main");
                Stopwatch clock = Stopwatch.StartNew();
                while ((UIManager.Instance == null || !UIManager.Instance.IsOnShowing(ViewID.UILoginAndRegist)) && clock.Elapsed.TotalSeconds < 30)
                {
                    FrameLoop.Step();
                    System.Threading.Thread.Sleep(1);
                }

                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UILoginAndRegist));
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UILoginBackGound));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIUpdate));
            }
            finally
            {
                foreach (IDisposable server in servers) server.Dispose();
                for (int i = 0; i < keys.Length; i++) Environment.SetEnvironmentVariable(keys[i], saved[i]);
            }
        }
    }
}
