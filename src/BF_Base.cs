/*
 * Common base for the scene's touchable creatures. It lets the inherited per-frame update run only
 * while the game manager reports the game as running. It wraps the shared game event manager with
 * helpers to listen, broadcast and check for listeners. It also offers two coroutine helpers: one
 * runs an action after a fixed delay, the other runs it once a condition turns true. Subclasses
 * inherit the animation state name constants, so their state machines and animator lookups use the
 * same spelling.
 */
using System;
using System.Collections;

public class BF_Base : SCTouchObject
{
    protected const string A_IDLE    = "idle";
    protected const string A_IDLE1   = "idle1";
    protected const string A_IDLE2   = "idle2";
    protected const string A_IDLE3   = "idle3";
    protected const string A_RUN     = "run";
    protected const string A_RUN1    = "run1";
    protected const string A_RUN2    = "run2";
    protected const string A_RUN3    = "run3";
    protected const string A_WALK    = "walk";
    protected const string A_FLY     = "fly";
    protected const string A_MOVE    = "move";
    protected const string A_JUMP    = "jump";
    protected const string A_ATTACK  = "attack";
    protected const string A_BLOOD   = "blood";
    protected const string A_EAT     = "eat";
    protected const string A_DIED    = "died";
    protected const string A_CLICK   = "click";

    /// <summary>
    /// Skips the base update entirely while the game is not running, so any per-frame work in the
    /// base type pauses with the game.
    /// </summary>
    public override void OnUpdate()
    {
        if (IsIWGameRunning())
            base.OnUpdate();
    }

    /// <summary>
    /// Empty virtual hooks that subclasses can override; Unity calls them when the component is
    /// enabled or disabled.
    /// </summary>
    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    /// <summary>
    /// 判断游戏是否处于运行状态
    /// </summary>
    protected bool IsIWGameRunning()
    {
        return IWGameManager.Instance.IsGameRunning();
    }

    /// <summary>
    /// 游戏事件本监听
    /// </summary>
    protected void AddListener(int ID, CallbackEvent mEvent)
    {
        IWGameEventMgr.Instance.AddListener(ID, mEvent);
    }

    protected void RemoveListener(int ID, CallbackEvent mEvent)
    {
        IWGameEventMgr.Instance.RemoveListener(ID, mEvent);
    }

    /// <summary>
    /// 游戏事件发送
    /// </summary>
    protected void Broadcast(int ID)
    {
        IWGameEventMgr.Instance.Broadcast(ID);
    }

    /// <summary>
    /// Passes the parameter array to the event manager unchanged; a call with only an ID resolves
    /// to the one-argument overload above instead.
    /// </summary>
    protected void Broadcast(int ID, params System.Object[] parameters)
    {
        IWGameEventMgr.Instance.Broadcast(ID, parameters);
    }

    /// <summary>
    /// 游戏事件查询是否有监听
    /// </summary>
    protected bool HasListener(int ID)
    {
        return IWGameEventMgr.Instance.HasListener(ID);
    }

    /// <summary>
    /// 等待秒后，继续做什么
    /// </summary>
    protected void WaitGoToDoing(float time, Action doing)
    {
        // The coroutine runs on this component, so the pending action is dropped if the object is
        // deactivated or destroyed before the delay ends.
        StartCoroutine(WaitToDoing(time, doing));
    }

    protected IEnumerator WaitToDoing(float time, Action doing)
    {
        yield return new UnityEngine.WaitForSeconds(time);
        doing();
    }

    /// <summary>
    /// 一 、等待函数结果为真时，再继续做什么
    /// </summary>
    protected IEnumerator WaitToComplete(Func<bool> func , Action doing, float time = 0.016f)
    {
        // Checks func once straight away and then every time seconds; if func is already true, the
        // action runs in the same frame with no wait.
        while (true)
        {
            // 调用函数，得到结果，继续做什么事情
            if (func())
                break;
            else
                yield return new UnityEngine.WaitForSeconds(time);
        }
        doing();
    }

    protected void StartWaitToComplete(Func<bool> func, Action doing, float time = 0.016f)
    {
        // Same lifetime rule as WaitGoToDoing: the wait ends without running doing if this
        // component's object is deactivated or destroyed first.
        StartCoroutine(WaitToComplete(func, doing, time));
    }


}
