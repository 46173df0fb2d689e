/*
 * Gives GL10 components typed event IDs on top of BF_Base's integer events. Subclasses put their
 * handlers into EventListener, usually in Awake. OnEnable registers every entry and OnDisable
 * removes them again, so a component only hears events while it is enabled. The empty virtual
 * OnEvent methods are default handlers that subclasses override and add.
 */
using System.Collections.Generic;

public class GL10Base : BF_Base
{
    //事件IDE
    public enum ID
    {
        /// <summary>
        /// The enum is cast to int for BF_Base, so the values 200 to 211 are what travel through
        /// the events.
        /// </summary>
        ID_None = 200,
        //蛋壳出现
        ID_ShowEgg = 201,
        //游戏开始
        ID_Begin = 202,
        //游戏输入 - 点击开始
        ID_Input_BeginPoint = 203,
        //游戏输入 - 描绘
        ID_Input_DrawPoint = 204,
        //游戏输入 - 选择颜色
        ID_Input_SelectColor = 205,
        //游戏描绘完成
        ID_Finish_Draw = 206,
        //游戏选择图标
        ID_Begin_SelectThings = 207,
        //游戏摄像机处理
        ID_Game_Camera = 208,
        //游戏截图
        ID_Game_Photo = 209,
        //截图完成
        ID_Came_PhotoLate = 210,
        //游戏完成
        ID_Game_Finish = 211
    }

    //事件链表
    Dictionary<ID, CallbackEvent> m_EventList;

    //游戏事件响应的表
    protected virtual void OnEventShowEgg(IWGameEvent T) { }
    protected virtual void OnEventGameBegin(IWGameEvent T) { }
    protected virtual void OnEventInputBeginPoint(IWGameEvent T) { }
    protected virtual void OnEventInputDrawPoint(IWGameEvent T) { }
    protected virtual void OnEventInputSelectColor(IWGameEvent T) { }
    protected virtual void OnEventFinishDraw(IWGameEvent T) { }
    protected virtual void OnEventSelectThings(IWGameEvent T) { }
    protected virtual void OnEventCamera(IWGameEvent T) { }
    protected virtual void OnEventGamePhoto(IWGameEvent T) { }
    protected virtual void OnEventGameFinish(IWGameEvent T) { }
    //事件链表的GET/SET
    protected void AddListener(ID ID,CallbackEvent mEvent)
    {
        // Each wrapper only casts the enum to int and calls BF_Base's overload.
        AddListener((int)ID, mEvent);
    }
    protected void RemoveListener(ID ID, CallbackEvent mEvent)
    {
        RemoveListener((int)ID, mEvent);
    }
    protected void Broadcast(ID ID)
    {         
        base.Broadcast((int)ID);
    }
    protected void Broadcast(ID ID, params object[] param)
    {      
        base.Broadcast((int)ID, param);
    }

    protected bool HasListener(ID ID)
    {
        return HasListener((int)ID);
    }

    protected Dictionary<ID, CallbackEvent> EventListener
    {
        get
        {
            // Created on first use. As a Dictionary it holds one callback per ID, and Add with an
            // ID already present throws.
            if (m_EventList == null)
            {
                m_EventList = new Dictionary<ID, CallbackEvent>();
            }
            return m_EventList;
        }
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        //在子类调用此方法的时候，使其成为当前可用
        if (m_EventList != null)
        {
            // Unity calls Awake before the first OnEnable, so handlers added in Awake are
            // registered on that first enable.
            foreach (var item in m_EventList)
            {
                AddListener(item.Key, item.Value); 
            }
        }
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        if (m_EventList != null)
        {
            foreach (var item in m_EventList)
            {
                RemoveListener(item.Key, item.Value);
            }
        }
    }
  
}
