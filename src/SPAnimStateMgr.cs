using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named states of an animator, each played, cross-faded and asked whether it runs, with actions
/// at points of its normalized time. An SPAnimStateTicker on the animator's object ticks it each
/// frame.
/// </summary>
public class SPAnimStateMgr
{
    /// <summary>
    /// An action at a normalized time of a state.
    /// </summary>
    private class StateEvent
    {
        public float time;
        public Action action;
        public bool everyLoop;
        /// <summary>
        /// The normalized time it runs at next; infinity when it is done for this play.
        /// </summary>
        public float next;
    }

    /// <summary>
    /// One state of the animator on its layer.
    /// </summary>
    public class State
    {
        private readonly SPAnimStateMgr m_Mgr;
        private readonly string m_Name;
        private readonly int m_Layer;
        private readonly List<StateEvent> m_Events = new List<StateEvent>();

        /// <summary>
        /// It was the current state of its layer at the last tick.
        /// </summary>
        private bool m_Active = false;
        private float m_LastTime = 0;
        /// <summary>
        /// The layer's play count when this run of the state began.
        /// </summary>
        private int m_PlayCount = 0;
        /// <summary>
        /// Played through this manager and not yet seen running since.
        /// </summary>
        private bool m_Played = false;
        private float m_PlayedTime = 0;

        internal State(SPAnimStateMgr mgr, string name, int layer)
        {
            m_Mgr = mgr;
            m_Name = name;
            m_Layer = layer;
        }

        public void Play()
        {
            Play(0);
        }

        public void Play(float normalizedTime)
        {
            OnPlayed(normalizedTime);
            m_Mgr.animator.Play(m_Name, m_Layer, normalizedTime);
        }

        public void CrossFade(float seconds)
        {
            OnPlayed(0);
            m_Mgr.animator.CrossFade(m_Name, seconds, m_Layer);
        }

        /// <summary>
        /// It is the current state of its layer.
        /// </summary>
        public bool IsRunning()
        {
            return m_Mgr.animator.GetCurrentAnimatorStateInfo(m_Layer).IsName(m_Name);
        }

        /// <summary>
        /// The action runs when the state's normalized time passes that value after it was
        /// played; with everyLoop, again at that point of each loop.
        /// </summary>
        public void addStateEvent(float normalizedTime, Action action, bool everyLoop = false)
        {
            StateEvent e = new StateEvent();
            e.time = normalizedTime;
            e.action = action;
            e.everyLoop = everyLoop;
            Arm(e, m_Active ? m_LastTime : 0);
            m_Events.Add(e);
        }

        private void OnPlayed(float normalizedTime)
        {
            m_Mgr.CountPlay(m_Layer);
            m_Played = true;
            m_PlayedTime = normalizedTime;
        }

        /// <summary>
        /// Sets when the event runs next in a run of the state that starts at that time.
        /// </summary>
        private static void Arm(StateEvent e, float from)
        {
            e.next = e.time;
            if (e.next < from)
            {
                e.next = e.everyLoop ? e.next + Mathf.Ceil(from - e.next) : float.PositiveInfinity;
            }
        }

        internal void Tick()
        {
            if (!IsRunning())
            {
                // Left with no play through this manager since it began: the animator ran the
                // clip to the end of its loop and took its next state.
                if (m_Active && m_Mgr.PlayCount(m_Layer) == m_PlayCount)
                {
                    RunEvents(Mathf.Floor(m_LastTime) + 1);
                }
                m_Active = false;
                return;
            }
            float t = m_Mgr.animator.GetCurrentAnimatorStateInfo(m_Layer).normalizedTime;
            // A new run: played, entered from another state, or started over.
            if (m_Played || !m_Active || t < m_LastTime)
            {
                foreach (StateEvent e in m_Events)
                {
                    Arm(e, m_Played ? m_PlayedTime : 0);
                }
                m_Played = false;
                m_Active = true;
                m_PlayCount = m_Mgr.PlayCount(m_Layer);
            }
            m_LastTime = t;
            RunEvents(t);
        }

        /// <summary>
        /// Runs, in time order, every event due by t, until an action plays a state of this
        /// layer.
        /// </summary>
        private void RunEvents(float t)
        {
            while (m_Mgr.PlayCount(m_Layer) == m_PlayCount)
            {
                StateEvent due = null;
                foreach (StateEvent e in m_Events)
                {
                    if (e.next <= t && (due == null || e.next < due.next))
                    {
                        due = e;
                    }
                }
                if (due == null)
                {
                    return;
                }
                due.next = due.everyLoop ? due.next + 1 : float.PositiveInfinity;
                due.action();
            }
        }
    }

    private readonly Dictionary<string, State> m_States = new Dictionary<string, State>();

    /// <summary>
    /// How many times a state of each layer was played through this manager.
    /// </summary>
    private readonly Dictionary<int, int> m_PlayCounts = new Dictionary<int, int>();

    public Animator animator { get; private set; }

    public SPAnimStateMgr(Animator animator)
    {
        this.animator = animator;
        SPAnimStateTicker ticker = animator.GetComponent<SPAnimStateTicker>();
        if (ticker == null)
        {
            ticker = animator.gameObject.AddComponent<SPAnimStateTicker>();
        }
        ticker.Add(this);
    }

    public SPAnimStateMgr(GameObject animatorObject)
        : this(animatorObject.GetComponent<Animator>())
    {
    }

    /// <summary>
    /// Adds these states of that layer.
    /// </summary>
    public void RunStateAnimAdd(string[] names, int layer = 0)
    {
        foreach (string name in names)
        {
            m_States[name] = new State(this, name, layer);
        }
    }

    public State this[string name]
    {
        get
        {
            return m_States[name];
        }
    }

    private void CountPlay(int layer)
    {
        m_PlayCounts[layer] = PlayCount(layer) + 1;
    }

    private int PlayCount(int layer)
    {
        int count;
        m_PlayCounts.TryGetValue(layer, out count);
        return count;
    }

    /// <summary>
    /// Runs the due events of every state; called each frame by the animator's ticker.
    /// </summary>
    internal void Tick()
    {
        foreach (State s in m_States.Values)
        {
            s.Tick();
        }
    }
}
