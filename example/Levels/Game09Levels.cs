// Level builder for game_09, the butterfly-assembly game: what its scene holds, with no logic of its own.
using UnityEngine;

namespace ButterflyPlayer
{
    public static class Game09Levels
    {
        // The tap areas of the model, in GL09_Model.Body order (Head is the centre), with local x, y, width, height.
        static readonly string[] Areas = { "Center", "UpRight", "UpLeft", "DownLeft", "DownRight" };
        static readonly float[,] AreaRects = { { 0, 0, 0.6f, 1.4f }, { 1.1f, 0.45f, 1.2f, 0.9f }, { -1.1f, 0.45f, 1.2f, 0.9f }, { -0.9f, -0.55f, 1, 0.9f }, { 0.9f, -0.55f, 1, 0.9f } };

        public static void Register()
        {
            EngineHost.RegisterLevel("game_09", Build);
        }

        static void Build()
        {
            // Prefabs: active objects under an inactive holder, as assets outside the scene.
            GameObject prefabs = Make.Obj("Prefabs");
            prefabs.SetActive(false);
            GameObject[] big = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                big[i] = Butterfly("Big" + i, prefabs, 0, 0);
                big[i].AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 1.2f);
            }
            GameObject effect = Make.Obj("ShowEffect", prefabs);
            Make.Sprite(effect, 2, 2);
            effect.AddComponent<ParticleSystem>();
            GL09_Resource resource = Make.Obj("GL09_Resource").AddComponent<GL09_Resource>();
            resource.m_BigButterflys = big;
            resource.m_ShowEffect = effect;

            GameObject model = Make.Obj("GL09_Model", null, 0, 0.9f);
            GL09_Model.ChildArray[] groups = new GL09_Model.ChildArray[5];
            for (int g = 0; g < 5; g++)
                groups[g] = new GL09_Model.ChildArray { Cilds = new GameObject[5] };
            for (int b = 0; b < 5; b++)
            {
                GameObject area = Make.Obj(Areas[b], model, AreaRects[b, 0], AreaRects[b, 1]);
                area.AddComponent<BoxCollider2D>().size = new Vector2(AreaRects[b, 2], AreaRects[b, 3]);
                for (int g = 0; g < 5; g++)
                {
                    groups[g].Cilds[b] = Make.Obj("p" + g, area);
                    Make.Sprite(groups[g].Cilds[b], AreaRects[b, 2], AreaRects[b, 3]);
                }
            }
            GL09_Model m = model.AddComponent<GL09_Model>();
            m.mModels = groups;
            m.m_EffectCurver = Make.Curve(0, 1, 1, 0);
            m.mm = Make.Curve(0, 0, 1, 1);

            // The input plane covers the screen; it waits out of reach until the game opens input.
            GameObject input = Make.Obj("GL09_Input", null, 0, 100);
            Make.Sprite(input, 11.52f, 7.68f);
            input.AddComponent<BoxCollider2D>();
            input.AddComponent<GL09_Input>();

            GameObject box = Make.Obj("box");
            Make.Sprite(box, 8.6f, 1.6f);
            GameObject[] slots = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                slots[i] = Make.Obj("s" + i, box, -3 + 1.5f * i, 0.9f);
                Make.Sprite(slots[i], 1, 0.8f);
            }
            for (int i = 0; i < 3; i++)
                Butterfly("Free" + i, box, -3.6f + 3.6f * i, 0.3f).AddComponent<GL09_Free>();
            GL09_box gBox = box.AddComponent<GL09_box>();
            gBox.m_Boxes = slots;
            gBox.mPopCurver = Make.Curve(0, 1, 0.5f, 1.3f, 1, 1);

            GameObject path = Make.Obj("GL09_FlyPath");
            for (int i = 0; i < 4; i++)
                Make.Obj("n" + i, path, -4 + 2.6f * i, i % 2 == 0 ? 1 : -1);
            path.AddComponent<GL09_FlyPath>().m_IsDraw = true;

            Make.Obj("GL09_Mgr").AddComponent<GL09_Mgr>();
        }

        /// <summary>A butterfly: its first child holds the sprite and the Animator with idle and fly.</summary>
        static GameObject Butterfly(string name, GameObject parent, float x, float y)
        {
            GameObject go = Make.Obj(name, parent, x, y);
            GameObject body = Make.Obj("body", go);
            Make.Sprite(body, 1.6f, 1.2f);
            Make.Anim(body, "idle", "fly");
            return go;
        }
    }
}
