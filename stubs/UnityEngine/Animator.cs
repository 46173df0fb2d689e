// Stand-in for UnityEngine's Animator (Unity engine is not on this machine): named states per layer, timed, nothing drawn; the scene builder gives the states.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string stateName;

        public float normalizedTime { get; internal set; }

        public bool IsName(string name)
        {
            return name == stateName;
        }
    }

    public sealed class Animator : Behaviour
    {
        sealed class State
        {
            public string name;
            public float length;
            public string next;
        }

        sealed class Layer
        {
            public List<State> states = new List<State>();
            public State current;
            public float time;
        }

        Dictionary<int, Layer> layers = new Dictionary<int, Layer>();

        public float speed = 1f;

        // The builder's: a state of that length (seconds) that goes on to next when it ends (else loops); a layer's first state is its default.
        public void AddState(string name, float length = 1f, string next = null, int layer = 0)
        {
            Layer l;
            if (!layers.TryGetValue(layer, out l))
            {
                l = layers[layer] = new Layer();
            }
            State s = new State { name = name, length = length, next = next };
            l.states.Add(s);
            if (l.current == null)
            {
                l.current = s;
            }
        }

        // Playing the state that is already playing without a time leaves it as it is.
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            foreach (KeyValuePair<int, Layer> l in layers)
            {
                if (layer != -1 && l.Key != layer)
                {
                    continue;
                }
                State s = l.Value.states.Find(x => x.name == stateName);
                if (s == null)
                {
                    continue;
                }
                if (float.IsNegativeInfinity(normalizedTime))
                {
                    if (s != l.Value.current)
                    {
                        l.Value.time = 0f;
                    }
                }
                else
                {
                    l.Value.time = normalizedTime;
                }
                l.Value.current = s;
                return;
            }
        }

        // No blending here: the state is entered as Play does.
        public void CrossFade(string stateName, float transitionDuration, int layer)
        {
            Play(stateName, layer);
        }

        // No transition here reads a parameter.
        public void SetFloat(string name, float value)
        {
        }

        // The host's: the name of the layer's current state (null when it has none).
        public string GetCurrentStateName(int layerIndex)
        {
            Layer l;
            return layers.TryGetValue(layerIndex, out l) && l.current != null ? l.current.name : null;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Layer l;
            if (!layers.TryGetValue(layerIndex, out l) || l.current == null)
            {
                return new AnimatorStateInfo();
            }
            return new AnimatorStateInfo { stateName = l.current.name, normalizedTime = l.time };
        }

        // normalizedTime grows by dt * speed / length and counts on over loops; at 1 a state with a next state moves on to it.
        internal void Step(float dt)
        {
            if (!live)
            {
                return;
            }
            foreach (Layer l in layers.Values)
            {
                if (l.current == null)
                {
                    continue;
                }
                l.time += dt * speed / l.current.length;
                State next = l.current.next == null ? null : l.states.Find(x => x.name == l.current.next);
                if (next != null && l.time >= 1f)
                {
                    l.time = (l.time - 1f) * l.current.length / next.length;
                    l.current = next;
                }
            }
        }

        internal override void Cloned()
        {
            Dictionary<int, Layer> copy = new Dictionary<int, Layer>();
            foreach (KeyValuePair<int, Layer> l in layers)
            {
                Layer n = copy[l.Key] = new Layer { time = l.Value.time };
                foreach (State s in l.Value.states)
                {
                    State c = new State { name = s.name, length = s.length, next = s.next };
                    n.states.Add(c);
                    if (s == l.Value.current)
                    {
                        n.current = c;
                    }
                }
            }
            layers = copy;
        }
    }
}
