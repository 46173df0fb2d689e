// Level builder for game_04, pairing the butterflies by colour: what its scene holds, with no logic.
using UnityEngine;

namespace ButterflyPlayer
{
    public static class Game04Levels
    {
        public static void Register()
        {
            EngineHost.RegisterLevel("game_04", Build);
        }

        static void Build()
        {
            // Two butterflies of each colour, mixed over two rows; each has its sprite and its
            // flying animator on its first child.
            System.Type[] kinds = { typeof(GL04ButterflyBlue), typeof(GL04ButterflyRed), typeof(GL04ButterflyPurple), typeof(GL04ButterflyYellow) };
            int[] order = { 0, 1, 2, 3, 1, 3, 0, 2 };
            for (int i = 0; i < order.Length; i++)
            {
                GL04Butterfly.BUTTERTYPE type = (GL04Butterfly.BUTTERTYPE)order[i];
                GameObject fly = Make.Obj(type + (i < 4 ? "1" : "2"), null, -4.5f + 3 * (i % 4), i < 4 ? 2 : -1);
                GL04Butterfly script = (GL04Butterfly)fly.AddComponent(kinds[order[i]]);
                script.m_ButterType = type;
                fly.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
                GameObject body = Make.Obj("body", fly);
                Make.Sprite(body, 0.8f, 0.8f);
                Make.Anim(body, "fly");
            }

            GameObject flower = Make.Touchable("GL04Flower", null, 4.6f, -3, 1.2f, 1.2f);
            Make.Anim(flower, "idle", "run:1>idle");
            flower.AddComponent<GL04Flower>();

            // The resources: the highlight material, the vanishing effect copied at each butterfly
            // that goes (a prefab, kept out of view) and the photos that fly in at the end.
            GL04Resource res = Make.Obj("GL04Resource").AddComponent<GL04Resource>();
            res.m_ButterflyMaterial = new Material(Shader.Find("Sprites/Edging")) { name = "Edging" };
            GameObject died = Make.Obj("DiedEffect", null, 0, -20);
            died.AddComponent<ParticleSystem>();
            res.m_ButterflyDiedEffect = died;
            GameObject photos = Make.Obj("GL04Photos");
            GL04Photos show = photos.AddComponent<GL04Photos>();
            show.m_Photos = new SpriteRenderer[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject photo = Make.Obj("Photo" + (i + 1), photos, -3 + 3 * i, 0);
                show.m_Photos[i] = Make.Sprite(photo, 2.5f, 2);
                photo.SetActive(false);
            }
            show.m_ManySprites = new Sprite[5];
            for (int i = 0; i < 5; i++)
                show.m_ManySprites[i] = Make.BlankSprite("photo" + (i + 1), 2.5f, 2);
            photos.SetActive(false);
            res.m_Photos = photos;

            Make.Obj("GL04Manager").AddComponent<GL04Manager>();
        }
    }
}
