// Stand-in for UnityEngine's Component and Behaviour (Unity engine is not on this machine): plain, nothing drawn.

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;
        internal bool live;     // OnEnable has run and OnDisable has not since

        /// <summary>
        /// A destroyed component still returns its object here, where Unity throws
        /// MissingReferenceException.
        /// </summary>
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }

        // Hooks of the stand-in's own components.
        internal virtual bool Enabled { get { return true; } }
        internal virtual void Added() { }
        internal virtual void Live(bool on) { }
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                enabledField = value;
                if (awoken && go.activeInHierarchy)
                {
                    EngineHost.SetLive(this, value);
                }
            }
        }

        internal override bool Enabled { get { return enabledField; } }
    }
}
