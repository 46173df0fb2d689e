// Level builder of the find-the-butterflies game (game_13): what its scene holds, with no logic of its own.
using UnityEngine;

namespace ButterflyPlayer
{
    public static class Game13Levels
    {
        /// <summary>The butterflies of each set, named as GL13_BF's switch names them.</summary>
        public static readonly string[] Names = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J" };

        /// <summary>Where each set's butterflies sit (x, y), in the order of Names.</summary>
        public static readonly float[][] Sets =
        {
            new float[] { -4.5f, 2, -1.5f, 2, 1.5f, 2, 4.5f, 2, -3, 0, 0, 0, 3, 0, -4.5f, -2, -1.5f, -2, 1.5f, -2 },
            new float[] { -3.75f, 2.9f, -0.75f, 2.9f, 2.25f, 2.9f, 4.5f, 0.9f, -2.25f, 0.9f, 0.75f, 0.9f, 3.75f, -1.1f, -3.75f, -1.1f, -0.75f, -1.1f, 3.75f, -2.6f },
        };

        public static void Register()
        {
            EngineHost.RegisterLevel("game_13", Build);
        }

        static void Build()
        {
            Make.Obj("GL13_Manager").AddComponent<GL13_Manager>();

            GameObject all = Make.Obj("GL13_BFAll");
            GameObject[][] sets = new GameObject[2][];
            for (int s = 0; s < 2; s++)
            {
                GameObject set = Make.Obj("GL13_Butterflys0" + (s + 1), all);
                sets[s] = new GameObject[Names.Length];
                for (int i = 0; i < Names.Length; i++)
                {
                    GameObject bf = Make.Obj("GL13_Butterfly" + Names[i], set, Sets[s][2 * i], Sets[s][2 * i + 1]);
                    // C is drawn turned round (facing left); it turns by its `right` like A, B and F.
                    if (Names[i] == "C")
                        bf.transform.localEulerAngles = new Vector3(0, 180, 0);
                    GameObject body = Make.Obj("body", bf);
                    Make.Sprite(body);
                    Make.Anim(body, "idle:1", "fly:0.5");
                    sets[s][i] = bf;
                }
            }
            GL13_BFAll bfAll = all.AddComponent<GL13_BFAll>();
            bfAll.m_ButterFlys = sets[0];
            bfAll.m_SecondButterflys = sets[1];

            GameObject ui = Make.Obj("GL13_UI");
            for (int i = 0; i < Names.Length; i++)
                Make.Sprite(Make.Obj("GL13_Butterfly" + Names[i], ui, -4.5f + i, 0.4f), 0.8f, 0.6f);
            ui.AddComponent<GL13_UI>();

            Make.Touchable("GL13_OutInput", null, 0, 0, 11.52f, 7.68f).AddComponent<GL13_OutInput>();

            // The ripple prefab, parked off screen: Instantiate copies it to the tap.
            GameObject resource = Make.Obj("GL13_Resource");
            GameObject wave = Make.Obj("GL13_TouchWave", resource, 20, 0);
            Make.Sprite(wave, 1.5f, 1.5f);
            resource.AddComponent<GL13_Resource>().m_TouchWaveEffect = wave;

            GameObject bird = Make.Obj("GL13_Bird", null, 4, 3);
            Make.Sprite(bird);
            Animator birdAnim = Make.Anim(bird, "idle:3>fly", "fly:2>idle");
            bird.AddComponent<GL13_Bird>().mAnim = birdAnim;

            GameObject swing = Make.Obj("GL13_swing", null, -3.5f, -2.8f);
            Make.Sprite(swing, 2, 1);
            Animator swingAnim = Make.Anim(swing, "fly:4");
            swing.AddComponent<GL13_swing>().mSelfAnim = swingAnim;

            GameObject cloud = Make.Obj("GL13_cloud", null, -2, 3.2f);
            Make.Sprite(cloud, 2, 1);
            cloud.AddComponent<GL13_cloud>();
        }
    }
}
