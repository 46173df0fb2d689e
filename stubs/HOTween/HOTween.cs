// Stand-in for HOTween (Holoville.HOTween, not on this machine): tweens a named Vector3 property, stepped by the engine host's Tick.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        EaseOutBack
    }

    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();

        public TweenParms Prop(string propName, object endValue)
        {
            props.Add(new KeyValuePair<string, object>(propName, endValue));
            return this;
        }

        // EaseOutBack, the one ease here, is what every tween does.
        public TweenParms Ease(EaseType easeType)
        {
            return this;
        }
    }

    public static class HOTween
    {
        // Starts stepping on the next frame's Tick, as HOTween's own Update would.
        public static void To(object target, float duration, TweenParms parms)
        {
            foreach (KeyValuePair<string, object> p in parms.props)
            {
                new Tween(target, duration, p.Key, (Vector3)p.Value);
            }
        }

        // Penner's EaseOutBack of t in [0, 1].
        internal static float Evaluate(float t)
        {
            const float s = 1.70158f;
            t -= 1f;
            return t * t * ((s + 1f) * t + s) + 1f;
        }
    }

    class Tween
    {
        readonly object target;
        readonly float duration;
        readonly PropertyInfo property;
        readonly Vector3 from;
        readonly Vector3 to;
        readonly int startFrame;
        float elapsed;

        public Tween(object target, float duration, string name, Vector3 to)
        {
            this.target = target;
            this.duration = duration;
            this.to = to;
            property = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            from = (Vector3)property.GetValue(target);
            startFrame = Time.frameCount;
            EngineHost.Tick += Step;
        }

        void Step()
        {
            if (Time.frameCount == startFrame)
            {
                return;
            }
            // A destroyed target ends its tween.
            UnityEngine.Object o = target as UnityEngine.Object;
            if (target is UnityEngine.Object && o == null)
            {
                EngineHost.Tick -= Step;
                return;
            }
            elapsed += Time.deltaTime;
            bool done = elapsed >= duration;
            Vector3 v = done ? to : from + (to - from) * HOTween.Evaluate(elapsed / duration);
            property.SetValue(target, v);
            if (done)
            {
                EngineHost.Tick -= Step;
            }
        }
    }
}
