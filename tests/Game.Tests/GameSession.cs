using System;
using System.Collections.Generic;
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

        static GameSession s_Game;

        readonly List<request.Request> m_Requests = new List<request.Request>();

        public readonly GameServer.SocketServer Socket;

        GameSession()
        {
            IDisposable[] servers = Player.ScenePlayer.StartServer();
            Socket = (GameServer.SocketServer)servers[1];
        }

        /// <summary>
        /// The requests the stand-in has read, in order, taken from its queue as they are asked for: it queues a request
        /// before it answers, so a reply the game has had always stands with its request.
        /// </summary>
        request.Request[] Read()
        {
            request.Request req;
            while (Socket.Requests.TryTake(out req)) m_Requests.Add(req);
            return m_Requests.ToArray();
        }

        /// <summary>
        /// Main started with the server stand-in, run until the login view and its background show. Each call is
        /// a fresh start: the game starts once a process on a device, so what the end of the process would clear
        /// is cleared first (FreshProcess). The stand-in runs on for the process; the replies set by earlier
        /// tests and the requests read are forgotten.
        /// </summary>
        public static GameSession AtLoginScreen()
        {
            if (s_Game == null) s_Game = new GameSession();
            s_Game.Socket.ForgetReplies();
            FreshProcess();
            FrameLoop.Reset();
            ForgetDestroyed();
            s_Game.Read();
            s_Game.m_Requests.Clear();
            Player.ScenePlayer.BuildScene("Main");
            s_Game.StepUntil(() => UIManager.Instance != null && UIManager.Instance.IsOnShowing(ViewID.UILoginAndRegist));
            return s_Game;
        }

        /// <summary>
        /// What a logout and the end of the process would clear: the requests the last start left waiting and its connection;
        /// the network events it left queued; the UI-thread pump, which initialises once and keeps the first Main's
        /// coroutine; the SDK's init, done once, which the login waits for; the login server's address, resolved once
        /// from the first version reply; the role's data; the stories played; the engine's time scale; the exercise entry's last ask and
        /// the last heart beat; the daily tasks' list; and the guild settings' tab.
        /// </summary>
        static void FreshProcess()
        {
            const System.Reflection.BindingFlags statics = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
            // First what the game's own logout clears (GameController.Reset: views' stack, OnLogout, handlers,
            // synced data), where a game is running.
            if (Main.Instance && UIManager.Instance)
                typeof(GameController).GetMethod("Reset", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(GameController.Instance(), null);
            NetworkTaskMgr.Instance.CleanTaskList();
            if (AppFacade.Instance.GetManager<NetworkManager>("NetworkManager") != null) NetworkManager.Instance.CloseConnnect();
            // The network events the last connection queued and no frame handed on (the queue is the process's).
            ((System.Collections.Generic.Queue<GameFramework.NetworkEvent>)typeof(NetworkManager).GetField("sEvents", statics).GetValue(null)).Clear();
            Type pump = typeof(MultiTasks.UIThreadEventMgr);
            pump.GetField("cor", statics).SetValue(null, null);
            pump.GetField("initDelegate", statics).SetValue(null, pump.GetField("defaultDelegate", statics).GetValue(null));
            typeof(SDKMgr).GetField("initSDKStatus", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(SDKMgr.GetInstance(), (byte)0);
            LoginServerAddressInfo.GetInstance().Host = string.Empty;
            NSGameData.GameData.Instance.ResetData();
            // The stories played, kept by the plot player for the process (its logout listener lives only while a story plays).
            foreach (string set in new[] { "finishedSet", "changedSet", "plotTriggers" })
            {
                object held = typeof(PlotPlayMgr).GetField(set, statics).GetValue(null);
                held.GetType().GetMethod("Clear").Invoke(held, null);
            }
            Time.timeScale = 1f;
            // The exercise entry's last ask for the activities, on the game's clock, which a new start begins again.
            typeof(PVEEntryLogic).GetField("lastSend", statics).SetValue(null, 0f);
            // The controller's last heart beat, kept with the controller for the process: a new start's first beat comes 30 s in.
            typeof(GameController).GetField("m_fLastHeartBeatTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(GameController.Instance(), 0f);
            // The daily tasks' list, which its manager keeps for the process: a wait on its count must not pass on an earlier test's.
            typeof(DailyActivityMgr).GetField("m_Instance", statics).SetValue(null, null);
            // The guild settings' view data, which its logic keeps for the process (the tab last shown).
            typeof(GroupSettingLogic).GetField("groupSettingViewData", statics).SetValue(null, new GroupSettingViewData());
        }


        /// <summary>
        /// What the game made once a process and the frame loop's reset destroyed: the handlers of destroyed components, the
        /// spawn pools and the result view's last time.
        /// </summary>
        static void ForgetDestroyed()
        {
            const System.Reflection.BindingFlags statics = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
            // The game's events keep the handlers of components that the reset destroyed (a new process holds
            // none of them); the first of those would throw and keep the rest of an event's handlers from hearing it.
            var events = (Dictionary<string, Action<string, object>>)typeof(UIEventSystem.UIEventMgr).GetField("dicEvents", statics).GetValue(null);
            foreach (string key in new List<string>(events.Keys))
            {
                if (events[key] == null) continue;
                foreach (Delegate handler in events[key].GetInvocationList())
                {
                    UnityEngine.Object owner = handler.Target as UnityEngine.Object;
                    if (!ReferenceEquals(owner, null) && !owner) UIEventSystem.UIEventMgr.RemoveFix(key, (Action<string, object>)handler);
                }
            }
            // The spawn pools, whose objects the game keeps across scenes but the frame loop's reset destroys, and the
            // time the result view was last set up, on the game's clock that the reset starts again.
            typeof(GameFramework.Pools).GetField("_instance", statics).SetValue(null, Activator.CreateInstance(typeof(GameFramework.Pools), true));
            typeof(CopyBattleResultLogic).GetField("timeCache", statics).SetValue(null, 0f);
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
            platform.loginType = AccountLogin.eAccountLoginType.ACCOUNT_LOGIN;
            platform.resultType = AccountLogin.eLoginResultType.SUCCESS;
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
            game.resultType = GameLogin.eLoginResultType.SUCCESS;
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

        /// <summary>A chat message of one player in the given channel, as the server pushes it.</summary>
        public static ChatService.MsgChatResponse Chat(ChatService.eChatType channel, string userId, string userName, string text)
        {
            ChatService.MsgChatResponse push = new ChatService.MsgChatResponse { chatType = channel, chatResultType = ChatService.eChatResultType.SUCCESS };
            push.listMessage.Add(new ChatService.ChatMessageData { message = text, time = 1700000000000L,
                sendMessageUserInfo = new ChatService.MessageUserInfo { userId = userId, userName = userName, level = 12 } });
            return push;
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
        /// The game server's answer to the game login of an account whose role has played the prologue (or with the
        /// reply given, such as a created role's): the role's data synced first (the role, its game data, heroes, base
        /// data and magic weapon (the Sword at level 1, of its first aptitude 10), the daily gift, the guild competition state that the main view reads and the VIP data, no gift taken), then the
        /// login reply.
        /// </summary>
        public void AnswerGameLoginWithRole(string account, string roleName, int level, int zoneId, GameLogin.GameLoginResponse game = null)
        {
            string id = "r-" + account;
            game = game ?? MainCityLogin();
            Socket.SetReply(MsgDef.Command.LOGIN_GAME, req =>
            {
                Socket.Push(MsgDef.Command.SyncData, RoleData(id, roleName, level, zoneId));
                Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.RoleGameData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"" + id + "\"}"));
                Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.Herosdata, DataSyn.eSynOpType.SynOp_Update,
                    "{\"userId\":\"" + id + "\",\"heroIds\":[\"" + id + "\"]}"));
                Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                    "{\"id\":\"" + id + "\",\"modeId\":1001,\"starLevel\":1,\"qualityId\":\"0_1\",\"level\":" + level + "}"));
                Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.MagicData, DataSyn.eSynOpType.E_SYN_UPDATE,
                    "{\"id\":\"m-" + account + "\",\"modelId\":602001,\"allExtendAttr\":{\"2\":\"1\",\"8\":\"10\"}}"));
                DailyGif.DailyGifResponse gift = new DailyGif.DailyGifResponse();
                gift.type = DailyGif.EType.eGT_INQUIRY;
                Socket.Push(MsgDef.Command.gift, gift);
                Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.SYN_GROUP_COMPETITION_BASE_INFO, DataSyn.eSynOpType.UPDATE_SINGLE, "{}"));
                Socket.Push(MsgDef.Command.SyncData, Syn(DataSyn.eSynType.VipData, DataSyn.eSynOpType.UPDATE_SINGLE, "{}"));
                return game;
            });
        }

        /// <summary>Runs until the main city scene is loaded and its main view shows.</summary>
        public void StepUntilMainCity()
        {
            StepUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainCitynew"
                && !UIManager.Instance.IsOnShowing(ViewID.UI_loading) && UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));
        }

        /// <summary>
        /// From the start to the main city on a role: login screen, account login, the load-game click, the role's
        /// data synced and the game login answered, the main city scene loaded and its main view shown.
        /// </summary>
        public static GameSession InMainCity(string account = "player1", string roleName = "Hero1", int level = 10)
        {
            GameSession session = AtLoginScreen();
            session.LogIn(account, "secret", 7);
            session.AnswerGameLoginWithRole(account, roleName, level, 7);
            session.ClickLoadGame();
            session.StepUntilMainCity();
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
            List<T> read = Requests<T>(command);
            return read.Count > 0 ? read[read.Count - 1] : null;
        }

        /// <summary>Every request of the command that the stand-in read, in the order sent, as the client sent them.</summary>
        public List<T> Requests<T>(MsgDef.Command command) where T : class
        {
            List<T> read = new List<T>();
            foreach (request.Request req in Read())
            {
                if (req.header.command == command)
                    read.Add(Serializer.Deserialize<T>(new MemoryStream(req.body.serialized_content ?? new byte[0])));
            }
            return read;
        }

        /// <summary>The plot progress that the client's requests carried in their headers (its own records), in the order sent.</summary>
        public List<PlotView.PlotProgress> PlotProgressSent()
        {
            List<PlotView.PlotProgress> sent = new List<PlotView.PlotProgress>();
            foreach (request.Request req in Read())
            {
                if (req.header.clientGenerated != null) sent.AddRange(req.header.clientGenerated.plotProg);
            }
            return sent;
        }

        /// <summary>How many requests of the command the stand-in has read.</summary>
        public int Count(MsgDef.Command command)
        {
            int n = 0;
            foreach (request.Request req in Read()) if (req.header.command == command) n++;
            return n;
        }

        /// <summary>Runs frames until the condition holds (the test fails after the time, if check).</summary>
        public void StepUntil(Func<bool> done, double seconds = 30, bool check = true, bool realTime = true)
        {
            Stopwatch clock = Stopwatch.StartNew();
            double last = 0;
            while (!done() && clock.Elapsed.TotalSeconds < seconds)
            {
                // The game's time keeps pace with real time (a frame at most a frame's time), so that its network
                // timers (a request's ten seconds) do not run out while the stand-in answers on a busy machine;
                // realTime false runs whole frames, for waits on the game's own clock.
                double now = clock.Elapsed.TotalSeconds;
                FrameLoop.Step(realTime ? (float)Math.Min(now - last, FrameLoop.FrameTime) : FrameLoop.FrameTime);
                last = now;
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

        /// <summary>The game goes on for the next test; the replies set by this one are forgotten.</summary>
        public void Dispose()
        {
            Socket.ForgetReplies();
        }
    }
}
