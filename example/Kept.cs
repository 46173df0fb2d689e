// The objects that every level keeps, as the game's first scene holds them: the game manager, the
// sound objects, the NGUI root with the page bar and the settings panel; and the main camera that
// each level's scene holds.
using System.Collections.Generic;
using UnityEngine;

namespace ButterflyPlayer
{
    static class Kept
    {
        /// <summary>
        /// Each name yields one background-music entry whose clip is loaded from "Sound/Music_"
        /// plus the name.
        /// </summary>
        public static readonly string[] GameLevels = { "home", "game_02", "game_04", "game_07", "game_09", "game_10", "game_13", "game_14" };

        /// <summary>The main camera that every level's scene holds, not kept.</summary>
        public static void MainCamera()
        {
            // The camera sits at z = -10 to look at sprites on z = 0; an orthographic size of 3.84
            // is half the view height, so it shows 7.68 units, 11.52 wide on a 3:2 screen, the
            // size of the levels' touch planes.
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            Camera cam = camera.AddComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 3.84f;
            camera.AddComponent<IWCamera>();
        }

        public static void Create()
        {
            // Only the objects passed through Keep survive scene loads, and the children built
            // under them go along with them.
            GameObject manager = Keep(new GameObject("ButterflyManager"));
            manager.AddComponent<ButterflyManager>();
            manager.AddComponent<QuitGame>();

            Keep(new GameObject("IWSound")).AddComponent<IWSound>();

            IWSoundBackground background = Keep(new GameObject("IWSoundBackground")).AddComponent<IWSoundBackground>();
            background.m_MatchSound = new List<IWSoundBackground.LevelMatchSound>();
            foreach (string level in GameLevels)
                background.m_MatchSound.Add(new IWSoundBackground.LevelMatchSound { level = level, filename = Clip("Music_" + level), volume = 1 });

            // Resources.Load yields null when no clip exists at the path, so a missing file leaves
            // the field null.
            Keep(new GameObject("IWSoundStory")).AddComponent<IWSoundStory>().bkSoundClipName = Clip("Music_story");
            Keep(new GameObject("IWSoundReading")).AddComponent<IWSoundReading>();
            Keep(new GameObject("IWSoundListenerEvent")).AddComponent<IWSoundListenerEvent>();
            Keep(new GameObject("IWSoundListener")).AddComponent<IWSoundListener>();

            GameObject ngui = Keep(new GameObject("IWNguiMgr"));
            GameObject bar = Child(ngui, "PanelUI");
            foreach (string button in new[] { "SpriteHome", "SpriteMenu", "SpriteLeft", "SpriteRight" })
                Child(bar, button).AddComponent<UIButton>();
            IWPanelUI panelUI = bar.AddComponent<IWPanelUI>();

            GameObject setting = Child(ngui, "PanelSetting");
            // Child builds the "SpriteHead" node on the way, so the later "SpriteHead/CheckSound"
            // toggle finds it and lands beside this button.
            Child(setting, "SpriteHead/SpriteHomeBack").AddComponent<UIButton>();
            Toggle(setting, "SpriteHead/CheckSound");
            // Container0 to Container2 under ReadMethods; the first call also creates Text1 and
            // ReadMethods, and the later calls reuse them.
            for (int i = 0; i <= 2; i++)
                Toggle(setting, "Text1/ReadMethods/Container" + i);
            for (int i = 0; i <= 1; i++)
                Toggle(setting, "Text1/Content/Container" + i);
            // Each name in LinkType gets a button of the same name under a shared "Link" node, so
            // adding an enum value adds a button.
            foreach (string link in System.Enum.GetNames(typeof(IWPanelSetting.LinkType)))
                Child(setting, "Link/" + link).AddComponent<UIButton>();
            // The component is added while the panel is still active, so it is awake before the
            // panel is hidden.
            IWPanelSetting panelSetting = setting.AddComponent<IWPanelSetting>();
            setting.SetActive(false);
            // The manager is made last so that both panel components already exist when its fields
            // are filled.
            IWNguiMgr mgr = ngui.AddComponent<IWNguiMgr>();
            mgr.m_PanelUI = panelUI;
            mgr.m_PanelSetting = panelSetting;
        }

        static GameObject Keep(GameObject go)
        {
            // DontDestroyOnLoad acts on root objects; every caller passes a new object that has no
            // parent.
            Object.DontDestroyOnLoad(go);
            return go;
        }

        static AudioClip Clip(string name)
        {
            return Resources.Load<AudioClip>("Sound/" + name);
        }

        /// <summary>The object at the child path under parent, made with the nodes on the way.</summary>
        public static GameObject Child(GameObject parent, string path)
        {
            // Each segment is looked up with Find among the current node's children and made only
            // when absent: "Text1/Content/Container1" creates just Container1 once Text1 and
            // Content exist.
            Transform t = parent.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    // Setting parent keeps the new node's world position at the origin, so its
                    // local position offsets the parent's.
                    next.parent = t;
                }
                t = next;
            }
            return t.gameObject;
        }

        /// <summary>
        /// A toggle node carries both UIToggle and UIButton on the same object.
        /// </summary>
        static void Toggle(GameObject parent, string path)
        {
            GameObject go = Child(parent, path);
            go.AddComponent<UIToggle>();
            go.AddComponent<UIButton>();
        }
    }
}
