// Level builder for game_02, the jigsaw: what its scene holds, with no logic.
using UnityEngine;

namespace ButterflyPlayer
{
    public static class Game02Levels
    {
        public static void Register()
        {
            EngineHost.RegisterLevel("game_02", Build);
        }

        // The home of each piece: a 2 × 2 picture of 1-unit pieces around the centre.
        static readonly Vector2[] Homes = { new Vector2(-0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f) };

        static void Build()
        {
            // Three puzzles; each piece is measured against its home in world units, so the root,
            // every puzzle ("model" too) sits at the origin once played. Waiting puzzles sit out of view.
            GameObject root = Make.Obj("Game02");
            for (int p = 1; p <= 3; p++)
            {
                GameObject pintu = Make.Obj("Pintu" + p, root, p == 1 ? 0 : 20 * p, 0);
                GameObject model = Make.Obj("model", pintu);
                for (int i = 0; i < Homes.Length; i++)
                {
                    GameObject piece = Make.Obj("Piece" + p + "_" + (i + 1), model, Homes[i].x, Homes[i].y);
                    Make.Sprite(piece);
                    // The first child: the piece's background, its shadow when lifted.
                    Make.Sprite(Make.Obj("bg", piece));
                }
            }

            // The sweep between puzzles: the manager adds G2Effect to this object.
            Make.Obj("G2Effect").AddComponent<ParticleSystem>();
            Make.Obj("GL02_Mgr").AddComponent<GL02_Mgr>();
        }
    }
}
