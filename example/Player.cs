// The console player: it plays the part of the Unity editor and the scene files. It creates the
// objects every level keeps, loads a level through the game's own level-load path, then reads
// one command a line from standard input and feeds it to the engine stand-in.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace ButterflyPlayer
{
    /// <summary>
    /// Runs a level without the editor. Main reads the scene and options, resets EngineHost,
    /// registers every level builder, builds the kept objects and steps one frame, then loads the
    /// scene. Each later line of standard input is one command, and Run turns it into mouse, key,
    /// axis, message or text input, then steps one or more EngineHost frames so the game sees it.
    /// Blank lines and lines starting with # are skipped.
    /// </summary>
    public static class Player
    {
        /// <summary>
        /// One frame of simulated time is 1/60 s, and Frames turns seconds into frame counts with
        /// it.
        /// </summary>
        const float Frame = 1f / 60f;

        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: ButterflyPlayer SCENE [--seed N] [--prefs DIR] [--datapath DIR] [--android]");
                return 2;
            }
            string scene = args[0];
            int seed = 1;
            string dataPath = FindDataPath();
            string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ButterflyPlayer");
            bool android = false;
            for (int i = 1; i < args.Length; i++)
            {
                // A value option takes the next argument through ++i, and unknown options are
                // ignored. A value option given last throws before anything is set up.
                if (args[i] == "--seed") seed = int.Parse(args[++i]);
                else if (args[i] == "--prefs") prefs = args[++i];
                else if (args[i] == "--datapath") dataPath = args[++i];
                else if (args[i] == "--android") android = true;
            }
            Directory.CreateDirectory(prefs);
            EngineHost.Output = Console.Out;
            EngineHost.Reset(dataPath, prefs, seed);
            if (android)
                Application.platform = RuntimePlatform.Android;
            // Builders must be registered before anything is built or loaded. The kept objects and
            // main camera are built and one frame is stepped before the scene loads.
            RegisterLevels();
            EngineHost.EveryLevel = Kept.MainCamera;
            EngineHost.Build(Kept.Create);
            EngineHost.Frame();
            Load(scene);

            string line;
            while (!EngineHost.QuitRequested && (line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line == "quit")
                    break;
                // A failing command is printed, and the loop goes on with the next line.
                try
                {
                    Run(line);
                }
                catch (Exception e)
                {
                    EngineHost.Print("player error: " + e);
                }
            }
            Console.Out.Flush();
            return 0;
        }

        /// <summary>Every static class named *Levels with a static Register() adds its builders.</summary>
        static void RegisterLevels()
        {
            // Types are taken in name order, so registration order is the same on every run. A
            // *Levels type without a public static Register is skipped by the ?. call.
            foreach (Type t in typeof(Player).Assembly.GetTypes().Where(t => t.Name.EndsWith("Levels")).OrderBy(t => t.Name))
                t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
        }

        /// <summary>src/ of this checkout, found from where the player runs.</summary>
        static string FindDataPath()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Walks up from the executable's folder to the first folder holding
            // src/Butterfly.csproj. If none is found, src under the current directory is used.
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "src", "Butterfly.csproj")))
                dir = dir.Parent;
            return dir == null ? Path.GetFullPath("src") : Path.Combine(dir.FullName, "src");
        }

        static void Load(string scene)
        {
            // Loads through IWNguiMgr.LoadLevel, as the game does, then steps one frame.
            Singleton<IWNguiMgr>.Single.LoadLevel(scene);
            EngineHost.Frame();
        }

        /// <summary>
        /// Uses the invariant culture, so "0.5" parses the same under any system locale.
        /// </summary>
        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static void Frames(float seconds)
        {
            // wait 0.5 gives 0.5 / (1/60) = 30 frames. Any wait, even 0, runs at least one frame,
            // and a quit request stops the loop early.
            int n = Math.Max(1, (int)Math.Round(seconds / Frame));
            for (int i = 0; i < n && !EngineHost.QuitRequested; i++)
                EngineHost.Frame();
        }

        static void MouseAt(string x, string y)
        {
            // Commands give world coordinates, and Camera.main turns them into the screen point
            // handed to EngineHost.SetMouse.
            EngineHost.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(F(x), F(y), 0)));
        }

        static void Run(string line)
        {
            // Repeated spaces are dropped, so a[1] and a[2] are always the first two arguments. A
            // missing argument throws and is caught in Main.
            string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (a[0])
            {
                case "wait":
                    Frames(F(a[1]));
                    break;
                case "down":
                    MouseAt(a[1], a[2]);
                    EngineHost.SetButton(0, true);
                    EngineHost.Frame();
                    break;
                case "move":
                    MouseAt(a[1], a[2]);
                    EngineHost.Frame();
                    break;
                case "up":
                    MouseAt(a[1], a[2]);
                    EngineHost.SetButton(0, false);
                    EngineHost.Frame();
                    break;
                case "tap":
                    // A tap spans three frames: the press, one held frame and the release.
                    Run("down " + a[1] + " " + a[2]);
                    EngineHost.Frame();
                    Run("up " + a[1] + " " + a[2]);
                    break;
                case "rclick":
                    MouseAt(a[1], a[2]);
                    EngineHost.SetButton(1, true);
                    EngineHost.Frame();
                    EngineHost.SetButton(1, false);
                    EngineHost.Frame();
                    break;
                case "key":
                case "hold":
                case "keydown":
                case "keyup":
                    // Key names parse case-insensitively. key and hold release the key themselves,
                    // while keydown and keyup only change its state.
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
                    EngineHost.SetKey(key, a[0] != "keyup");
                    if (a[0] == "key" || a[0] == "hold")
                    {
                        // key holds for Frames(1/60), which is one frame; hold holds for the given
                        // number of seconds.
                        Frames(a[0] == "hold" ? F(a[2]) : Frame);
                        EngineHost.SetKey(key, false);
                    }
                    EngineHost.Frame();
                    break;
                case "scroll":
                    EngineHost.SetAxis("Mouse ScrollWheel", F(a[1]));
                    EngineHost.Frame();
                    // The scroll delta is cleared after one frame so it does not repeat.
                    EngineHost.SetAxis("Mouse ScrollWheel", 0);
                    break;
                case "click":
                    GameObject target = GameObject.Find(a[1]);
                    if (target == null)
                        EngineHost.Print("no object " + a[1]);
                    else
                        target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    EngineHost.Frame();
                    break;
                case "load":
                    Load(a[1]);
                    break;
                case "pause":
                    EngineHost.SendToAll("OnApplicationPause", bool.Parse(a[1]));
                    EngineHost.Frame();
                    break;
                case "menu":
                    GameObject owner = GameObject.Find(a[1]);
                    if (owner == null)
                        EngineHost.Print("no object " + a[1]);
                    else
                        foreach (Component c in owner.GetComponents<Component>())
                            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                                if (m.GetCustomAttributes<ContextMenu>().Any(item => item.menuItem == a[2]))
                                    EngineHost.InvokeMessage(c, m.Name);
                    EngineHost.Frame();
                    break;
                case "type":
                    int index = int.Parse(a[1]);
                    // TypedText is padded with nulls up to index. The text is the rest of the
                    // line, rejoined with single spaces.
                    while (EngineHost.TypedText.Count <= index)
                        EngineHost.TypedText.Add(null);
                    EngineHost.TypedText[index] = string.Join(" ", a.Skip(2));
                    EngineHost.Frame();
                    break;
                case "dump":
                    Dump.Print();
                    break;
                case "gui":
                    foreach (string g in EngineHost.GuiLines)
                        EngineHost.Print("gui: " + g);
                    break;
                default:
                    EngineHost.Print("unknown command: " + line);
                    break;
            }
        }
    }
}
