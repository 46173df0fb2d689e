// Level builders for the story pages story_09 … story_16: the objects, child names, colliders,
// animator states, curves and inspector values their scripts read, with no logic of their own.
using System.Collections.Generic;
using UnityEngine;
using static ButterflyPlayer.Make;

namespace ButterflyPlayer
{
    public static class StoryBLevels
    {
        public static void Register()
        {
            EngineHost.RegisterLevel("story_09", Story09);
            EngineHost.RegisterLevel("story_10", Story10);
            EngineHost.RegisterLevel("story_11", Story11);
            EngineHost.RegisterLevel("story_12", Story12);
            EngineHost.RegisterLevel("story_13", Story13);
            EngineHost.RegisterLevel("story_14", Story14);
            EngineHost.RegisterLevel("story_15", Story15);
            EngineHost.RegisterLevel("story_16", Story16);
        }

        /// <summary>A touchable object with its own animator of those states.</summary>
        static Animator Actor(string name, GameObject parent, float x, float y, params string[] states)
        {
            return Anim(Touchable(name, parent, x, y), states);
        }

        // Three pupae: A and B flap (BF_010), any other name beeps (BF_012).
        static void Story09()
        {
            foreach (var (name, x) in new[] { ("SL09_PupaA", -3f), ("SL09_PupaB", 0f), ("SL09_PupaC", 3f) })
            {
                Animator a = Actor(name, null, x, 0, "idle", "run:1");
                a.gameObject.AddComponent<SL09_BF>().mSelfAnimator = a;
            }
        }

        // The butterfly sits on a branch; run goes on to run1, which returns to idle.
        static void Story10()
        {
            GameObject branch = Obj("SL10_Branch", null, 1, 0);
            Animator a = Actor("SL10_BF", branch, 0, 0, "idle", "run:1>run1", "run1:1>idle");
            SL10_BF bf = a.gameObject.AddComponent<SL10_BF>();
            bf.mSelfAnimator = a;
            bf.m_RunTime = 0.8f;
        }

        // The flower holds the butterfly; its model is a child with idle and fly.
        static void Story11()
        {
            GameObject flower = Obj("SL11_Flower", null, -1, -1);
            GameObject bf = Touchable("SL11_BF", flower, 0, 0);
            SL11_BF s = bf.AddComponent<SL11_BF>();
            s.m_IdleGameObject = Anim(Obj("Model", bf), "idle", "fly");
            s.m_FlyCurver = Curve(0, 0, 0.5f, 2, 1, 0);
        }

        static void Story12()
        {
            iTweenPath path = Obj("SL12_FlyPath").AddComponent<iTweenPath>();
            path.pathName = "flyPath";
            path.nodes = new List<Vector3> { new Vector3(-4, 2.5f, 0), new Vector3(-1, 3, 0), new Vector3(2, 1.5f, 0), new Vector3(4.5f, 2.5f, 0) };

            Animator fly = Actor("SL12_BF", null, -4, 2.5f, "idle", "fly");
            fly.AddState("empty", 1, null, 1);
            fly.AddState("wave", 1, null, 1);
            fly.gameObject.AddComponent<SL12_BF>().mSelfAnimator = fly;

            Animator web = Anim(Obj("SL12_Web", null, 0, -0.5f), "idle", "walk");
            Animator trapped = Actor("SL12_BF1", web.gameObject, 0, 0, "idle", "fly");
            SL12_BF1 bf1 = trapped.gameObject.AddComponent<SL12_BF1>();
            bf1.mSelfAnimator = trapped;
            bf1.m_ZhuwangAnimator = web;

            Animator lizard = Actor("SL12_Lizard", null, -3.5f, -2.5f, "idle", "eat:1");
            lizard.gameObject.AddComponent<SL12_Lizard>().mSelfAnimator = lizard;
            Animator spider = Actor("SL12_Spider", null, 3.5f, -2.5f, "idle", "eat:1");
            spider.gameObject.AddComponent<SL12_Spider>().mSelfAnimator = spider;
        }

        // No animator is set: the script takes its first child's.
        static void Story13()
        {
            GameObject bf = Touchable("SL13_BF", null, 0, 0);
            Anim(Obj("Model", bf), "idle", "run");
            bf.AddComponent<SL13_BF>().m_FlyCurve = Curve(0, 0, 1, 0.1f, 2, -0.1f, 3, 0);
        }

        // The manager gives each child its SL14_BF, which freezes the child's fly clip.
        static void Story14()
        {
            GameObject many = Obj("SL14ManysButterfly");
            for (int i = 0; i < 3; i++)
                Actor("SL14_Butterfly" + i, many, -3 + 3 * i, 1, "fly");
            many.AddComponent<SL14ManysButterfly>();
        }

        // The middle butterfly carries the name the code tests for the side sound.
        static void Story15()
        {
            GameObject manager = Obj("SL15_ManagerBF");
            foreach (var (name, x) in new[] { ("SL15_BF_Left", -4f), ("fifteen_zhongjianghudie_dianji", 0f), ("SL15_BF_Right", 4f) })
                Actor(name, manager, x, 2, "idle", "fly");
            manager.AddComponent<SL15_ManagerBF>().m_Curver = Curve(0, 0, 0.5f, 0.5f, 1, 0);

            Animator car = Actor("SL15_Car", null, -2, -2.5f, "idle", "run:1>idle");
            car.gameObject.AddComponent<SL15_Car>().mSelfAnimator = car;
            Animator chimney = Actor("SL15_Chimney", null, 2.5f, -2, "idle", "run:1>idle");
            chimney.gameObject.AddComponent<SL15_Chimney>().mSelfAnimator = chimney;
        }

        static void Story16()
        {
            Sprite(Obj("S16_Flower")).gameObject.AddComponent<S16_Flower>();
            GameObject end = Obj("IWLevelEnd", null, 0, 1);
            Sprite(end, 4, 1);
            end.AddComponent<IWLevelEnd>().m_Setting = new[]
            {
                new IWLevelEnd.LanguageMatchTexture { language = "Chinese", sprite = BlankSprite("end_Chinese") },
                new IWLevelEnd.LanguageMatchTexture { language = "English", sprite = BlankSprite("end_English") },
            };
        }
    }
}
