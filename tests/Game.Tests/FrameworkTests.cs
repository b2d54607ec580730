using System;
using System.IO;
using System.Linq;
using System.Text;
using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The framework's network codec: what the client sends (DataCoder.EncodeSendingData in a
    /// ByteBuffer) is the frame SocketClient reads back (4-byte length, then the body), and the body
    /// decodes to the payload.
    /// </summary>
    public class FrameworkTests
    {
        private static byte[] ReadBodyAsSocketClientDoes(byte[] wire)
        {
            // SocketClient hands the whole frame (length included) to a ByteBuffer; NetworkAgent
            // then reads the length-prefixed body.
            using (BinaryReader r = new BinaryReader(new MemoryStream(wire)))
            {
                int length = r.ReadInt32();
                Assert.Equal(wire.Length - 4, length);
            }
            return new ByteBuffer(wire).ReadBytes();
        }

        [Fact]
        public void EncodedFrameDecodesToThePayload()
        {
            byte[] payload = Encoding.UTF8.GetBytes(new string('x', 700) + "end");
            byte[] wire = DataCoder.EncodeSendingData(payload).ToBytes();

            byte[] body = ReadBodyAsSocketClientDoes(wire);
            Assert.Equal(0xf0, body[0]);
            Assert.Equal(0xf1, body[2]);
            Assert.Equal(1, body[3] & 1);
            Assert.True(body.Length < payload.Length, "the body is compressed");

            Assert.Equal(payload, DataCoder.DecodeRecieveData(body));
        }

        [Fact]
        public void FrameWithoutMarkerPassesThrough()
        {
            byte[] plain = { 1, 2, 3, 4, 5 };
            Assert.Same(plain, DataCoder.DecodeRecieveData(plain));
        }

        [Fact]
        public void CompressedFrameTooShortForItsLengthIsDropped()
        {
            byte[] body = new ByteBuffer(DataCoder.EncodeSendingData(Encoding.UTF8.GetBytes("payload")).ToBytes()).ReadBytes();
            // Marked compressed, but cut before the 4-byte original length.
            Array.Resize(ref body, 6);
            Assert.Null(DataCoder.DecodeRecieveData(body));
        }

        // A bean whose fields the bean encoder guards in memory (TestBean: id and speed) sets and gives back its id.
        [Fact]
        public void GuardedBeanSetsAndGivesBackItsId()
        {
            TestBean bean = new TestBean();
            bean.InitPrtc();
            bean.Id = 7;
            bean.Speed = 1.5f;
            Assert.Equal(7, bean.Id);
            Assert.Equal(1.5f, bean.Speed);
        }

        public class Tuning
        {
            public int[] steps;
            public float[] Rates { get; set; }
        }

        // The AI's config reader fills an array member from its nested dictionary of indexed entries (a0, a1, ...),
        // a field and a property alike.
        [Fact]
        public void ConfigReaderFillsArrayMembersFromIndexedEntries()
        {
            var root = new System.Collections.Generic.Dictionary<string, object>
            {
                { "steps", new System.Collections.Generic.Dictionary<string, object> { { "a0", "3" }, { "a1", "5" } } },
                { "Rates", new System.Collections.Generic.Dictionary<string, object> { { "a0", "0.5" } } },
            };
            Tuning tuning = (Tuning)Welrovo.AI.XMLSerializer.From(root, new Tuning());
            Assert.Equal(new[] { 3, 5 }, tuning.steps);
            Assert.Equal(new[] { 0.5f }, tuning.Rates);
        }
    }

    /// <summary>
    /// The FRP event streams the views and data holders talk through: a subscription gets each fire until its
    /// cancel runs; Hold keeps a value without telling anyone; closing a stream tells its subscribers once, ends
    /// the streams made from it, and refuses new subscribers.
    /// </summary>
    public class FrpStreamTests
    {
        [Fact]
        public void SubscriberGetsFiresUntilCancelledAndHeldValuesWaitForTheNextFire()
        {
            FRP.EventStreamPower<int> stream = FRP.EventStream.Create<int>();
            var seen = new System.Collections.Generic.List<int>();
            Action cancel = stream.NoCloseSubscribe(seen.Add);

            stream.Fire(1);
            stream.Hold(2);
            Assert.Equal(new[] { 1 }, seen);
            stream.Fire();
            cancel();
            stream.Fire(3);
            Assert.Equal(new[] { 1, 2 }, seen);
            Assert.Equal(3, stream.Sample());

            int now = 0;
            stream.NoCloseSubscribeAndFire(v => now = v);
            Assert.Equal(3, now);
        }

        [Fact]
        public void FireFromInsideItsOwnSubscriberIsDroppedAndAThrowingSubscriberDoesNotStopTheOthers()
        {
            FRP.EventStreamPower<int> stream = FRP.EventStream.Create<int>();
            var seen = new System.Collections.Generic.List<int>();
            stream.NoCloseSubscribe(v => { if (v == 1) stream.Fire(99); });
            stream.NoCloseSubscribe(v => { throw new InvalidOperationException("subscriber fault"); });
            stream.NoCloseSubscribe(seen.Add);

            stream.Fire(1);
            stream.Fire(2);
            Assert.Equal(new[] { 1, 2 }, seen);
            Assert.False(stream.isFiring());
        }

        [Fact]
        public void ClosingAStreamTellsItsSubscribersOnceAndEndsTheStreamsMadeFromIt()
        {
            FRP.EventStreamPower<int> a = FRP.EventStream.Create<int>();
            FRP.EventStreamPower<int> b = FRP.EventStream.Create<int>();
            int closes = 0, closedWith = 0;
            a.Subscribe((v, isClose) => { if (isClose) { closes++; closedWith = v; } });
            FRP.EventStreamPower<string> mapped = FRP.EventStreamExt.Map(a, v => "#" + v);
            FRP.IEventStream<int> merged = a.Merge(b);
            string lastMapped = null;
            var fromMerge = new System.Collections.Generic.List<int>();
            mapped.NoCloseSubscribe(v => lastMapped = v);
            merged.NoCloseSubscribe(fromMerge.Add);

            a.Fire(7);
            b.Fire(8);
            Assert.Equal("#7", lastMapped);
            Assert.Equal(new[] { 7, 8 }, fromMerge);

            a.Dispose();
            a.Dispose();
            Assert.Equal(1, closes);
            Assert.Equal(7, closedWith);
            Assert.False(mapped.isOpen());
            Assert.Throws<Exception>(() => a.Subscribe((v, c) => { }));
            Assert.Throws<Exception>(() => a.Hold(1));
            // The merge lives on while one of its sources is open, and closes with the last.
            b.Fire(9);
            Assert.Equal(new[] { 7, 8, 9 }, fromMerge);
            Assert.True(merged.isOpen());
            b.Dispose();
            Assert.False(merged.isOpen());
        }
    }

    /// <summary>
    /// The guide expression language: condition text goes through the game's scanner and LALR
    /// parser (ExpParser) into a tree, and the interpreter evaluates it against a context of named
    /// values and functions, as the guide table's conditions are.
    /// </summary>
    public class GuideExpressionTests
    {
        public class Hero
        {
            public int Level { get; set; }
            public string Name { get; set; }
        }

        private static GuideExp.IntpContext Context()
        {
            var ctx = new GuideExp.IntpContext();
            var int2Int = GuideExp.FunTypeRep.Create(GuideExp.PrimitiveTypeRep.intTypeRep, GuideExp.PrimitiveTypeRep.intTypeRep);
            ctx.put("progressOf", int2Int, env => GuideExp.VFun.Create(int2Int, id => (int)id * 10));
            var heroType = GuideExp.ObjectTypeRep.Create(typeof(Hero));
            ctx.put("hero", heroType, env => GuideExp.VObject.Create(heroType, env));
            return ctx;
        }

        [Fact]
        public void ConditionTextEvaluatesAgainstTheContext()
        {
            var intp = new GuideExp.Interpreter(Context(), new Hero { Level = 5, Name = "wu" });

            Assert.True(intp.Run("progressOf(2) >= 20 & hero.Level + 1 * 2 = 7 & !false").getBool());
            Assert.False(intp.Run("progressOf(1) > 10 | hero.Name != \"wu\"").getBool());
            Assert.Equal(2, intp.Run("(7 - 2 - 1) / 2").getInt());
            Assert.Equal(-1.5, intp.Run("-3 / 2.0").getDouble());
            // The same text against another environment reads that environment's values.
            Assert.False(intp.Run("progressOf(2) >= 20 & hero.Level + 1 * 2 = 7 & !false", new Hero { Level = 4 }).getBool());
        }

        [Fact]
        public void ParserFollowsPrecedenceAndAssociativity()
        {
            var a = new GuideExp.Absyn.EAtom("a");
            var b = new GuideExp.Absyn.EAtom("b");
            var c = new GuideExp.Absyn.EAtom("c");

            Assert.Equal(new GuideExp.Absyn.ESub(new GuideExp.Absyn.ESub(a, b), c), GuideExp.ExpParser.Parse("a - b - c"));
            Assert.Equal(new GuideExp.Absyn.EOr(a, new GuideExp.Absyn.EAnd(b, new GuideExp.Absyn.ENot(c))), GuideExp.ExpParser.Parse("a | b & !c"));
            Assert.Equal(new GuideExp.Absyn.ECall("f", new GuideExp.Absyn.ConsExpList(a, new GuideExp.Absyn.OneExpList(new GuideExp.Absyn.EStr("x y")))),
                GuideExp.ExpParser.Parse("f(a, \"x y\")"));

            // What the pretty printer writes parses back to the same tree.
            var tree = GuideExp.ExpParser.Parse("(f)<-(1, x.y.z) = g() & (a + b) * -2 <= 3.5 | !c % 3");
            Assert.NotNull(tree);
            Assert.Equal(tree, GuideExp.ExpParser.Parse(GuideExp.PrettyPrinter.Print(tree)));
        }

        [Fact]
        public void BadTextGivesNoTree()
        {
            Assert.Null(GuideExp.ExpParser.Parse("progressOf(2) >="));
            Assert.Null(GuideExp.ExpParser.Parse("a b"));
            Assert.Null(GuideExp.ExpParser.Parse("1 $ 2"));
            Assert.Null(GuideExp.ExpParser.Parse("\"open"));
            Assert.Null(GuideExp.Interpreter.Run("hero.Level >", Context(), new Hero()));
        }

        [Fact]
        public void TypeErrorIsFoundWhenTheConditionRuns()
        {
            var ctx = Context();
            var fun = GuideExp.Interpreter.interprete("hero.Name + 1 > 0", ctx);
            Assert.NotNull(fun);
            Assert.Throws<GuideExp.BadTypeException>(() => fun(new Hero { Name = "wu" }));
            // Run logs the error and gives no value.
            Assert.Null(GuideExp.Interpreter.Run("hero.Name + 1 > 0", ctx, new Hero { Name = "wu" }));
            // A name the context lacks fails only when evaluated.
            Assert.Throws<Exception>(() => GuideExp.Interpreter.interprete("missing & true", ctx)(null));
        }
    }
}

