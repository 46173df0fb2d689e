// Level builder for game_07, the caterpillar that eats the fruit: what its scene holds, with no logic.
using System.Collections.Generic;
using UnityEngine;

namespace ButterflyPlayer
{
    public static class Game07Levels
    {
        public static void Register()
        {
            EngineHost.RegisterLevel("game_07", Build);
        }

        static readonly string[] Foods = { "Apple", "Leaf", "Pear", "Plum" };
        // The side of each fruit's edible box: whole 0.32-unit cells of the 512 px mask (14, 12, 12, 13).
        static readonly float[] Edible = { 4.48f, 3.84f, 3.84f, 4.16f };

        static void Build()
        {
            // The worm: six nodes, the head (node 0) to the right, with its animator and chewing sound.
            GameObject worm = Make.Obj("GL07_Worm");
            GL07Player player = worm.AddComponent<GL07Player>();
            player.m_Nodes = new Transform[6];
            for (int i = 0; i < 6; i++)
            {
                GameObject node = Make.Obj("Node" + i, worm, 0.75f - 0.3f * i, 0);
                Make.Sprite(node, 0.4f, 0.4f);
                player.m_Nodes[i] = node.transform;
            }
            player.mIsNeedRotation = true;
            GL07PlayerAnim anim = worm.AddComponent<GL07PlayerAnim>();
            anim.m_SelfAnimator = Make.Anim(worm, "idle", "walk:1>idle", "eat:0.5>idle");

            // The butterfly it becomes, grown in at the centre.
            GameObject butterfly = Make.Obj("GL07_Butterfly");
            Make.Sprite(butterfly, 1.2f, 1);
            butterfly.transform.localScale = Vector3.zero;
            butterfly.AddComponent<GL07Butterfly>();

            GL07ResourceSelect select = Make.Obj("GL07ResourceSelect").AddComponent<GL07ResourceSelect>();
            select.m_ManyPlayers = new[] { new GL07ResourceSelect.PlayerLink { m_Player = player, m_Butterfly = butterfly } };

            // "/__": the pupa with its effects, and the hiccup effect that is copied on each release.
            GameObject root = Make.Obj("__");
            GameObject fx1 = Make.Obj("GL07_FX1", root, 4.2f, -2.6f);
            fx1.AddComponent<ParticleSystem>();
            fx1.SetActive(false);
            Make.Obj("GL07_FX2", root, 0, -10).AddComponent<ParticleSystem>();
            GameObject late = Make.Obj("GL07_PupaLate", root, 0, -10);
            late.AddComponent<ParticleSystem>();
            GameObject pupaObj = Make.Touchable("GL07_Pupa", root, 4.2f, -2.6f, 0.8f, 1.2f);
            GL07Pupa pupa = pupaObj.AddComponent<GL07Pupa>();
            pupa.mSelfAnimator = Make.Anim(pupaObj, "idle1:1>idle2", "idle2", "walk:1");
            pupa.m_LateEffect = late;
            pupaObj.SetActive(false);

            // The fruit: four sprites of the 512 px mask (one is shown), each with its edible area.
            GameObject food = Make.Obj("GL07_Food");
            GL07FoodLate foodLate = Make.Obj("GL07FoodLate").AddComponent<GL07FoodLate>();
            GL07Mask mask = Make.Obj("GL07Mask").AddComponent<GL07Mask>();
            mask.m_ShowSpriteRender = new SpriteRenderer[4];
            mask.m_SourceTextures = new Texture2D[4];
            mask.m_MaskingTextures = new Texture2D[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject fruit = Make.Obj(Foods[i], food);
                mask.m_ShowSpriteRender[i] = Make.Sprite(fruit, 5.12f, 5.12f);
                Make.Obj("Edible", fruit).AddComponent<BoxCollider2D>().size = new Vector2(Edible[i], Edible[i]);
                fruit.SetActive(false);
                mask.m_SourceTextures[i] = new Texture2D(512, 512);
                mask.m_MaskingTextures[i] = new Texture2D(512, 512);
                GameObject core = Make.Obj(Foods[i], foodLate.gameObject);
                Make.Sprite(core, 1, 2);
                core.SetActive(false);
            }
            mask.m_smallTexture = new Texture2D(32, 32);
            mask.m_MatMask = new Material(Shader.Find("Custom/GL07Mask"));

            // The full-screen touch plane.
            GameObject input = Make.Obj("GL07_Input");
            input.AddComponent<BoxCollider2D>().size = new Vector2(11.52f, 7.68f);
            input.AddComponent<GL07PlayerControl>();

            GameObject path = Make.Obj("GL07PathAfterBiger");
            iTweenPath it = path.AddComponent<iTweenPath>();
            it.pathName = "GL07PathAfterBiger";
            it.nodes = new List<Vector3> { new Vector3(2.8f, -1.2f, 0), new Vector3(3.6f, -2, 0), new Vector3(4.2f, -2.6f, 0) };

            GL07Manager manager = Make.Obj("GL07Manager").AddComponent<GL07Manager>();
            manager.m_BeginAnimCurver = Make.Curve(0, 0, 1, 1);
            manager.m_CenterAnimCurver = Make.Curve(0, 0, 1, 1);
            manager.m_ButterAnimCurver = Make.Curve(0, 0, 1, 1);
        }
    }
}
