// The stand-in's own host (Unity engine is not on this machine): the player loop, input feed, levels and the world's objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static TextWriter Output = Console.Out;
        public static List<string> TypedText = new List<string>();
        public static bool QuitRequested;
        public static List<string> GuiLines = new List<string>();
        public static event Action Tick;
        // What every level's scene holds besides its own builder's objects, built first on each load.
        public static Action EveryLevel;

        internal const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time;
        internal static int frameCount;
        internal static bool inFixed;
        internal static List<string> guiDrawing;

        static readonly List<Component> pendingWake = new List<Component>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static readonly List<string> levelOrder = new List<string>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static int building;
        static bool busy;
        static string pendingLevel;
        static double fixedAccum;

        public static void Print(string line)
        {
            Output.WriteLine(line);
        }

        // A fresh world: everything destroyed without messages, the stand-in's statics cleared, time 0, Random seeded, no levels.
        public static void Reset(string dataPath, string persistentDataPath, int seed)
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            coroutines.Clear();
            pendingWake.Clear();
            destroys.Clear();
            levels.Clear();
            levelOrder.Clear();
            EveryLevel = null;
            building = 0;
            busy = false;
            pendingLevel = null;
            time = 0;
            frameCount = 0;
            fixedAccum = 0;
            inFixed = false;
            guiDrawing = null;
            TypedText = new List<string>();
            GuiLines = new List<string>();
            QuitRequested = false;
            Object.lastId = 0;
            Input.Reset();
            Application.Reset(dataPath, persistentDataPath);
            Resources.Reset();
            PlayerPrefs.Reset();
            AudioListener.pause = false;
            RenderTexture.active = null;
            GUI.color = Color.white;
            Physics2D.Reset();
            Random.InitState(seed);
        }

        public static void RegisterLevel(string name, Action build)
        {
            if (!levels.ContainsKey(name))
            {
                levelOrder.Add(name);
            }
            levels[name] = build;
        }

        // Awake and OnEnable of what build makes wait until it returns, as a scene load deserializes all before waking it.
        public static void Build(Action build)
        {
            BeginBuild();
            try
            {
                build();
            }
            finally
            {
                EndBuild();
            }
        }

        internal static void BeginBuild()
        {
            building++;
        }

        internal static void EndBuild()
        {
            if (--building > 0)
            {
                return;
            }
            while (pendingWake.Count > 0)
            {
                Component[] wake = pendingWake.ToArray();
                pendingWake.Clear();
                foreach (Component c in wake)
                {
                    if (c && c.go.activeInHierarchy)
                    {
                        Wake(c);
                    }
                }
            }
        }

        /// <summary>
        /// Each frame adds exactly FrameTime to the clock, whatever real time passes, so the
        /// scripts always see 60 frames a second. In Unity, a frame lasts as long as it really
        /// takes.
        /// </summary>
        public static void Frame()
        {
            busy = true;
            frameCount++;
            time += FrameTime;
            Input.NextFrame();
            RunStarts();
            fixedAccum += FrameTime;
            while (fixedAccum >= Time.fixedDeltaTime - 1e-6)
            {
                fixedAccum -= Time.fixedDeltaTime;
                inFixed = true;
                CallAll("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                inFixed = false;
            }
            RunStarts();
            // LateUpdate is never called by this loop. Unity calls it after Update on every
            // enabled script that has it.
            CallAll("Update");
            RunCoroutines(false);
            foreach (Component c in AllComponents())
            {
                Animator a = c as Animator;
                if (a != null)
                {
                    a.Step(FrameTime);
                }
                AudioSource s = c as AudioSource;
                if (s != null)
                {
                    s.Step(FrameTime);
                }
            }
            if (Tick != null)
            {
                Tick();
            }
            guiDrawing = new List<string>();
            GUI.fieldIndex = 0;
            // OnGUI runs once per frame here, with GUI.fieldIndex reset first so that text fields
            // match TypedText in the order they are drawn. Unity calls OnGUI several times a
            // frame, once for each GUI event.
            CallAll("OnGUI");
            GuiLines = guiDrawing;
            guiDrawing = null;
            // Here every live, started script gets OnDrawGizmos each frame. Unity calls it only in
            // the editor, when it draws its views.
            CallAll("OnDrawGizmos");
            RunCoroutines(true);
            // Destroys take effect only at this point, after OnGUI and the end-of-frame
            // coroutines, for entries whose time has come. Unity finishes a destroy after the
            // current Update loop and before rendering.
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
            {
                if (time + 1e-6 >= d.Value)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            busy = false;
            LoadPending();
        }

        public static void SetMouse(Vector3 screenPixels)
        {
            Input.mouse = screenPixels;
        }

        public static void SetButton(int button, bool down)
        {
            Input.buttons[button] = down;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                Input.keys.Add(key);
            }
            else
            {
                Input.keys.Remove(key);
            }
        }

        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        // Calls a method of that object by name whatever its access.
        public static void InvokeMessage(Object target, string method)
        {
            Call(target, method, null, false);
        }

        // Sends a message with one argument to every script on an active object (OnApplicationPause, OnLevelWasLoaded).
        public static void SendToAll(string message, object arg)
        {
            foreach (Component c in AllComponents())
            {
                if (c is MonoBehaviour && c && c.awoken && c.go.activeInHierarchy)
                {
                    Call(c, message, arg, true);
                }
            }
        }

        internal static List<Component> AllComponents()
        {
            List<Component> all = new List<Component>();
            foreach (GameObject go in objects)
            {
                all.AddRange(go.components);
            }
            return all;
        }

        // The most derived method of that name (a script's own, not MonoBehaviour's), whatever its access.
        static MethodInfo FindMethod(Type type, string name, bool hasArg)
        {
            (Type, string, bool) key = (type, name, hasArg);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
            {
                return found;
            }
            Type stopAt = typeof(MonoBehaviour).IsAssignableFrom(type) ? typeof(MonoBehaviour) : null;
            for (Type t = type; t != null && t != stopAt && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name == name && !m.IsGenericMethodDefinition && n <= 1 && (found == null || (n == 1) == hasArg))
                    {
                        found = m;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        internal static void Call(Object target, string name, object arg, bool hasArg)
        {
            MethodInfo m = FindMethod(target.GetType(), name, hasArg);
            if (m == null)
            {
                return;
            }
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                args = new object[] { arg == null && ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : arg };
            }
            try
            {
                IEnumerator routine = m.Invoke(target, args) as IEnumerator;
                MonoBehaviour mb = target as MonoBehaviour;
                if (routine != null && mb != null)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Print("error: " + e.InnerException);
            }
        }

        static void Call(Component c, string name)
        {
            Call(c, name, null, false);
        }

        internal static void Send(GameObject go, string name, object value)
        {
            if (go.activeInHierarchy)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour && c)
                    {
                        Call(c, name, value, value != null);
                    }
                }
            }
        }

        static void CallAll(string name)
        {
            foreach (Component c in AllComponents())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.live && mb.started)
                {
                    Call(mb, name);
                }
            }
        }

        // Start, before the first Update, for every live script that has not had it.
        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (Component c in AllComponents())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.live && !mb.started)
                    {
                        mb.started = true;
                        any = true;
                        Call(mb, "Start");
                    }
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.Ready(endOfFrame))
                {
                    co.Advance();
                }
            }
            coroutines.RemoveAll(co => co.done);
        }

        static void StopCoroutines(Func<MonoBehaviour, bool> of)
        {
            foreach (Coroutine co in coroutines)
            {
                if (of(co.owner))
                {
                    co.done = true;
                }
            }
        }

        // The component's object is active: Awake once, then OnEnable if enabled (deferred while building).
        internal static void Wake(Component c)
        {
            if (building > 0)
            {
                if (!pendingWake.Contains(c))
                {
                    pendingWake.Add(c);
                }
                return;
            }
            if (!c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour)
                {
                    Call(c, "Awake");
                }
            }
            if (c && c.go.activeInHierarchy && c.Enabled)
            {
                SetLive(c, true);
            }
        }

        internal static void SetLive(Component c, bool on)
        {
            if (c.live == on)
            {
                return;
            }
            c.live = on;
            c.Live(on);
            if (c is MonoBehaviour)
            {
                Call(c, on ? "OnEnable" : "OnDisable");
            }
        }

        // Runs change (activation or reparenting), then OnDisable/OnEnable on the objects whose activeInHierarchy it changed.
        internal static void ChangeHierarchy(Transform root, Action change)
        {
            List<GameObject> all = new List<GameObject>();
            List<bool> was = new List<bool>();
            Collect(root, all, was);
            change();
            for (int i = 0; i < all.Count; i++)
            {
                GameObject go = all[i];
                if (was[i] && !go.activeInHierarchy)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        SetLive(c, false);
                    }
                    StopCoroutines(mb => mb.go == go);
                }
            }
            for (int i = 0; i < all.Count; i++)
            {
                GameObject go = all[i];
                if (!was[i] && go.activeInHierarchy)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c && go.activeInHierarchy)
                        {
                            Wake(c);
                        }
                    }
                }
            }
        }

        static void Collect(Transform t, List<GameObject> all, List<bool> was)
        {
            all.Add(t.gameObject);
            was.Add(t.gameObject.activeInHierarchy);
            foreach (Transform c in t.children)
            {
                Collect(c, all, was);
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, time + delay));
        }

        /// <summary>
        /// A Transform passed on its own is left in place here with no message, whereas Unity
        /// refuses to destroy a Transform and logs an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                List<GameObject> all = new List<GameObject>();
                Collect(go.transform, all, new List<bool>());
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        SetLive(c, false);
                    }
                    StopCoroutines(mb => mb.go == g);
                }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c.awoken && c is MonoBehaviour)
                        {
                            Call(c, "OnDestroy");
                        }
                    }
                }
                Transform p = go.transform.parentField;
                if (p != null)
                {
                    p.children.Remove(go.transform);
                    go.transform.parentField = null;
                }
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    objects.Remove(g);
                    foreach (Component c in g.components)
                    {
                        c.destroyed = true;
                    }
                }
            }
            else if (comp == null)
            {
                obj.destroyed = true;
            }
            else if (!(comp is Transform))
            {
                SetLive(comp, false);
                StopCoroutines(mb => mb == comp);
                if (comp.awoken && comp is MonoBehaviour)
                {
                    Call(comp, "OnDestroy");
                }
                comp.destroyed = true;
                comp.go.components.Remove(comp);
            }
        }

        internal static bool HasLevel(string name)
        {
            return levels.ContainsKey(name);
        }

        // Within a frame the load happens at its end; from the host, at once.
        internal static void LoadLevel(string name)
        {
            pendingLevel = name;
            if (!busy)
            {
                LoadPending();
            }
        }

        static void LoadPending()
        {
            while (pendingLevel != null && !busy)
            {
                string name = pendingLevel;
                pendingLevel = null;
                busy = true;
                foreach (GameObject go in objects.ToArray())
                {
                    if (go && go.transform.parent == null && !go.kept)
                    {
                        DestroyNow(go);
                    }
                }
                int index = levelOrder.IndexOf(name);
                Application.loadedLevelName = name;
                Build(() =>
                {
                    if (EveryLevel != null)
                    {
                        EveryLevel();
                    }
                    levels[name]();
                });
                // The index sent is the level's place in registration order, not a build index
                // from Unity's build settings.
                SendToAll("OnLevelWasLoaded", index);
                busy = false;
            }
        }
    }
}
