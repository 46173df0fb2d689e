// Stand-in for NGUI's EventDelegate (NGUI is not in this tree): calls a method of a target by name, whatever its access.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    MonoBehaviour mTarget;
    string mMethodName;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    // The most derived method of that name with no parameters; nothing when the target is destroyed.
    public void Execute()
    {
        if (mTarget == null)
        {
            return;
        }
        for (System.Type t = mTarget.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
            if (m != null)
            {
                m.Invoke(mTarget, null);
                return;
            }
        }
    }

    public static void Execute(List<EventDelegate> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Execute();
        }
    }
}
