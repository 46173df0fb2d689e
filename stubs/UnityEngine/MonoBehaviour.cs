// Stand-in for UnityEngine's MonoBehaviour and coroutines (Unity engine is not on this machine): run by EngineHost's frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            EngineHost.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in EngineHost.coroutines)
            {
                if (co.owner == this && co.root == routine)
                {
                    co.done = true;
                }
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // A running routine: a stack of enumerators (a yielded IEnumerator runs nested) and what it waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        int waitFrame;
        double waitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        // null and numbers: next frame; WaitForSeconds: once that much game time passed; WaitForEndOfFrame: after OnGUI; Coroutine: when it ends.
        internal bool Ready(bool endOfFrame)
        {
            if (wait is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame || EngineHost.frameCount <= waitFrame)
            {
                return false;
            }
            if (wait is WaitForSeconds)
            {
                return EngineHost.time + 1e-6 >= waitUntil;
            }
            Coroutine other = wait as Coroutine;
            return other == null || other.done;
        }

        // Runs to the next yield; when it ends, whatever waits on it goes on at once.
        internal void Advance()
        {
            Run();
            if (done)
            {
                foreach (Coroutine co in EngineHost.coroutines.ToArray())
                {
                    if (!co.done && co.wait == this)
                    {
                        co.Advance();
                    }
                }
            }
        }

        void Run()
        {
            while (!done)
            {
                if (!owner || !owner.go.activeInHierarchy)
                {
                    done = true;
                    return;
                }
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    EngineHost.Print("error: " + e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    continue;
                }
                IEnumerator nested = top.Current as IEnumerator;
                if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }
                wait = top.Current;
                waitFrame = EngineHost.frameCount;
                WaitForSeconds w = wait as WaitForSeconds;
                waitUntil = w != null ? EngineHost.time + w.seconds : 0;
                return;
            }
        }
    }
}
