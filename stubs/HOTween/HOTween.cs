// Stand-in for HOTween (Holoville.HOTween, not on this machine): tweens a named Vector3 property or field, stepped by the engine host's Tick.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        EaseOutQuad,
        EaseOutBack
    }

    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
        // HOTween's default ease.
        internal EaseType ease = EaseType.EaseOutQuad;

        public TweenParms Prop(string propName, object endValue)
        {
            props.Add(new KeyValuePair<string, object>(propName, endValue));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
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
                new Tween(target, duration, parms.ease, p.Key, (Vector3)p.Value);
            }
        }

        // Penner's easing of t in [0, 1].
        internal static float Evaluate(EaseType ease, float t)
        {
            switch (ease)
            {
                case EaseType.EaseOutBack:
                    const float s = 1.70158f;
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                default:
                    return -t * (t - 2f);
            }
        }
    }

    class Tween
    {
        readonly object target;
        readonly float duration;
        readonly EaseType ease;
        readonly PropertyInfo property;
        readonly FieldInfo field;
        readonly Vector3 from;
        readonly Vector3 to;
        readonly int startFrame;
        float elapsed;

        public Tween(object target, float duration, EaseType ease, string name, Vector3 to)
        {
            this.target = target;
            this.duration = duration;
            this.ease = ease;
            this.to = to;
            Type t = target.GetType();
            property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property == null)
            {
                field = t.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            }
            from = (Vector3)(property != null ? property.GetValue(target) : field.GetValue(target));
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
            Vector3 v = done ? to : from + (to - from) * HOTween.Evaluate(ease, elapsed / duration);
            if (property != null)
            {
                property.SetValue(target, v);
            }
            else
            {
                field.SetValue(target, v);
            }
            if (done)
            {
                EngineHost.Tick -= Step;
            }
        }
    }
}
