// Stand-in for UnityEngine's GameObject (Unity engine is not on this machine): plain, nothing drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool kept;
        readonly Transform m_transform;

        public GameObject(string name)
        {
            this.name = name;
            EngineHost.objects.Add(this);
            m_transform = new Transform();
            Attach(m_transform);
        }

        public GameObject(string name, params Type[] components)
            : this(name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        /// <summary>
        /// After the object is destroyed, this still gives its transform, and GetComponent still
        /// finds its components. Unity throws MissingReferenceException on both.
        /// </summary>
        public Transform transform { get { return m_transform; } }

        // Camera.main is the first enabled camera on an active object tagged "MainCamera".
        public string tag = "Untagged";

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public bool activeSelf { get { return activeSelfField; } }

        public bool activeInHierarchy
        {
            get
            {
                Transform p = m_transform.parent;
                return !destroyed && activeSelfField && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (value != activeSelfField)
            {
                EngineHost.ChangeHierarchy(m_transform, () => activeSelfField = value);
            }
        }

        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (go.name != parts[0] || !go.activeInHierarchy || (rooted && go.transform.parent != null))
                {
                    continue;
                }
                Transform t = parts.Length == 1 ? go.transform : go.transform.Find(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        // A primitive's mesh and 3D collider are not part of the stand-in: an object of that name.
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            return new GameObject(type.ToString());
        }

        internal Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            c.Added();
            if (activeInHierarchy)
            {
                EngineHost.Wake(c);
            }
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            // A second Transform is attached here like any other component, whereas Unity refuses
            // it, logs an error and returns null.
            return Attach((Component)Activator.CreateInstance(componentType, true));
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T)
                {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(m_transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in t.gameObject.components)
            {
                if (c is T)
                {
                    found.Add((T)(object)c);
                }
            }
            foreach (Transform child in t.children)
            {
                Collect(child, found);
            }
        }

        // Calls the method of that name on every script of this object, whatever its access; with DontRequireReceiver, the
        // one option here, no script need have it.
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            EngineHost.Send(this, methodName, null);
        }
    }
}
