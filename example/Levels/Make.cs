// Small helpers the level builders share: they make what a scene file would hold (objects,
// blank sprites, colliders, animator states, curves), and add no logic.
using UnityEngine;

namespace ButterflyPlayer
{
    public static class Make
    {
        /// <summary>An object at the local position under parent (or a root when parent is null).</summary>
        public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
                go.transform.parent = parent.transform;
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        /// <summary>A blank sprite of width × height world units, named as given.</summary>
        public static UnityEngine.Sprite BlankSprite(string name, float width = 1, float height = 1)
        {
            int w = Mathf.Max(1, (int)(width * 100)), h = Mathf.Max(1, (int)(height * 100));
            UnityEngine.Sprite sprite = UnityEngine.Sprite.Create(new Texture2D(w, h), new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f), 100);
            sprite.name = name;
            return sprite;
        }

        /// <summary>A SpriteRenderer with a blank sprite of that size.</summary>
        public static SpriteRenderer Sprite(GameObject go, float width = 1, float height = 1)
        {
            SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
            sr.sprite = BlankSprite(go.name, width, height);
            return sr;
        }

        /// <summary>An object with a blank sprite and a box collider of its size.</summary>
        public static GameObject Touchable(string name, GameObject parent, float x, float y, float width = 1, float height = 1)
        {
            GameObject go = Obj(name, parent, x, y);
            Sprite(go, width, height);
            go.AddComponent<BoxCollider2D>();
            return go;
        }

        /// <summary>An Animator with states given as "name", "name:length" or "name:length>next".</summary>
        public static Animator Anim(GameObject go, params string[] states)
        {
            Animator animator = go.AddComponent<Animator>();
            foreach (string s in states)
            {
                string[] nameNext = s.Split('>');
                string[] nameLength = nameNext[0].Split(':');
                float length = nameLength.Length > 1 ? float.Parse(nameLength[1], System.Globalization.CultureInfo.InvariantCulture) : 1f;
                animator.AddState(nameLength[0], length, nameNext.Length > 1 ? nameNext[1] : null);
            }
            return animator;
        }

        /// <summary>A curve through (time, value) pairs.</summary>
        public static AnimationCurve Curve(params float[] timeValue)
        {
            Keyframe[] keys = new Keyframe[timeValue.Length / 2];
            for (int i = 0; i < keys.Length; i++)
                keys[i] = new Keyframe(timeValue[2 * i], timeValue[2 * i + 1]);
            return new AnimationCurve(keys);
        }
    }
}
