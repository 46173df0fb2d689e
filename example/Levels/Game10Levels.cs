// Level builder for the dress-up game (game_10): what its scene holds, with no logic of its own.
using UnityEngine;

namespace ButterflyPlayer
{
    public static class Game10Levels
    {
        static readonly string[] Slots = { "chujiao", "maozi", "yanjing", "zuiba" };
        static readonly float[] SlotY = { 2.3f, 1.6f, 0.9f, 0.2f };

        public static void Register()
        {
            EngineHost.RegisterLevel("game_10", Build);
        }

        static void Build()
        {
            // Two main butterflies, hidden until the drawing begins; each has its four decoration slots.
            GameObject[] butterflies = new GameObject[2];
            Material drawMaterial = new Material(Shader.Find("Custom/GL10Draw"));
            GL10Draw.DrawGameObject[] manys = new GL10Draw.DrawGameObject[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject bf = butterflies[i] = Make.Obj("Butterfly" + (i + 1));
                Make.Sprite(bf, 5.12f, 5.12f).sharedMaterial = drawMaterial;
                GameObject decoration = Make.Obj("Decoration", bf);
                for (int s = 0; s < Slots.Length; s++)
                    Make.Touchable(Slots[s], decoration, 0, SlotY[s], 0.6f, 0.6f).SetActive(false);
                bf.SetActive(false);
                manys[i] = new GL10Draw.DrawGameObject { mSelf = bf.transform, m_SourceTex = new Texture2D(256, 512) };
            }
            Make.Obj("GL10Manager").AddComponent<GL10Manager>().m_MainDraw = butterflies;

            // The egg: a clip frozen until tapped, played on to its stop points.
            GameObject egg = Make.Touchable("GL10Egg", null, 0, 0, 2, 2.5f);
            Animator eggAnim = Make.Anim(egg, "crack");
            egg.AddComponent<GL10Egg>().mSelfAnimator = eggAnim;

            GL10Draw draw = Make.Obj("GL10Draw").AddComponent<GL10Draw>();
            draw.m_Manys = manys;
            draw.m_DrawMaterial = drawMaterial;
            draw.m_Paintbrush = new Material(Shader.Find("Custom/Paintbrush"));
            draw.m_BrushTextures = new Texture2D[4];
            for (int i = 0; i < 4; i++)
                draw.m_BrushTextures[i] = new Texture2D(16, 16);
            draw.m_ScaleCurver = Make.Curve(0, 0, 0.7f, 1.1f, 1, 1);

            // The full-screen input plane.
            Make.Touchable("GL10Input", null, 0, 0, 11.52f, 7.68f).AddComponent<GL10Input>();

            // The colour tray below the screen, its swatches a row; the first is selected.
            GameObject colors = Make.Obj("GL10SelectColor", null, 0, -4.5f);
            colors.AddComponent<GL10SelectColor>().m_backCurve = Make.Curve(0, 0, 0.7f, 1.1f, 1, 1);
            for (int i = 0; i < 4; i++)
            {
                GL10Select select = Make.Touchable("Select" + (i + 1), colors, -3 + 2 * i, 0, 0.8f, 0.8f).AddComponent<GL10Select>();
                select.mType = i;
                select.m_SelectSprite = Make.BlankSprite("Select" + (i + 1) + "_on", 0.8f, 0.8f);
                select.m_isSelected = i == 0;
            }

            // The tick button, popped in at the top right on begin.
            GameObject ok = Make.Touchable("GL10OkDraw", null, 4.86f, 2.1f);
            ok.transform.localScale = Vector3.zero;
            GL10OkDraw okDraw = ok.AddComponent<GL10OkDraw>();
            okDraw.m_Render = ok.GetComponent<SpriteRenderer>();
            okDraw.m_Sprites = new[] { okDraw.m_Render.sprite, Make.BlankSprite("GL10OkDraw_down") };
            okDraw.m_ShowCurver = Make.Curve(0, 0, 1, 1);

            // One tray per decoration, below the screen, three items each with their shadows.
            foreach (GL10SelectThingsBase.WhichOne one in System.Enum.GetValues(typeof(GL10SelectThingsBase.WhichOne)))
            {
                GameObject tray = Make.Obj("Things_" + one, null, 0, -4.5f);
                Sprite[] shadows = new Sprite[3];
                for (int i = 0; i < 3; i++)
                {
                    Make.Touchable("item (" + (i + 1) + ")", tray, -2 + 2 * i, 0, 0.8f, 0.8f).GetComponent<SpriteRenderer>().sprite.name = one + "_" + (i + 1);
                    shadows[i] = Make.BlankSprite(one + "_shadow" + (i + 1), 0.8f, 0.8f);
                }
                GL10SelectThings things = tray.AddComponent<GL10SelectThings>();
                things.m_WhichOne = one;
                things.m_Shadows = shadows;
                things.m_backCurve = Make.Curve(0, 0, 0.7f, 1.1f, 1, 1);
            }

            // The camera, shown when the last decoration is in place.
            GameObject cam = Make.Touchable("GL10GameCamera", null, 4.5f, 2.1f, 1.2f, 1);
            cam.transform.localScale = Vector3.zero;
            GL10GameCamera gameCamera = cam.AddComponent<GL10GameCamera>();
            gameCamera.m_ShowCurver = Make.Curve(0, 0, 0.7f, 1.1f, 1, 1);
            gameCamera.m_PopCurver = Make.Curve(0, 1, 0.5f, 1.2f, 1, 1);
            gameCamera.m_FinishCurver = Make.Curve(0, 1, 1, 0);

            // The photo above the screen, with the flash over the whole screen.
            GameObject white = Make.Obj("WhiteColor", null, 0, 0);
            Make.Sprite(white, 11.52f, 7.68f);
            white.SetActive(false);
            GameObject photo = Make.Obj("GL10GamePhoto", null, 0, 8);
            GameObject show = Make.Obj("Photo", photo);
            Make.Sprite(show, 7.68f, 5.12f);
            show.SetActive(false);
            GameObject frame = Make.Obj("Photoframe", photo);
            Make.Sprite(frame, 8, 5.5f);
            frame.SetActive(false);
            GL10GamePhoto gamePhoto = photo.AddComponent<GL10GamePhoto>();
            gamePhoto.m_ShowPhoto = show;
            gamePhoto.m_ShowPhotoframe = frame;
            gamePhoto.m_ShowMaterial = new Material(Shader.Find("Custom/GL10Photo"));
            gamePhoto.m_WhiteColor = white;
            gamePhoto.m_LightCurver = Make.Curve(0, 0, 0.5f, 1, 1, 0);
        }
    }
}
