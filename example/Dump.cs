// The player's `dump`: every active object with its path, position, sprite, animator state and alpha (z last, when not 0).
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace ButterflyPlayer
{
    static class Dump
    {
        public static void Print()
        {
            foreach (GameObject root in Roots())
                Walk(root.transform, "/" + root.name);
        }

        static IEnumerable<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (Transform t in Object.FindObjectsOfType<Transform>())
                if (t.parent == null)
                    roots.Add(t.gameObject);
            return roots;
        }

        static void Walk(Transform t, string path)
        {
            // Only activeSelf is checked, yet every object reached is also active in the
            // hierarchy, because an inactive parent returns here before its children are visited
            // and so hides its whole subtree.
            if (!t.gameObject.activeSelf)
                return;
            Vector3 p = t.position;
            // Positions are in world space, so a child line shows where it sits on screen rather
            // than its offset from the parent.
            string line = path + " (" + N(p.x) + ", " + N(p.y) + ")";
            SpriteRenderer sr = t.GetComponent<SpriteRenderer>();
            if (sr != null)
                line += " sprite=" + (sr.sprite == null ? "none" : sr.sprite.name) + " alpha=" + N(sr.color.a) + (sr.enabled ? "" : " hidden")
                    + (sr.sharedMaterial == null ? "" : " material=" + sr.sharedMaterial.name);
            Animator anim = t.GetComponent<Animator>();
            if (anim != null)
                line += " anim=" + anim.GetCurrentStateName(0) + "@" + N(anim.GetCurrentAnimatorStateInfo(0).normalizedTime);
            // z is added only when non-zero, so a camera at (0, 0, -10) ends with " z=-10" while
            // sprites on the plane print none.
            if (p.z != 0)
                line += " z=" + N(p.z);
            EngineHost.Print(line);
            foreach (Transform child in t)
                Walk(child, path + "/" + child.name);
        }

        /// <summary>
        /// Up to two decimals, trailing zeros dropped and a '.' separator in any locale: 3.84f
        /// gives "3.84", 0.5f gives "0.5" and 1f gives "1".
        /// </summary>
        static string N(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
    }
}
