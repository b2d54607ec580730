// Does the Unity engine's part for this project (the engine is not on this machine): builds the scene root
// that a class name names, adds that class, and runs the frame loop.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class ScenePlayer
    {
        /// <summary>
        /// The root classes that the game's scenes hold in the engine (the scenes themselves are not written): a
        /// scene of this name, once loaded, gets a root object of its name with these classes added in order; a name
        /// that is no class is another root object of the scene, which the game finds by name. The scene's contents
        /// are missing art: each root is a blank placeholder, whose children are made blank as they are looked up.
        /// </summary>
        public static readonly Dictionary<string, string[]> SceneRoots = new Dictionary<string, string[]>
        {
            // The main city's buildings: the gamble view shows its altar (CityBuilding/AltarCitynew, a blank child of the blank root).
            { "MainCitynew", new[] { "MainScene", "MainCity", "CityBuilding" } },
            { "xuzhang", new[] { "PrologueSceneMgr" } },
            { "xuanren", new[] { "CreateRole", "ScenesBuilding" } },
            // The battle scene that the copy table's battleSceneID names (the game's code adds BattleMgr to it).
            { "200101", new[] { "Scene_Battle", "BattleCamera=battle.CameraMgr", "BattleCamera/MainCamera=UnityEngine.Camera" } },
            // The first battle's scene, loaded at the prologue's end (PrologueSceneMgr), built as the copies' one.
            { "201801", new[] { "Scene_Battle", "BattleCamera=battle.CameraMgr", "BattleCamera/MainCamera=UnityEngine.Camera" } },
            // The secret area's scene: its blank MagicFam root and the scene's main camera (tagged MainCamera), by which
            // the dungeon view places its challenge infos once the boat's animation ends.
            { "Mijing", new[] { "MagicFam", "Main Camera=UnityEngine.Camera" } },
            // The world boss's ready zone (WBMainViewLogic loads it once the saloon lets the role in).
            { "WorldBoss", new[] { "SceneObj", "PlaneCollider", "Units", "Boss", "MainCamera=UnityEngine.Camera", "BattleCamera/MainCamera=UnityEngine.Camera", "WBReadyStartMono" } },
            // The guild competition's prepare area (GroupPrepareLogic loads it once the server lets the role in): its floor,
            // the players' models, its cameras and the SceneCtrl that the prepare view finds (SceneGroupPrepare).
            { "PrepareGroup", new[] { "PlaneCollider", "Models", "MainCamera=UnityEngine.Camera", "BattleCamera/MainCamera=UnityEngine.Camera", "SceneCtrl", "SceneCtrl=SceneGroupPrepare" } },
            // The plot animation editor's scene, started by its root class (BuildScene): the canvas's UIRoot and UITop
            // under the root, the editor's UI camera, the scene's main camera and the SceneCtrl that plays a plot's animation.
            { "PlotAnimationSystemInit", new[] { "PlotAnimationSystemInit/UIRoot=UnityEngine.RectTransform", "PlotAnimationSystemInit/UITop=UnityEngine.RectTransform", "CameraPlotAnimation=UnityEngine.Camera", "Main Camera=UnityEngine.Camera", "SceneCtrl", "PlotMain=PlotMain" } },
        };

        static bool s_Hooked;

        static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            string[] classes;
            if (!SceneRoots.TryGetValue(scene.name, out classes)) return;
            GameObject root = GameObject.CreatePlaceholder(scene.name);
            foreach (string entry in classes)
            {
                // "Class" goes on the root of the scene's name (a name that is no class is a blank object of the
                // scene); "Object/Child=Class" on that object of the scene, made as needed.
                if (entry.IndexOf('=') >= 0)
                {
                    AddSceneObject(entry);
                    continue;
                }
                Type type = FindType(entry);
                if (type == null) GameObject.CreatePlaceholder(entry);
                else root.AddComponent(type);
            }
        }

        static GameObject SceneObject(string path)
        {
            string[] names = path.Split('/');
            GameObject go = GameObject.Find(names[0]);
            if (go == null || go.transform.parent != null) go = new GameObject(names[0]);
            for (int i = 1; i < names.Length; i++)
            {
                Transform child = go.transform.Find(names[i]);
                if (child == null)
                {
                    child = new GameObject(names[i]).transform;
                    child.SetParent(go.transform, false);
                }
                go = child.gameObject;
            }
            return go;
        }

        /// <summary>
        /// Builds the first scene for the class: an object of that name with one child, as the scene holds it
        /// (the child, NGUI's "UI Root", carries the UIPanel and Rigidbody that Main.CleanComponent removes, and its
        /// camera with a UICamera), then adds the class.
        /// </summary>
        public static GameObject BuildScene(string className)
        {
            Type type = FindType(className);
            if (type == null) throw new ArgumentException("No class " + className + " in the game.");
            if (!s_Hooked) { s_Hooked = true; SceneManager.sceneLoaded += OnSceneLoaded; }
            // The first scene's object holding Main is GameMain: the game finds it by that name (UnScaleUIThreadTimer).
            GameObject root = new GameObject(className == "Main" ? "GameMain" : className);
            GameObject child = new GameObject("UI Root");
            child.transform.SetParent(root.transform, false);
            foreach (string part in new[] { "UIPanel", "UnityEngine.Rigidbody" })
            {
                Type t = FindType(part);
                if (t != null) child.AddComponent(t);
            }
            // The NGUI root's camera, with the UICamera that takes its input.
            GameObject camera = new GameObject("Camera");
            camera.transform.SetParent(child.transform, false);
            foreach (string part in new[] { "UnityEngine.Camera", "UICamera" })
            {
                Type t = FindType(part);
                if (t != null) camera.AddComponent(t);
            }
            // NGUI's UI camera: orthographic, one unit a pixel, seeing the UI plane it sits in.
            Camera uiCamera = camera.GetComponent<Camera>();
            uiCamera.orthographic = true;
            uiCamera.orthographicSize = Screen.height * 0.5f;
            uiCamera.nearClipPlane = -10f;
            // The scene's saved root object (what the engine deserializes from the scene before Awake):
            // Assets/Scenes/<class>.json, each member a component class of the root, in order, with the values of
            // its public fields.
            // The scene's other objects that SceneRoots names for the class, there before the root's Awake.
            string[] objects;
            if (SceneRoots.TryGetValue(className, out objects)) foreach (string entry in objects) AddSceneObject(entry);
            string saved = System.IO.Path.Combine(Application.dataPath, "Scenes", type.Name + ".json");
            if (!System.IO.File.Exists(saved))
            {
                root.AddComponent(type);
                return root;
            }
            root.SetActive(false);
            root.AddComponent(type);
            foreach (KeyValuePair<string, Newtonsoft.Json.Linq.JToken> entry in Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(saved)))
            {
                Type componentType = FindType(entry.Key);
                if (componentType == null) throw new ArgumentException("No class " + entry.Key + " in the game (" + saved + ")");
                Component component = root.GetComponent(componentType) ?? root.AddComponent(componentType);
                foreach (KeyValuePair<string, Newtonsoft.Json.Linq.JToken> field in (Newtonsoft.Json.Linq.JObject)entry.Value)
                {
                    System.Reflection.FieldInfo info = componentType.GetField(field.Key);
                    if (info == null) throw new ArgumentException("No field " + field.Key + " in " + entry.Key + " (" + saved + ")");
                    info.SetValue(component, field.Value.ToObject(info.FieldType));
                }
            }
            root.SetActive(true);
            return root;
        }

        /// <summary>
        /// An object of a scene: "Object/Child=Class" that object with the class, any other name a blank object;
        /// a camera named "Main Camera" is tagged MainCamera, as the engine's default scene camera is.
        /// </summary>
        static void AddSceneObject(string entry)
        {
            int eq = entry.IndexOf('=');
            if (eq < 0) { GameObject.CreatePlaceholder(entry); return; }
            Type type = FindType(entry.Substring(eq + 1));
            if (type == null) throw new ArgumentException("No class " + entry.Substring(eq + 1) + " in the game.");
            GameObject target = SceneObject(entry.Substring(0, eq));
            target.AddComponent(type);
            if (target.name == "Main Camera" && type == typeof(Camera)) target.tag = "MainCamera";
        }

        public static Type FindType(string name)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name);
                if (t != null) return t;
            }
            Type found = Type.GetType(name + ", Game") ?? Type.GetType(name + ", UnityEngine");
            if (found != null || name.Contains(".")) return found;
            // A scene's class named without its namespace (e.g. TestBattlePVEData in namespace battle): the one
            // MonoBehaviour of the game of that name.
            Type game = Type.GetType("Main, Game");
            if (game == null) return null;
            foreach (Type t in game.Assembly.GetTypes())
            {
                if (t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t))
                {
                    if (found != null) return null;
                    found = t;
                }
            }
            return found;
        }

        /// <summary>Runs frames until Application.Quit or the frame count; real time sleeps a frame's time between frames.</summary>
        public static int Run(int maxFrames, bool realTime)
        {
            int frames = 0;
            while (!FrameLoop.QuitRequested && (maxFrames <= 0 || frames < maxFrames))
            {
                FrameLoop.Step();
                frames++;
                if (frames == 1 || frames % 30 == 0) Console.WriteLine("Player: frame " + frames + " done");
                if (realTime) Thread.Sleep((int)(FrameLoop.FrameTime * 1000));
            }
            FrameLoop.Quit();
            return frames;
        }

        /// <summary>
        /// Starts the server stand-in (stubs/GameServer: socket and HTTP) in this process on free loopback ports
        /// and points the GAME_* settings at them; the caller disposes both servers.
        /// </summary>
        public static IDisposable[] StartServer()
        {
            GameServer.SocketServer socket = new GameServer.SocketServer(0);
            GameServer.HttpServer http = new GameServer.HttpServer(0, "127.0.0.1:" + socket.Port);
            Environment.SetEnvironmentVariable("GAME_SOCKET_ADDRESS", "127.0.0.1");
            Environment.SetEnvironmentVariable("GAME_SOCKET_PORT", socket.Port.ToString());
            Environment.SetEnvironmentVariable("GAME_HTTP_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("GAME_HTTP_PORT", http.Port.ToString());
            Console.WriteLine("Player: server stand-in GAME_SOCKET_PORT=" + socket.Port + " GAME_HTTP_PORT=" + http.Port);
            return new IDisposable[] { http, socket };
        }

        public static int Main(string[] args)
        {
            string className = "Main";
            int frames = 0;
            bool realTime = true;
            bool server = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--frames" && i + 1 < args.Length) frames = int.Parse(args[++i]);
                else if (args[i] == "--fast") realTime = false;
                else if (args[i] == "--server") server = true;
                else className = args[i];
            }
            IDisposable[] servers = server ? StartServer() : new IDisposable[0];
            Console.WriteLine("Player: starting " + className);
            BuildScene(className);
            Console.WriteLine("Player: " + className + " added to the scene (its Awake and OnEnable have run); Start runs before the first frame's Update");
            int ran = Run(frames, realTime);
            Console.WriteLine("Player: ran " + ran + " frames, " + Debug.ErrorCount + " errors logged");
            foreach (IDisposable s in servers) s.Dispose();
            return 0;
        }
    }
}
