// Level builders for the story pages story_01 … story_08: the objects, tap areas, animator states
// and inspector values their scripts read, with blank sprites and simple curves; no logic.
using UnityEngine;
using static ButterflyPlayer.Make;

namespace ButterflyPlayer
{
    /// <summary>
    /// Registers the builders for story_01 to story_08 with EngineHost. Each builder creates a
    /// page's objects through the Make helpers and fills the script fields they read, such as
    /// animators, curves, child transforms and a prefab. Clicker and Butterfly build the two
    /// repeated shapes: a tappable BF_ClickBase script whose run state falls back to idle, and a
    /// tappable child with a rest state and fly. Bob gives each floating butterfly its own curve.
    /// </summary>
    public static class StoryALevels
    {
        public static void Register()
        {
            // Player.RegisterLevels finds Register by reflection because the class name ends in
            // Levels, so Register must stay public and static.
            EngineHost.RegisterLevel("story_01", Story01);
            EngineHost.RegisterLevel("story_02", Story02);
            EngineHost.RegisterLevel("story_03", Story03);
            EngineHost.RegisterLevel("story_04", Story04);
            EngineHost.RegisterLevel("story_05", Story05);
            EngineHost.RegisterLevel("story_06", Story06);
            EngineHost.RegisterLevel("story_07", Story07);
            EngineHost.RegisterLevel("story_08", Story08);
        }

        static void Story01()
        {
            GameObject bf = Touchable("SL01_BF", null, -2, -1.5f);
            Anim(bf, "idle", "walk", "fly", "run");
            // The fly-height curve goes from 0 up to 1 at 0.5 s and back to 0 at 1 s.
            bf.AddComponent<SL01_BF>().m_flyHight = Curve(0, 0, 0.5f, 1, 1, 0);
            // The clouds get a 2×1 sprite but no collider, unlike the Touchable objects.
            foreach (GameObject cloud in new[] { Obj("Cloud1", null, 3.2f, 2.5f), Obj("Cloud2", null, 1, 2.8f) })
            {
                Sprite(cloud, 2, 1);
                cloud.AddComponent<SL01_Cloud>();
            }
            Clicker<SL01_Windmill>("SL01_Windmill", 2, -1);
        }

        static void Story02()
        {
            GameObject tree = Obj("Tree", null, -1, 0);
            // Positions are local to Tree at (-1, 0), so this butterfly sits at world (-2, 1) and
            // the next one at (0, 1).
            Butterfly<SL02_Butter>("SL01_Butterfly", tree, -1, 1, "idle").m_FudongCurver = Bob();
            Butterfly<SL02_Butter>("SL02_Butterfly", tree, 1, 1, "idle").m_FudongCurver = Bob();
            Clicker<SL02_hua>("SL02_hua", 2, -2);
        }

        static void Story03()
        {
            GameObject bf = Obj("SL03_BF", null, 0, 0);
            GameObject model = Obj("Model", bf);
            Sprite(model, 3, 2);
            SL03_BF s = bf.AddComponent<SL03_BF>();
            // The animator lives on the Model child, not on SL03_BF, so it is handed to the script
            // directly.
            s.m_SelfAnimator = Anim(model, "idle", "walk", "fly");
            // p1 to p3 are children of SL03_BF, one unit apart, so they move with it.
            s.P = new[] { Obj("p1", bf, -1, 0).transform, Obj("p2", bf, 0, 0).transform, Obj("p3", bf, 1, 0).transform };
        }

        static void Story04()
        {
            Butterfly<SL04_BF>("SL04_BF", Obj("Flowers", null, 0, 1), -1, 0, "none").m_FudongCurver = Bob();
            Clicker<SL04_Hua>("SL04_Hua", 2, -2);
        }

        static void Story05()
        {
            GameObject prefabs = Obj("Prefabs");
            // Deactivating Prefabs also deactivates the egg beneath it; the script only gets a
            // reference to the egg through mEgg.
            prefabs.SetActive(false);
            GameObject egg = Obj("egg", prefabs);
            Sprite(egg, 0.2f, 0.2f);

            GameObject bf = Touchable("SL05_BF", null, 0, 0, 2, 2);
            // "run:2" makes run last 2 s; idle gets the default length of 1.
            Anim(bf, "idle", "run:2");
            SL05_BF s = bf.AddComponent<SL05_BF>();
            s.m_Tail = Obj("tail", bf, -0.8f, -0.3f).transform;
            s.mEgg = egg;
        }

        static void Story06()
        {
            GameObject cp = Touchable("SL06_CP", null, 0, -1, 2, 1);
            cp.AddComponent<SL06_CP>().mSelfAnimator = Anim(cp, "idle", "run");
        }

        static void Story07()
        {
            GameObject cp = Touchable("SL07_CP", null, 0, -1, 2, 1);
            cp.AddComponent<SL07_CP>().mSelfAnimator = Anim(cp, "idle", "run");
        }

        static void Story08()
        {
            GameObject insect = Touchable("SL08_Insect", null, -2, -1);
            insect.AddComponent<SL08_Insect>().mSelfAnimator = Anim(insect, "idle", "run");
            GameObject pupa = Touchable("SL08_Pupa", null, 2, 1, 0.6f, 1.2f);
            pupa.AddComponent<SL08_Pupa>().mSelfAnimator = Anim(pupa, "idle", "run");
        }

        /// <summary>A tapped object on BF_ClickBase: its run goes back to idle when it ends.</summary>
        static void Clicker<T>(string name, float x, float y) where T : BF_ClickBase
        {
            GameObject go = Touchable(name, null, x, y);
            // With "run>idle", run lasts the default 1 s and then goes back to idle.
            go.AddComponent<T>().mSelfAnimator = Anim(go, "idle", "run>idle");
        }

        /// <summary>A butterfly under parent with its rest state and fly.</summary>
        static T Butterfly<T>(string name, GameObject parent, float x, float y, string rest) where T : Component
        {
            GameObject go = Touchable(name, parent, x, y);
            Anim(go, rest, "fly");
            return go.AddComponent<T>();
        }

        /// <summary>Up and back down over 1.5 s.</summary>
        static AnimationCurve Bob()
        {
            return Curve(0, 0, 0.75f, 0.4f, 1.5f, 0);
        }
    }
}
