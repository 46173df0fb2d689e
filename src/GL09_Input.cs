/*
 * Moves this touch surface in and out of play on two events. ID_Input_Out enters InputState, which
 * sets y to 0 and forwards each touch-down position as ID_Input_OnTouch. ID_Input_Over enters
 * InputOutState, which parks the object at y = 100. Other components broadcast those two events to
 * turn input on and off.
 */
using UnityEngine;

public class GL09_Input : GL09_Base
{
    public GL09_Input()
        : base()
    {

    }
    protected override void Awake()
    {
        base.Awake();
        EventListener.Add(ID_Input_Out, delegate(IWGameEvent T)
        {
            MainFSM.ChangeState(new InputState());
        });
        EventListener.Add(ID_Input_Over, delegate(IWGameEvent T)
        {
            MainFSM.ChangeState(new InputOutState());
        });
    }
    //状态机
    //--------------------------------------
    class InputState : BaseState<GL09_Input>
    {
        public InputState()
            : base()
        {
        }
        public override void Enter(SCTouchObject target)
        {
            Vector3 p = Target.Self.position;
            p.y = 0f;
            Target.Self.position = p;
        }
        public override bool touchDown(Vector3 t)
        {
            // GL09_Model handles this event; the base touchDown still runs afterwards and supplies
            // the return value.
            Target.Broadcast(GL09_Model.ID_Input_OnTouch, t);
            return base.touchDown(t);
        }
    }
    class InputOutState : BaseState<GL09_Input>
    {
        public InputOutState()
            : base()
        {
        }
        public override void Enter(SCTouchObject target)
        {
            Vector3 p = Target.Self.position;
            p.y = 100f;
            Target.Self.position = p;
        }
    }

}
