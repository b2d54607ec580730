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
        // login view. Then, as a user goes on: the account and password typed into the login view's inputs
        // and its confirm button's click send LOGIN_PLATFORM to the login server the version step named
        // (the stand-in); the reply's account and last zone (the stand-in itself) are kept and the login
        // view closes. The view hides the inputs and the confirm button (SDK login only), so
        // UICamera.Click cannot reach the button: the test runs the click it is bound to. (One test: a
        // second start to the login screen in the same process does not get past the update view.)
        [Fact]
        public void MainWithTheServerStandInReachesTheLoginScreenAndLogsIn()
        {
            string[] keys = { "GAME_SOCKET_ADDRESS", "GAME_SOCKET_PORT", "GAME_HTTP_HOST", "GAME_HTTP_PORT" };
            string[] saved = Array.ConvertAll(keys, Environment.GetEnvironmentVariable);
            IDisposable[] servers = Player.ScenePlayer.StartServer();
            GameServer.SocketServer socket = (GameServer.SocketServer)servers[1];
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

                AccountLogin.ZoneInfo zone = new AccountLogin.ZoneInfo();
                zone.zoneId = 7;
                zone.zoneName = "zone7";
                zone.serverIp = "127.0.0.1";
                zone.port = socket.Port.ToString();
                zone.isOpen = 1;
                AccountLogin.AccountLoginResponse platform = new AccountLogin.AccountLoginResponse();
                platform.loginType = AccountLogin.eAccountLoginType.LOGIN_BY_USER;
                platform.resultType = AccountLogin.eLoginResultType.LOGIN_RESULT_SUCCESS;
                platform.account = new SDKVerify.AccountInfo();
                platform.account.accountId = "player1";
                platform.account.password = "secret";
                platform.lastZone = zone;
                platform.zoneList.Add(zone);
                socket.SetReply(MsgDef.Command.LOGIN_PLATFORM, platform);

                UILoginAndRegistView login = UIManager.Instance.GetView(ViewID.UILoginAndRegist) as UILoginAndRegistView;
                login.m_name.GetComponent<UIInput>().value = "player1";
                login.m_passwd.GetComponent<UIInput>().Insert("secret");
                UIEventListener.Get(login.m_confirmBtn).onClick(login.m_confirmBtn);
                StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UILoadGame));
                Assert.Equal("player1", GameController.Instance().AccountData.accountId);
                Assert.Equal(7, ZoneListMgr.instance.LastZone.zoneId);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UILoginAndRegist));

                // The load-game view's button connects to the last zone and sends the game login; its
                // reply (no plot progress) enters the main city: the version checked against the client's
                // table, the server time offset kept, the load-game view closed and the prologue scene
                // ("xuzhang") loaded behind the scene loading view, which then closes.
                GameLogin.GameLoginResponse game = new GameLogin.GameLoginResponse();
                game.resultType = GameLogin.eLoginResultType.LOGIN_RESULT_SUCCESS;
                game.serverTime = 1700000000000L;
                game.version = "1.0.0";
                SetLoginGameCaught(socket, game);
                UILoadGameView loadGame = UIManager.Instance.GetView(ViewID.UILoadGame) as UILoadGameView;
                Assert.True(UICamera.Click(loadGame.transform.FindChild("LoadGameBtn").gameObject));
                StepUntil(() => s_GameLogin != null && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "xuzhang");

                Assert.Equal("player1", s_GameLogin.accountId);
                Assert.Equal("secret", s_GameLogin.password);
                Assert.Equal(7, s_GameLogin.zoneId);
                Assert.Equal(GameLogin.eGameLoginType.GAME_SERVER, s_GameLogin.loginType);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UILoadGame));
                StepUntil(() => !UIManager.Instance.IsOnShowing(ViewID.UI_loading));
                long span = game.serverTime - (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                Assert.InRange(TimeUtil.m_lSpan, span - 60000, span + 60000);
            }
            finally
            {
                foreach (IDisposable server in servers) server.Dispose();
                for (int i = 0; i < keys.Length; i++) Environment.SetEnvironmentVariable(keys[i], saved[i]);
            }
        }

        static volatile GameLogin.GameLoginRequest s_GameLogin;

        // Keeps the game login request the stand-in receives, and answers it with the reply.
        static void SetLoginGameCaught(GameServer.SocketServer socket, GameLogin.GameLoginResponse reply)
        {
            s_GameLogin = null;
            socket.SetReply(MsgDef.Command.LOGIN_GAME, reply);
            System.Threading.Thread watch = new System.Threading.Thread(() =>
            {
                foreach (request.Request req in socket.Requests.GetConsumingEnumerable())
                {
                    if (req.header.command == MsgDef.Command.LOGIN_GAME)
                    {
                        s_GameLogin = ProtoBuf.Serializer.Deserialize<GameLogin.GameLoginRequest>(new System.IO.MemoryStream(req.body.serialized_content));
                        return;
                    }
                }
            });
            watch.IsBackground = true;
            watch.Start();
        }

        static void StepUntil(Func<bool> done, bool check = true)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < (check ? 30 : 5))
            {
                FrameLoop.Step();
                System.Threading.Thread.Sleep(1);
            }
            if (check) Assert.True(done());
        }
    }
}
