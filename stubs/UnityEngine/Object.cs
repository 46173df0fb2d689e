// Stand-in for UnityEngine's Object (Unity engine is not on this machine): names, destroyed-is-null, Destroy, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal static int lastId;
        internal bool destroyed;
        readonly int id = ++lastId;
        string m_name = "";

        public virtual string name { get { return m_name; } set { m_name = value; } }

        public int GetInstanceID() { return id; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static implicit operator bool(Object o) { return Alive(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            return la && lb ? ReferenceEquals(a, b) : la == lb;
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            return (other == null || o != null) && this == o;
        }

        public override int GetHashCode() { return id; }

        // Takes effect at the end of the frame, or once the delay has passed.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (Alive(obj))
            {
                EngineHost.QueueDestroy(obj, t);
            }
        }

        /// <summary>
        /// Only a GameObject is accepted and a component throws InvalidCastException here, while
        /// Unity applies the call to the component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /// <summary>
        /// Only components are collected, so FindObjectsOfType&lt;GameObject&gt;() returns an empty
        /// array here, unlike Unity, which returns the active GameObjects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is T && !c.destroyed)
                    {
                        found.Add((T)(Object)c);
                    }
                }
            }
            return found.ToArray();
        }

        public static Object Instantiate(Object original)
        {
            // A component passed in throws InvalidCastException here; Unity clones its GameObject
            // and returns the copied component.
            GameObject src = (GameObject)original;
            return Clone(src, src.transform.position, src.transform.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone((GameObject)original, position, rotation);
        }

        // Copies the whole hierarchy; references into the original are pointed at the copy; Awake runs on the copies once all is copied.
        static GameObject Clone(GameObject src, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(new SameObject());
            GameObject copy;
            EngineHost.BeginBuild();
            try
            {
                copy = CopyTree(src, map);
                copy.transform.position = position;
                copy.transform.rotation = rotation;
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    Component c = pair.Key as Component;
                    if (c != null && !(c is Transform))
                    {
                        CopyFields(c, (Component)pair.Value, map);
                    }
                }
                copy.name = src.name + "(Clone)";
            }
            finally
            {
                EngineHost.EndBuild();
            }
            return copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.activeSelfField = src.activeSelfField;
            go.tag = src.tag;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components.ToArray())
            {
                if (!(c is Transform) && !c.destroyed)
                {
                    map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                }
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cg = CopyTree(child.gameObject, map);
                cg.transform.parentField = go.transform;
                go.transform.children.Add(cg.transform);
            }
            return go;
        }

        // The stand-in's own components copy all their state; scripts copy what Unity serializes.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool engine = src.GetType().Namespace == "UnityEngine";
            for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine)
                    {
                        object v = f.GetValue(src);
                        Object o = v as Object;
                        f.SetValue(dst, o != null && map.ContainsKey(o) ? map[o] : v);
                    }
                    else if (Serialized(f))
                    {
                        f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
                    }
                }
            }
            Behaviour b = src as Behaviour;
            if (b != null)
            {
                ((Behaviour)dst).enabledField = b.enabledField;
            }
            if (engine)
            {
                dst.Cloned();
            }
        }

        static bool Serialized(FieldInfo f)
        {
            // Public fields only: unlike Unity, a private field marked SerializeField is not
            // copied.
            return !f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)
                && f.IsPublic && SerializableType(f.FieldType, true);
        }

        static bool SerializableType(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Namespace == "UnityEngine")
            {
                return true;
            }
            if (t.IsArray)
            {
                return allowCollection && t.GetArrayRank() == 1 && SerializableType(t.GetElementType(), false);
            }
            if (t.IsGenericType)
            {
                return allowCollection && t.GetGenericTypeDefinition() == typeof(List<>) && SerializableType(t.GetGenericArguments()[0], false);
            }
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && t.Assembly != typeof(object).Assembly
                && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            // A null field of a serializable class stays null in the copy, whereas Unity's
            // serializer gives the clone a new default instance.
            if (v == null)
            {
                return null;
            }
            Object o = v as Object;
            if (o != null)
            {
                return map.ContainsKey(o) ? map[o] : o;
            }
            Type t = v.GetType();
            if (t.IsArray)
            {
                Array a = (Array)v;
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    r.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                }
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList r = (IList)Activator.CreateInstance(t);
                foreach (object x in (IList)v)
                {
                    r.Add(CopyValue(x, map, depth));
                }
                return r;
            }
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.Namespace == "UnityEngine" || depth >= 7)
            {
                return v;
            }
            object copy = t.IsValueType ? v : Activator.CreateInstance(t, true);
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
            {
                foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Serialized(f))
                    {
                        f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
                    }
                }
            }
            return copy;
        }

        // Keys by reference: a destroyed original still maps to its copy.
        sealed class SameObject : IEqualityComparer<Object>
        {
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return RuntimeHelpers.GetHashCode(o); }
        }
    }
}
