using System;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        // The start as the engine does it: the first scene's Main object, then frames. Launch sends
        // "GameStartUpSuccess", whose command registers the runtime commands, removes both start-up
        // commands and adds the asset and view managers; the start goes on to the login screen.
        [Fact]
        public void MainStartsTheFrameworkAndItsManagers()
        {
            using (GameSession.AtLoginScreen())
            {
                Assert.False(AppFacade.Instance.HasCommand("GameStartUpSuccess"));
                Assert.False(AppFacade.Instance.HasCommand("GameStartUpFail"));
                Assert.True(AppFacade.Instance.HasCommand("NetworkEvent"));
                Assert.NotNull(AppFacade.Instance.GetManager<AssetManager>("AssetManager"));
                Assert.NotNull(AppFacade.Instance.GetManager<UIManager>("ViewManager"));
                Assert.NotNull(AppFacade.Instance.GetManager<NetworkManager>("NetworkManager"));
            }
        }

        // The README's start with the server stand-in, as a user goes on from it: the version checked over HTTP,
        // the update view, then GameController.FirstLogin shows the login background and login view. The account
        // and password typed into the login view and its confirm button's click send LOGIN_PLATFORM (the view
        // hides its inputs and button while only SDK login is active, so the click they are bound to runs); the
        // reply's account and last zone are kept and the load-game view shows. Its button sends LOGIN_GAME to that
        // zone; the role's data synced before the reply (name, level) shows on the main city's main view.
        [Fact]
        public void AUserLogsInFromTheLoginScreenAndEntersTheMainCityOnTheirRole()
        {
            using (GameSession s = GameSession.AtLoginScreen())
            {
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UILoginBackGound));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIUpdate));

                s.LogIn("player1", "secret", 7);
                Assert.Equal("player1", GameController.Instance().AccountData.accountId);
                Assert.Equal(7, ZoneListMgr.instance.LastZone.zoneId);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UILoginAndRegist));

                s.AnswerGameLoginWithRole("player1", "Hero1", 12, 7);
                s.ClickLoadGame();
                s.StepUntilMainCity();

                GameLogin.GameLoginRequest login = s.Request<GameLogin.GameLoginRequest>(MsgDef.Command.LOGIN_GAME);
                Assert.Equal("player1", login.accountId);
                Assert.Equal("secret", login.password);
                Assert.Equal(7, login.zoneId);
                Assert.Equal(GameLogin.eGameLoginType.GAME_SERVER, login.loginType);
                MainViewNew main = (MainViewNew)UIManager.Instance.GetView(ViewID.UI_MainViewNew);
                Assert.Equal("Hero1", main.transform.Find("LabelName").GetComponent<UILabel>().text);
                Assert.Equal("12", main.transform.Find("LabelLevel").GetComponent<UILabel>().text);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UILoadGame));
                long span = 1700000000000L - (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                Assert.InRange(TimeUtil.m_lSpan, span - 60000, span + 60000);
            }
        }

        // An account with no role in the zone: the game login answers EMPTY_USER, the role creation scene opens
        // its view, a random name is asked for the chosen sex and typed in, and the create button sends the
        // game login again as CREATE_ROLE with that name. The server syncs the new role and answers with no plot
        // progress, so the prologue scene plays the prologue story to its end; the first battle (story battle
        // 110000: the role and four heroes against copy 110000's two waves, the role with the story's Sword at level 1,
        // whose skill is 9001_1) is fought by the AI to the win, which goes straight to the main city, and the
        // prologue's save reaches the server with the next request.
        [Fact]
        public void ANewAccountCreatesItsRoleAndGoesThroughThePrologueAndTheFirstBattleToTheMainCity()
        {
            using (GameSession s = GameSession.AtLoginScreen())
            {
                s.LogIn("player2", "secret", 7);
                GameLogin.GameLoginResponse empty = new GameLogin.GameLoginResponse();
                empty.resultType = GameLogin.eLoginResultType.LOGIN_RESULT_EMPTY_USER;
                s.Reply(MsgDef.Command.LOGIN_GAME, empty);
                RandomNameService.RandomNameResponse name = new RandomNameService.RandomNameResponse();
                name.resultType = RandomNameService.ResultType.RESULT_SUCCEED;
                name.name = "Rand1";
                s.Reply(MsgDef.Command.RANDOM_NAME, name);
                s.ClickLoadGame();

                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.CreateRole));
                Assert.Equal("xuanren", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
                CreateRoleView view = (CreateRoleView)UIManager.Instance.GetView(ViewID.CreateRole);
                UIInput input = view.transform.Find("offset/Btm/Input").GetComponent<UIInput>();
                UIButton create = view.transform.Find("offset/Right/CreateBtn").GetComponent<UIButton>();
                s.StepUntil(() => input.value == "Rand1" && create.enabled);
                Assert.Equal("player2", s.Request<RandomNameService.RandomNameRequest>(MsgDef.Command.RANDOM_NAME).accountId);

                GameLogin.GameLoginResponse created = new GameLogin.GameLoginResponse();
                created.resultType = GameLogin.eLoginResultType.SUCCESS;
                created.loginType = GameLogin.eGameLoginType.CREATE_ROLE;
                created.version = "1.0.0";
                s.AnswerGameLoginWithRole("player2", "Rand1", 1, 7, created);
                object settled = null;
                string battleScene = null, magicSkill = null;
                int copy = 0;
                Action stop = UIEventSystem.UIEventMgr.Register(battle.BattleEnums.eBattleStatus.Settle.ToString(), (type, status) =>
                {
                    settled = status;
                    battleScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
                    copy = battle.BattleInfo.Instance.CopyID;
                    magicSkill = battle.PlayerMgr.Instance.GetMainPlayer().skillControl.GetSkillWithType(battle.SkillType.MagicSkill).SkillId;
                });
                try
                {
                    Assert.True(UICamera.Click(create.gameObject));
                    s.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "xuzhang");
                    s.StepUntil(() => PlotPlayMgr.instance.IsPlotComplete("prologue"));
                    s.StepUntilMainCity();
                }
                finally
                {
                    stop();
                }

                GameLogin.GameLoginRequest request = s.Request<GameLogin.GameLoginRequest>(MsgDef.Command.LOGIN_GAME);
                Assert.Equal(GameLogin.eGameLoginType.CREATE_ROLE, request.loginType);
                Assert.Equal("Rand1", request.nick);
                Assert.Equal("player2", request.accountId);
                Assert.Equal("Rand1", NSGameData.GameData.GetUserDataByDataHolder().UserName);
                Assert.Equal("201801", battleScene);
                Assert.Equal(110000, copy);
                Assert.Equal("9001_1", magicSkill);
                Assert.Equal(battle.BattleEnums.eBattleStatus.Win, settled);
                s.StepUntil(() => s.PlotProgressSent().Count > 0);
                PlotView.PlotProgress saved = Assert.Single(s.PlotProgressSent());
                Assert.Equal("prologue", saved.PlotID);
                Assert.Equal(-1, saved.Progress);
            }
        }

        // A refused account login: the reply's error shows in a message box, the login view stays, and no game
        // login is sent.
        [Fact]
        public void AWrongPasswordShowsTheLoginErrorAndStaysOnTheLoginScreen()
        {
            using (GameSession s = GameSession.AtLoginScreen())
            {
                AccountLogin.AccountLoginResponse refused = new AccountLogin.AccountLoginResponse();
                refused.loginType = AccountLogin.eAccountLoginType.ACCOUNT_LOGIN;
                refused.resultType = AccountLogin.eLoginResultType.FAIL;
                refused.error = "wrong password";
                s.Reply(MsgDef.Command.LOGIN_PLATFORM, refused);

                UILoginAndRegistView login = (UILoginAndRegistView)UIManager.Instance.GetView(ViewID.UILoginAndRegist);
                login.m_name.GetComponent<UIInput>().value = "player1";
                login.m_passwd.GetComponent<UIInput>().Insert("nope");
                UIEventListener.Get(login.m_confirmBtn).onClick(login.m_confirmBtn);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));

                Assert.Equal("player1", s.Request<AccountLogin.AccountLoginRequest>(MsgDef.Command.LOGIN_PLATFORM).account.accountId);
                UIMsgBox box = (UIMsgBox)UIManager.Instance.GetView(ViewID.UIMsgBox);
                Assert.Contains(box.GetComponentsInChildren<UILabel>(true), l => l.text == "wrong password");
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UILoginAndRegist));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UILoadGame));
                Assert.Equal(0, s.Count(MsgDef.Command.LOGIN_GAME));
                Assert.True(UICamera.Click(box.transform.Find("offset/MiddleButton").gameObject));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
            }
        }

        // GameController's frame sends HEART_BEAT once thirty seconds of real time have passed since the last.
        [Fact]
        public void InTheGameAHeartBeatGoesEveryThirtySeconds()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                int before = s.Count(MsgDef.Command.HEART_BEAT);
                s.StepUntil(() => s.Count(MsgDef.Command.HEART_BEAT) > before, 60, false, false);
                Assert.True(s.Count(MsgDef.Command.HEART_BEAT) > before, "no heart beat; connected: " + NetworkManager.Instance.IsConnect());
                // The beats' times as the game sent them: the stand-in reads a beat on its own thread, while the
                // frames run on the game's clock.
                System.Reflection.FieldInfo sentAt = typeof(GameController).GetField("m_fLastHeartBeatTime",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                float first = (float)sentAt.GetValue(GameController.Instance());
                s.StepUntil(() => s.Count(MsgDef.Command.HEART_BEAT) > before + 1, 60, true, false);
                Assert.InRange((float)sentAt.GetValue(GameController.Instance()) - first, 29.5f, 31f);
            }
        }

        // The stand-in drops the socket: the next request waits out its ten seconds, the reconnect box shows,
        // and its button reconnects to the zone and sends RECONNECT for the account; on CONNECTION_OK the request
        // that timed out is sent again on the new connection.
        [Fact]
        public void ADroppedConnectionReconnectsFromTheReconnectBox()
        {
            using (GameSession s = GameSession.InMainCity("player3"))
            {
                ReConnection.ReConnectResponse ok = new ReConnection.ReConnectResponse();
                ok.resultType = ReConnection.ReConnectResultType.CONNECTION_OK;
                s.Reply(MsgDef.Command.RECONNECT, ok);
                s.Socket.DropConnections();
                s.Steps(5);
                NetMsg_DailyGif.getInfoRequest();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox), 60, true, false);
                Assert.False(NetworkManager.Instance.IsConnect());

                UIMsgBox box = (UIMsgBox)UIManager.Instance.GetView(ViewID.UIMsgBox);
                Assert.True(UICamera.Click(box.transform.Find("offset/MiddleButton").gameObject));
                s.StepUntil(() => s.Count(MsgDef.Command.gift) > 0);

                Assert.True(NetworkManager.Instance.IsConnect());
                ReConnection.ReConnectRequest request = s.Request<ReConnection.ReConnectRequest>(MsgDef.Command.RECONNECT);
                Assert.Equal("player3", request.accountId);
                Assert.Equal(7, request.zoneId);
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
            }
        }

        // In the main city the main view's settings button opens the settings window over the main view.
        [Fact]
        public void TheMainViewsSettingsButtonOpensTheSettings()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                MainViewNew main = (MainViewNew)UIManager.Instance.GetView(ViewID.UI_MainViewNew);
                Assert.True(UICamera.Click(main.transform.Find("BtnSetUp").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISystemSettingWin));
                Assert.True(UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));
            }
        }

        // The server's player-offline push (command 132, as NetMsg_Login names it): the connection closes, the
        // reply's error shows, and its button logs out to the login screen.
        [Fact]
        public void TheServersOfflinePushReturnsThePlayerToTheLoginScreen()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                GameLogin.GameLoginResponse offline = new GameLogin.GameLoginResponse();
                offline.error = "logged in elsewhere";
                s.Socket.Push((MsgDef.Command)132, offline);
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));

                Assert.False(NetworkManager.Instance.IsConnect());
                UIMsgBox box = (UIMsgBox)UIManager.Instance.GetView(ViewID.UIMsgBox);
                Assert.Contains(box.GetComponentsInChildren<UILabel>(true), l => l.text == "logged in elsewhere");
                Assert.True(UICamera.Click(box.transform.Find("offset/MiddleButton").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UILoginAndRegist));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));
            }
        }
    }
}
