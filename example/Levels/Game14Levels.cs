// Level builders for the flying game (game_14) and its level editor (game_14_editor): what their
// scenes hold, with no logic of their own. The layout itself comes from gl14itemlist.xml.
using UnityEngine;

namespace ButterflyPlayer
{
    public static class Game14Levels
    {
        public static void Register()
        {
            // Both level names share the prefab set built by Prefabs.
            EngineHost.RegisterLevel("game_14", Game);
            EngineHost.RegisterLevel("game_14_editor", Editor);
        }

        /// <summary>
        /// The prefabs, kept under "/__" far above the screen: index 0 is a placeholder the scripts
        /// skip; stumps kill through a trigger child named "hit".
        /// </summary>
        static GameObject[] Prefabs(GameObject holder)
        {
            // Stump01's trigger lies at the stump's own origin, 0.8 by 1.6 units.
            GameObject stump1 = Prefab(holder, "Stump01", 1, 2);
            BoxCollider2D hit1 = Make.Obj("hit", stump1).AddComponent<BoxCollider2D>();
            hit1.isTrigger = true;
            hit1.size = new Vector2(0.8f, 1.6f);
            GameObject stump2 = Prefab(holder, "Stump02", 1.2f, 1.6f);
            // Stump02's trigger sits 0.8 units below its centre and carries a polygon collider
            // with GL14ResetPolygon beside it.
            GameObject hit2 = Make.Obj("hit", stump2, 0, -0.8f);
            hit2.AddComponent<PolygonCollider2D>().isTrigger = true;
            hit2.AddComponent<GL14ResetPolygon>();
            // The order is fixed: 0 Empty, 1 Flower, 2 Stump01, 3 Stump02, 4 Cloud01, 5 BG01_ul, 6
            // Tree; the game and the editor get the same indices.
            return new[] { Prefab(holder, "Empty", 1, 1), Prefab(holder, "Flower", 1, 1.5f), stump1, stump2,
                Prefab(holder, "Cloud01", 2, 1), Prefab(holder, "BG01_ul", 6, 1), Prefab(holder, "Tree", 3, 5) };
        }

        /// <summary>
        /// The sprite is sized w by h units and placed under the holder.
        /// </summary>
        static GameObject Prefab(GameObject holder, string name, float w, float h)
        {
            GameObject go = Make.Obj(name, holder);
            Make.Sprite(go, w, h);
            return go;
        }

        static GameObject Holder()
        {
            // At y = 100 the holder is far outside the view, which spans y from -3.84 to 3.84
            // under the main camera.
            return Make.Obj("__", null, 0, 100);
        }

        static void Game()
        {
            GameObject holder = Holder();
            GameObject[] prefabs = Prefabs(holder);
            Make.Obj("GL14_FX", holder);

            GameObject bg = Make.Obj("background");
            GL14Background background = bg.AddComponent<GL14Background>();
            background.m_Third = Make.Obj("Third", bg).transform;
            background.m_Prospect = Make.Obj("Prospect", bg).transform;
            background.m_CloseRange = Make.Obj("CloseRange", bg).transform;
            background.m_Res = prefabs;

            // At x = -6.5 the player starts beyond the left edge of a 3:2 view, whose half-width
            // is 5.76.
            GameObject player = Make.Obj("GamePlayer", null, -6.5f, 0);
            Make.Sprite(player, 0.8f, 0.6f);
            GL14Player gl14Player = player.AddComponent<GL14Player>();
            gl14Player.m_flyAnimator = Make.Anim(player, "idle", "fly:0.5", "died:0.5");
            // A kinematic body lets the player's collider raise trigger contacts with the static
            // "hit" and kill-band triggers.
            player.AddComponent<Rigidbody2D>().isKinematic = true;
            player.AddComponent<BoxCollider2D>();

            GameObject plane = Make.Obj("InputTouch");
            // 11.52 by 7.68 covers the whole view, so a touch anywhere lands on this plane.
            plane.AddComponent<BoxCollider2D>().size = new Vector2(11.52f, 7.68f);
            plane.AddComponent<GL14InputTouch>();

            GameObject gestures = Make.Obj("GL14_gestures");
            GameObject hand = Make.Obj("hand", gestures, -2.5f, -1.5f);
            Make.Sprite(hand, 0.6f, 0.6f);
            // The hand starts hidden and is the only view in theViews.
            hand.SetActive(false);
            gestures.AddComponent<GL14_gestures>().theViews = new[] { hand };

            GameObject range = Make.Obj("GL14OtherRange");
            GL14OtherRange other = range.AddComponent<GL14OtherRange>();
            // Both bands are made the same way; placing them above and below the flight is left to
            // GL14OtherRange.
            other.upHit = KillTrigger("up_hit", range);
            other.downHit = KillTrigger("down_hit", range);

            Make.Obj("GL14Manager").AddComponent<GL14Manager>();
            Make.Obj("GL14TestLevel").AddComponent<GL14TestLevel>();
        }

        /// <summary>A thin trigger band as wide as the level's flight, placed by GL14OtherRange.</summary>
        static Transform KillTrigger(string name, GameObject parent)
        {
            BoxCollider2D box = Make.Obj(name, parent).AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            // At 20 units the band is wider than the 11.52-unit view, 0.4 units thick.
            box.size = new Vector2(20, 0.4f);
            return box.transform;
        }

        static void Editor()
        {
            // The editor reuses the same holder and prefab list, so a prefab index means the same
            // object in both scenes; it has an empty "Level" root but no background or player.
            GameObject[] prefabs = Prefabs(Holder());
            Make.Obj("Level");
            Make.Obj("GL14Editor").AddComponent<GL14Editor>().m_Res = prefabs;
            Make.Obj("GL14TestLevel").AddComponent<GL14TestLevel>();
        }
    }
}
