using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using GameFramework;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The program as a player runs it, for the tests of jobs that start in the game: the server stand-in on
    /// loopback, Main started as the engine starts it, and the steps a user takes (login screen, account login,
    /// game login, main city). Every request the stand-in reads is kept, by command.
    /// </summary>
    internal sealed class GameSession : IDisposable
    {
        static readonly string[] s_Keys = { "GAME_SOCKET_ADDRESS", "GAME_SOCKET_PORT", "GAME_HTTP_HOST", "GAME_HTTP_PORT" };

        readonly string[] m_Saved = Array.ConvertAll(s_Keys, Environment.GetEnvironmentVariable);
        readonly IDisposable[] m_Servers;
        readonly ConcurrentQueue<request.Request> m_Requests = new ConcurrentQueue<request.Request>();

        public readonly GameServer.SocketServer Socket;

        GameSession()
        {
            m_Servers = Player.ScenePlayer.StartServer();
            Socket = (GameServer.SocketServer)m_Servers[1];
            System.Threading.Thread keep = new System.Threading.Thread(() =>
            {
                try
                {
                    foreach (request.Request req in Socket.Requests.GetConsumingEnumerable()) m_Requests.Enqueue(req);
                }
                catch (ObjectDisposedException)
                {
                }
            });
            keep.IsBackground = true;
            keep.Start();
        }

        /// <summary>Main started with the stand-in, run until the login view and its background show.</summary>
        public static GameSession AtLoginScreen()
        {
            GameSession session = new GameSession();
            FrameLoop.Reset();
            Player.ScenePlayer.BuildScene("Main");
            session.StepUntil(() => UIManager.Instance != null && UIManager.Instance.IsOnShowing(ViewID.UILoginAndRegist));
            return session;
        }

        /// <summary>
        /// The account and password typed into the login view and its confirm button's click (the view hides the
        /// inputs and the button while only SDK login is active, so the click the button is bound to runs); the
        /// stand-in answers with a zone of its own. Runs until the load-game view shows.
        /// </summary>
        public AccountLogin.ZoneInfo LogIn(string account, string password, int zoneId)
        {
            AccountLogin.ZoneInfo zone = new AccountLogin.ZoneInfo();
            zone.zoneId = zoneId;
            zone.zoneName = "zone" + zoneId;
            zone.serverIp = "127.0.0.1";
            zone.port = Socket.Port.ToString();
            zone.isOpen = 1;
            AccountLogin.AccountLoginResponse platform = new AccountLogin.AccountLoginResponse();
            platform.loginType = AccountLogin.eAccountLoginType.LOGIN_BY_USER;
            platform.resultType = AccountLogin.eLoginResultType.LOGIN_RESULT_SUCCESS;
            platform.account = new SDKVerify.AccountInfo();
            platform.account.accountId = account;
            platform.account.password = password;
            platform.lastZone = zone;
            platform.zoneList.Add(zone);
            Socket.SetReply(MsgDef.Command.LOGIN_PLATFORM, platform);

            UILoginAndRegistView login = UIManager.Instance.GetView(ViewID.UILoginAndRegist) as UILoginAndRegistView;
            login.m_name.GetComponent<UIInput>().value = account;
            login.m_passwd.GetComponent<UIInput>().Insert(password);
            UIEventListener.Get(login.m_confirmBtn).onClick(login.m_confirmBtn);
            StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UILoadGame));
            return zone;
        }

        /// <summary>The load-game view's button clicked, as a user clicks it: it connects to the zone and sends LOGIN_GAME.</summary>
        public void ClickLoadGame()
        {
            UILoadGameView loadGame = UIManager.Instance.GetView(ViewID.UILoadGame) as UILoadGameView;
            Assert.True(UICamera.Click(loadGame.transform.FindChild("LoadGameBtn").gameObject));
        }

        /// <summary>A game login reply of an account whose role has played the prologue: it enters the main city.</summary>
        public static GameLogin.GameLoginResponse MainCityLogin()
        {
            GameLogin.GameLoginResponse game = new GameLogin.GameLoginResponse();
            game.resultType = GameLogin.eLoginResultType.LOGIN_RESULT_SUCCESS;
            game.serverTime = 1700000000000L;
            game.version = "1.0.0";
            game.plot = new PlotView.PlotResponse();
            game.plot.savedProgress.Add(new PlotView.PlotProgress());
            return game;
        }

        /// <summary>
        /// The role's data as the game server syncs it before its login reply (DataSyn RoleData: the fields of
        /// UserData by name).
        /// </summary>
        public static DataSyn.MsgDataSynList RoleData(string userId, string userName, int level, int zoneId)
        {
            return Syn(DataSyn.eSynType.RoleData, DataSyn.eSynOpType.SynOp_Update, string.Format(
                "{{\"userId\":\"{0}\",\"userName\":\"{1}\",\"level\":{2},\"zoneId\":{3}}}", userId, userName, level, zoneId));
        }

        /// <summary>One data sync of one object, as NetMsg_Data_Syn reads it.</summary>
        public static DataSyn.MsgDataSynList Syn(DataSyn.eSynType type, DataSyn.eSynOpType op, params string[] json)
        {
            DataSyn.MsgDataSyn syn = new DataSyn.MsgDataSyn();
            syn.synType = type;
            syn.synOpType = op;
            syn.version = 1;
            for (int i = 0; i < json.Length; i++)
            {
                DataSyn.SynData data = new DataSyn.SynData();
                data.id = (i + 1).ToString();
                data.jsonData = json[i];
                syn.SynData.Add(data);
            }
            DataSyn.MsgDataSynList list = new DataSyn.MsgDataSynList();
            list.msgDataSyn.Add(syn);
            return list;
        }

        /// <summary>
        /// From the start to the main city on a role: login screen, account login, the load-game click, the role's
        /// data pushed before the game login reply, the main city scene loaded and the main view shown.
        /// </summary>
        public static GameSession InMainCity(string account = "player1", string roleName = "Hero1", int level = 10)
        {
            GameSession session = AtLoginScreen();
            session.LogIn(account, "secret", 7);
            GameLogin.GameLoginResponse game = MainCityLogin();
            session.Socket.SetReply(MsgDef.Command.LOGIN_GAME, req =>
            {
                session.Socket.Push(MsgDef.Command.SyncData, RoleData("r-" + account, roleName, level, 7));
                session.Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-" + account + "\"}"));
                session.Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.Herosdata, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"r-" + account + "\",\"heroIds\":[\"r-" + account + "\"]}"));
                session.Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"r-" + account + "\",\"modeId\":1001,\"starLevel\":1,\"level\":" + level + "}"));
                session.Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.MagicData, DataSyn.eSynOpType.E_SYN_UPDATE,
                    "{\"id\":\"m-" + account + "\",\"modelId\":602001}"));
                DailyGif.DailyGifResponse gift = new DailyGif.DailyGifResponse();
                gift.type = DailyGif.EType.eGT_INQUIRY;
                session.Socket.Push(MsgDef.Command.gift, gift);
                session.Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_BASE_INFO, DataSyn.eSynOpType.UPDATE_SINGLE, "{}"));
                return game;
            });
            session.ClickLoadGame();
            session.StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainCitynew"
                && !UIManager.Instance.IsOnShowing(ViewID.UI_loading));
            return session;
        }

        /// <summary>Answers every request of the command with the message.</summary>
        public void Reply(MsgDef.Command command, IExtensible message)
        {
            Socket.SetReply(command, message);
        }

        /// <summary>The last request of the command that the stand-in read, as the client sent it; null if none.</summary>
        public T Request<T>(MsgDef.Command command) where T : class
        {
            T found = null;
            foreach (request.Request req in m_Requests.ToArray())
            {
                if (req.header.command == command)
                    found = Serializer.Deserialize<T>(new MemoryStream(req.body.serialized_content ?? new byte[0]));
            }
            return found;
        }

        /// <summary>How many requests of the command the stand-in has read.</summary>
        public int Count(MsgDef.Command command)
        {
            int n = 0;
            foreach (request.Request req in m_Requests.ToArray()) if (req.header.command == command) n++;
            return n;
        }

        /// <summary>Runs frames until the condition holds (the test fails after the time, if check).</summary>
        public void StepUntil(Func<bool> done, double seconds = 30, bool check = true)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < seconds)
            {
                FrameLoop.Step();
                System.Threading.Thread.Sleep(1);
            }
            if (check) Assert.True(done(), "the game did not get there in " + seconds + " s");
        }

        /// <summary>Runs frames for a while of real time (replies and pushes arrive between frames).</summary>
        public void Steps(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                FrameLoop.Step();
                System.Threading.Thread.Sleep(1);
            }
        }

        public void Dispose()
        {
            foreach (IDisposable server in m_Servers) server.Dispose();
            Socket.Requests.CompleteAdding();
            for (int i = 0; i < s_Keys.Length; i++) Environment.SetEnvironmentVariable(s_Keys[i], m_Saved[i]);
        }
    }
}