namespace Game.Tests
{
    /// <summary>
    /// The framework's jobs in the running game, each from the main city: red points, the guide,
    /// Lua, sound, the settings screens and function unlock, GM commands.
    /// </summary>
    [Collection("Game")]
    public class FrameworkJobTests
    {
        /// <summary>
        /// The main role's level as the server syncs it: its base info, then its user data, whose update the
        /// player's data stream passes on.
        /// </summary>
        static void SyncMainRoleLevel(GameSession s, int level)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleBaseData, DataSyn.eSynOpType.UPDATE,
                "{\"id\":\"r-player1\",\"modeId\":1001,\"starLevel\":1,\"level\":" + level + "}"));
            s.StepUntil(() => NSGameData.GameData.MainRole.Level == level);
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.RoleData("r-player1", "Hero1", level, 7));
            s.Steps(10);
        }

        /// <summary>
        /// The main view's head button (MainViewNewCommand "OnClickBtnHead"): the player's avatars synced,
        /// the get-data request answered, and the settings view opens.
        /// </summary>
        internal static UIClientSettingWin OpenSettings(GameSession s)
        {
            s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SettingSyn, DataSyn.eSynOpType.SynOp_Update,
                "{\"userID\":\"r-player1\",\"lastRenameTimeInMill\":0,\"ownHeadPic\":[{\"DataList\":[\"h1\"]},{\"DataList\":[\"h0\"]},{\"DataList\":[]}],\"ownHeadBox\":[{\"DataList\":[\"b1\"]}]}"));
            s.Reply(MsgDef.Command.PLAYER_SETTING_REQUEST, new PlayerSetting.MsgSettingResponse());
            s.Steps(5);
            AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnHead");
            s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIClientSettingWin));
            return UIManager.Instance.GetView(ViewID.UIClientSettingWin) as UIClientSettingWin;
        }

        static GameObject Child(View view, string path)
        {
            return view.transform.Find(path).gameObject;
        }

        // The main view in the main city. The role model: the city's first slot holds the main role, its label
        // shows name (in its quality's colour) and level. The slide menu (FixLayerView's PART_SlideMenu, shown for the main view by its PrefabMap
        // row) starts folded, its pull-down opens it, its role button opens the role list and folds it. The switch
        // swaps the big and small button grids. The activity icon shows once the server has synced a new-player task
        // ready to claim (the main view sets its icons as it shows), and its click opens the activity view.
        [Fact]
        public void MainViewShowsTheRoleModelSlideMenuAndTheActivityIconBySync()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Transform main = UIManager.Instance.GetView(ViewID.UI_MainViewNew).transform;
                MainViewRoleModel model = main.Find("TitleContainer").GetChild(0).GetComponent<MainViewRoleModel>();
                Assert.True(model.gameObject.activeSelf);
                Assert.Equal("[ffffff]Hero1[-]", model.Name.text);
                Assert.Equal("Lv.10", model.Level.text);
                Assert.Equal("r-player1", UnityEngine.Object.FindObjectOfType<MainCityNew>().dicHeroId[0]);

                // One task a tab of the activity view (FresherActivityCfg rows 601-606); the first is done and not yet claimed.
                // The main view shows the activity icon when it shows again (back from the role list below).
                GameObject activity = main.Find("BtnActivity").gameObject;
                Assert.False(activity.activeSelf);
                int[] types = { 0, 3, 6, 7, 8, 10 };
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.SYNC_NEW_PALYER_ACTIVITY, DataSyn.eSynOpType.LIST,
                    Enumerable.Range(0, 6).Select(i => "{\"id\":\"f" + (601 + i) + "\",\"ownerId\":\"r-player1\",\"type\":" + types[i]
                        + ",\"cfgId\":" + (601 + i) + ",\"startTime\":0,\"endTime\":0,\"status\":" + (i == 0 ? 1 : 0) + "}").ToArray()));
                s.StepUntil(() => NSGameData.GameData.Instance.FresherActivityHolder.FresherActivityMap.Count == 6);

                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FixLayerView));
                Transform menu = UIManager.Instance.GetView(ViewID.FixLayerView).transform.Find("PART_SlideMenu");
                Assert.True(menu.gameObject.activeInHierarchy);
                // The pull-down's lace points the way the menu will move: flipped horizontally while folded.
                UISprite lace = menu.Find("PullDown/pulldown/PullDown_Lace").GetComponent<UISprite>();
                Assert.Equal(UIBasicSprite.Flip.Horizontally, lace.flip);
                Assert.True(UICamera.Click(menu.Find("PullDown/pulldown").gameObject));
                Assert.Equal(UIBasicSprite.Flip.Vertically, lace.flip);
                s.Steps(30);
                Assert.True(UICamera.Click(menu.Find("RightMainMenu/role").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RoleList));
                Assert.Equal(UIBasicSprite.Flip.Horizontally, lace.flip);
                UIManager.Instance.CloseView(ViewID.RoleList);
                s.StepUntil(() => main.gameObject.activeInHierarchy);
                Assert.True(activity.activeSelf);

                Assert.True(UICamera.Click(main.Find("BtnSwitch").gameObject));
                s.Steps(30);
                Assert.False(main.Find("BigGrid").gameObject.activeSelf);
                Assert.True(main.Find("SmallGridContainer").gameObject.activeSelf);

                Assert.True(UICamera.Click(activity));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FrshAct));
            }
        }

        // The server's red point push (command 165) lights the feedback view's reply button
        // (GM_FEEDBACK, id 37 in the red point table) and its modification clears it.
        [Fact]
        public void RedPointPushLightsTheFeedbackReplyAndItsDeletionClearsIt()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                // The settings view's customer service button opens the feedback view.
                SDKMgr.GetInstance().CustomerServiceView();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_Feedback));
                GameObject hot = Child(UIManager.Instance.GetView(ViewID.UI_Feedback), "offset/Btn_Reply/hotpoint");

                RedPoint.RedPointPushMsg all = new RedPoint.RedPointPushMsg();
                all.allRedPoints = new RedPoint.DisplayRedPoint { version = 1 };
                all.allRedPoints.redPoints.Add(new RedPoint.RedPoint { type = 37 });
                s.Socket.Push((MsgDef.Command)165, all);
                s.StepUntil(() => InterLayer.RedPointDataSync.Instance.Version == 1);
                Assert.True(hot.activeSelf);

                RedPoint.RedPointPushMsg done = new RedPoint.RedPointPushMsg();
                done.modification = new RedPoint.RedPointModification { version = 2 };
                done.modification.deletedRedPoints.Add(new RedPoint.RedPoint { type = 37 });
                s.Socket.Push((MsgDef.Command)165, done);
                s.StepUntil(() => InterLayer.RedPointDataSync.Instance.Version == 2);
                Assert.False(hot.activeSelf);
            }
        }

        // FirstLogin started the Lua manager; the main scene's C# call to the Lua function
        // shipped under Assets/Lua answers.
        [Fact]
        public void MainCityCallsTheLuaScriptByName()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Assert.NotNull(LuaManager.Instance);
                Assert.True(CSharpFunctionToLua.Check("MainViewNewLogic", "TestCSharpToLuaFunction"));
                object ret = CSharpFunctionToLua.CallLuaFunction("MainViewNewLogic", "TestCSharpToLuaFunction", "test1", 2222);
                Assert.Equal(2222, CSharpFunctionToLua.ConvertReturnValue(ret, "int"));
            }
        }

        // The main city's music (the main view asks the sound manager for bg_Login when it shows);
        // the system settings' music switch turns background music off, keeps the choice for the
        // account, and turns it on again.
        [Fact]
        public void MainCityMusicIsAskedForAndTheSettingsSwitchTurnsItOff()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Assert.Equal("Assets/Sounds/Scene/bg_Login.mp3", SoundManager.Instance.m_curBgSoundPath);
                Assert.True(SoundManager.Instance.IsEnableBgSound);

                UIClientSettingWin settings = OpenSettings(s);
                Assert.True(UICamera.Click(Child(settings, "offset/FuncGrid/BtnSystem")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UISystemSettingWin));
                GameObject musicSwitch = Child(UIManager.Instance.GetView(ViewID.UISystemSettingWin), "offset/SystemSetting/GameMusic");

                Assert.True(UICamera.Click(musicSwitch));
                Assert.False(SoundManager.Instance.IsEnableBgSound);
                Assert.Equal(ClickStatus.CLICK_CLOSE, LocalDataMgr.GetInt(NSGameData.GameData.AccountId + "GameMusic", -1));

                Assert.True(UICamera.Click(musicSwitch));
                Assert.True(SoundManager.Instance.IsEnableBgSound);
                Assert.Equal(ClickStatus.CLICK_OPEN, LocalDataMgr.GetInt(NSGameData.GameData.AccountId + "GameMusic", -1));
            }
        }

        // A button's sound after a scene change. The sound manager's pool of sources, made at the start on
        // the kept GameManager object, outlives the main city's scene load; a tap on a city building plays UI_click
        // on one of them as an effect sound (SoundPriority row 1).
        [Fact]
        public void ABuildingsTapPlaysItsClickSoundAfterTheSceneChange()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Assert.Equal("MainCitynew", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
                GameObject arena = UnityEngine.Object.FindObjectOfType<MainCity>().GetGameObjectByCityType(eCityType.Arena);
                Assert.True(UICamera.Click(arena));

                AudioSource click = Assert.Single(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.clip != null && a.clip.name.Equals("UI_click", StringComparison.OrdinalIgnoreCase));
                Assert.True(click.isPlaying);
                Assert.Same(SoundManager.Instance.transform, click.transform.root);
                Assert.Equal(1, click.GetComponent<SoundProperty>().Priority);
            }
        }

        // The view stack: the bag opened from the main view, the arena entry over it; the arena's back button
        // closes it and shows the bag again, the bag's back button shows the main view. The slide menu's screens
        // (role list, bag, friends, tasks) replace each other instead: the role list opened over the bag closes
        // it, and its back leads to the main view.
        [Fact]
        public void BackClosesTheTopScreenAndShowsTheOneBelow()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                Transform main = UIManager.Instance.GetView(ViewID.UI_MainViewNew).transform;
                Assert.True(UICamera.Click(main.Find("BtnBackPack").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));

                AppFacade.Instance.SendMessageCommand("MainViewNewCommand", "OnClickBtnArena");
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIPVPEntry));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
                Assert.True(UICamera.Click(Child(UIManager.Instance.GetView(ViewID.UIPVPEntry), "FanHui")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIPVPEntry));

                Assert.True(UICamera.Click(Child(UIManager.Instance.GetView(ViewID.UIItemBag), "offset/FanHui")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIItemBag));

                Assert.True(UICamera.Click(main.Find("BtnBackPack").gameObject));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
                RoleListLogic.Show();
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.RoleList));
                Assert.True(UICamera.Click(Child(UIManager.Instance.GetView(ViewID.RoleList), "Hero_BackBt")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_MainViewNew));
                Assert.False(UIManager.Instance.IsOnShowing(ViewID.UIItemBag));
            }
        }

        // The settings view shows the role (name, level); its FAQ button opens the FAQ view
        // with the hot questions of the FAQ table; the user agreement button shows the agreement.
        [Fact]
        public void SettingsShowTheRoleAndOpenFaqAndUserAgreement()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                UIClientSettingWin settings = OpenSettings(s);
                Assert.Equal(PlayerSetting.eSettingRequestType.GET_DATA, s.Request<PlayerSetting.MsgSettingRequest>(MsgDef.Command.PLAYER_SETTING_REQUEST).requestType);
                Assert.Equal("Lv.10", Child(settings, "offset/PbExperience/LblLevel").GetComponent<UILabel>().text);
                Assert.Equal("Hero1", Child(settings, "offset/Name/LblName").GetComponent<UILabel>().text);

                Assert.True(UICamera.Click(Child(settings, "offset/FuncGrid/Questions")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_FAQ));
                Transform grid = UIManager.Instance.GetView(ViewID.UI_FAQ).transform.Find("offset/Scroll View/Grid");
                Assert.Equal(new[] { "How do I level up?", "Clear stages and tasks.", "Where is the shop?", "In the main city." },
                    Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i)).Where(c => c.gameObject.activeSelf)
                        .Select(c => c.Find("offset/Content").GetComponent<UILabel>().text).ToArray());

                Assert.True(UICamera.Click(Child(settings, "offset/FuncGrid/ServiceAgreement")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UI_Introduce));
            }
        }

        // The settings' rename view: its random button fills the input with a name from the name lists (a
        // surname and a given name of the role's sex); its OK button, the role's gold short of the rename's cost (100,
        // public data 12), offers the top-up instead of sending the rename.
        [Fact]
        public void RenameTakesARandomNameAndIsRefusedWithoutItsGold()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Socket.Push(MsgDef.Command.SyncData, GameSession.Syn(DataSyn.eSynType.RoleMajorData, DataSyn.eSynOpType.SynOp_Update,
                    "{\"id\":\"r-player1\",\"gold\":50}"));
                s.StepUntil(() => NSGameData.GameData.MainRole.Gold == 50);
                UIClientSettingWin settings = OpenSettings(s);
                Assert.True(UICamera.Click(Child(settings, "offset/BtnRename")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIRenameWin));
                View rename = UIManager.Instance.GetView(ViewID.UIRenameWin);

                Assert.True(UICamera.Click(Child(rename, "offset/BtnRandom")));
                string name = rename.transform.Find("offset/Input").GetComponent<UIInput>().value;
                string[] given = NSGameData.GameData.MainRole.Sex == eSex.men ? new[] { "Arden", "Cole", "Finn", "Rowan", "Tarek" } : new[] { "Ada", "Elin", "Iris", "Lena", "Mira" };
                Assert.Contains(name, new[] { "Ash", "Brook", "Reed", "Stone", "Vale" }.SelectMany(sur => given.Select(g => sur + g)));

                Assert.True(UICamera.Click(Child(rename, "offset/BtnOK")));
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIMsgBox));
                Assert.Equal("Not enough gold. Top up?", Child(UIManager.Instance.GetView(ViewID.UIMsgBox), "offset/content").GetComponent<UILabel>().text);
                Assert.DoesNotContain(s.Requests<PlayerSetting.MsgSettingRequest>(MsgDef.Command.PLAYER_SETTING_REQUEST), r => r.requestType == PlayerSetting.eSettingRequestType.RENAME);
            }
        }

        // Function unlock by level (UnlockCfg: arena after level 5, guild after level 20): at
        // level 10 only the arena is unlocked and the guild is the next to come; level 25 unlocks it.
        [Fact]
        public void FunctionsUnlockAsTheLevelRises()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                IUnlockFuncData data = UnlockFuncLogic.UnlockDataStream.Sample();
                Assert.Equal(new[] { "Arena" }, data.unlockList.Select(c => c.funcName).ToArray());
                Assert.Equal("Guild", data.lockHighestPriority.funcName);

                SyncMainRoleLevel(s, 25);
                data = UnlockFuncLogic.UnlockDataStream.Sample();
                Assert.Equal(2, data.unlockListCount);
                Assert.Null(data.lockHighestPriority);
                Assert.Equal("Guild", data.HighestUnlock.funcName);
            }
        }

        // A GM command typed in the world chat ("* ...") and sent with the send button goes to the
        // server as MSG_GM_LOGIN, not as chat; the server's success shows a tip.
        [Fact]
        public void GmCommandTypedInTheWorldChatGoesToTheServer()
        {
            using (GameSession s = GameSession.InMainCity())
            {
                s.Reply(MsgDef.Command.MSG_GM_LOGIN, new GMService.MsgGMResponse { eGMResultType = GMService.eGMResultType.SUCCESS });
                // The chat logic is internal to the game: its open call as the main view's chat part makes it.
                typeof(VipMgr).Assembly.GetType("MainChatLogic", true).GetMethod("ShowMainChatView").Invoke(null, new object[] { ChatService.eChatType.World });
                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.UIChat));
                View chat = UIManager.Instance.GetView(ViewID.UIChat);
                chat.transform.Find("offset/Bottom/Input").GetComponent<UIInput>().value = "* additem 1001 5";
                Assert.True(UICamera.Click(Child(chat, "offset/Bottom/BtnSend")));

                s.StepUntil(() => UIManager.Instance.IsOnShowing(ViewID.FloatTips));
                GMService.MsgGMRequest sent = s.Request<GMService.MsgGMRequest>(MsgDef.Command.MSG_GM_LOGIN);
                Assert.Equal(GMService.eGMType.GM_COMMAND, sent.gMType);
                Assert.Equal("* additem 1001 5", sent.content);
                Assert.Equal(0, s.Count(MsgDef.Command.ChatMessage));
            }
        }

        // A destroy observable (the gamble view's front cards) that nobody holds any more is collected; its destroy
        // stream closes on the game's thread, at a frame, not on the collector's thread.
        [Fact]
        public void ACollectedDestroyObservableClosesItsStreamOnTheGameThread()
        {
            using (GameSession s = GameSession.AtLoginScreen())
            {
                int closedOn = 0;
                SubscribeToADroppedDestroyObservable(() => closedOn = System.Threading.Thread.CurrentThread.ManagedThreadId);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                s.StepUntil(() => closedOn != 0);
                Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, closedOn);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void SubscribeToADroppedDestroyObservable(Action onClose)
        {
            FRP.DestroyObservable.Create().destObs.Subscribe((d, isClose) => { if (isClose) onClose(); });
        }

        // The role's local store keeps a value an int cannot hold (a time in milliseconds, an unsigned count above
        // int range) and gives it back.
        [Fact]
        public void LocalStoreKeepsAndGivesBackValuesAnIntCannotHold()
        {
            using (GameSession s = GameSession.AtLoginScreen())
            {
                LocalStoreHelper.Save(LocalStoreKeys.DecomposeMagic, 1700000000000L);
                Assert.Equal(1700000000000L, LocalStoreHelper.Get<long>(LocalStoreKeys.DecomposeMagic));
                LocalStoreHelper.Save(LocalStoreKeys.DecomposeMagic, 3000000000u);
                Assert.Equal(3000000000u, LocalStoreHelper.Get<uint>(LocalStoreKeys.DecomposeMagic));
                LocalStoreHelper.DeleteKey(LocalStoreKeys.DecomposeMagic);
            }
        }
    }
}
