/*
 * Wraps BF_Base's integer event calls so this game can use its own EventID enum, and supplies
 * empty virtual handlers that subclasses override and register themselves.
 */
using UnityEngine;

public class GL14Base : BF_Base
{
    public enum EventID
    {
        /// <summary>
        /// The values run in order from 200, so SetJumpForce is 201 and so on up to End at 206.
        /// </summary>
        ID_Game_Begin = 200,    //游戏开始
        ID_Game_SetJumpForce,   //跳的速度
        ID_Game_Input_TouchDown,//玩家输入按下
        ID_Game_Speed,          //游戏主体移动速度
        ID_Game_Reset,          //游戏逻辑重置
        ID_Game_HitEffect,      //击中后产生的相关特效
        ID_Game_End,            //游戏结束
    }

    protected void AddListener(EventID ID, CallbackEvent mEvent)
    {
        // The enum is cast to int and forwarded unchanged.
        base.AddListener((int)ID, mEvent);
    }

    protected void RemoveListener(EventID ID, CallbackEvent mEvent)
    {
        base.RemoveListener((int)ID, mEvent);
    }

    protected void Broadcast(EventID ID)
    {
        base.Broadcast((int)ID);
    }

    protected void Broadcast(EventID ID, params object[] parameters)
    {
        base.Broadcast((int)ID, parameters);
    }

    protected bool HasListener(EventID ID)
    {
        return base.HasListener((int)ID);
    }
    #region Virtual
    /// <summary>
    /// These defaults do nothing; a handler only runs after a subclass registers it, as
    /// GL14Background does for reset.
    /// </summary>
    protected virtual void OnEventGameBegin(IWGameEvent T) { }
    protected virtual void OnEventGameEnd(IWGameEvent T) { }
    protected virtual void OnEventGameInputTouchDown(IWGameEvent T) { }
    protected virtual void OnEventGameSpeed(IWGameEvent T) { }
    protected virtual void OnEventGameReset(IWGameEvent T) { }
    protected virtual void OnEventGameHitEffect(IWGameEvent T) { }
    protected virtual void OnEventGameSetJumpForce(IWGameEvent T) { }
    #endregion 
}
