/*
 * 蝴蝶掉下来的行为
 * 
 */ 


using UnityEngine;

/// <summary>
/// Plays one butterfly's idle, tap-to-fly-out, random-show and end-of-round flights, with each
/// behaviour kept in its own nested state class.
/// </summary>
public class GL13_BF  : GL13_Base
{      
    #region
    /// <summary>
    /// Parent captured in Awake; FlyState.Exit puts the butterfly back under it after a short
    /// flight.
    /// </summary>
    private Transform m_HadParent = null;
    /// <summary>
    /// Only set in FlyState.Enter, so FlyState.Exit depends on Enter having run first.
    /// </summary>
    private SCTransform m_RestoreTF = null;
    private Animator m_SelfAnimtor = null;
    private SPAnimStateMgr runAnim;
    /// <summary>
    /// True only for butterflies A, B, C and F, which turn toward their target with LookAt2D; the
    /// others face a direction by flipping localScale.x instead.
    /// </summary>
    private bool mIsDirectionFromVector =false;
    /// <summary>
    /// Set to -1 in Awake for E and H; the flight states read its sign to choose a flip direction.
    /// </summary>
    private float m_DirectionOrgLeft = 1.0f;//创建时始终朝向为正右方
    #endregion 

#region public


    public void CallFlyOutFromClick()
    {
        // Broadcasts GL13_ID.FindOne with this object's name, so GL13_UI can destroy the
        // child with the same name.
        Broadcast(GL13_ID.FindOne, name);
        // Each tap builds a fresh FlyOutState, so its 4-second timer always starts at zero.
        MainFSM.ChangeState(new FlyOutState());
    }

    public void CallRandomShow()
    {
        MainFSM.ChangeState(new FlyState());
    }


    private void OnGameCompleteEvent(IWGameEvent T)
    {
        MainFSM.ChangeState(new FlyingInScreen());
    }


    private void DestroyMyself()
    {
        // GL13_BFAll counts these broadcasts and, once the count reaches its number of
        // butterflies, broadcasts GameCompleteEffect.
        Broadcast(GL13_ID.CountFlyOut);            
    }

    protected override void Awake()
    {
        base.Awake();

        // The GameObject name alone decides how this butterfly shows its direction; names not
        // listed keep the defaults.
        switch (name)
        {
            case "GL13_ButterflyA":
            case "GL13_ButterflyB":
            case "GL13_ButterflyC":
            case "GL13_ButterflyF":
                mIsDirectionFromVector = true;
                break;
            case "GL13_ButterflyE":
            case "GL13_ButterflyH":
                m_DirectionOrgLeft = -1.0f;
                break;
        }

        // Added during Awake, before OnEnable, so GL13_Base registers it on enable; when the round
        // completes, every butterfly switches to FlyingInScreen.
        EventListener.Add( GL13_ID.GameCompleteEffect, OnGameCompleteEvent);
        m_HadParent = Self.parent;
        // The Animator must sit on the first child; GetChild(0) throws if there are no children.
        m_SelfAnimtor = Self.GetChild(0).GetComponent<Animator>();
        runAnim = new SPAnimStateMgr(m_SelfAnimtor);
        // The states later look these up by the literal keys "idle" and "fly".
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_FLY },0);
        MainFSM.ChangeState(new IdleState());
    }




    #endregion

    //特效飞出去
    private class FlyOutState : SCTouchObject.BaseState<GL13_BF>
    {
        private Vector3[] path;
        private float time = 0.0f;

        public override void Enter(SCTouchObject target)
        {
            Vector3 SelfPos = Target.Self.position;
            // orthographicSize * aspect is half the visible width, so the exit target lies 0.6
            // past the screen edge; for size 5 and aspect 1.6 that gives 8.6.
            float posXAdd = Camera.main.orthographicSize * Camera.main.aspect + 0.6f;  
            //1.决定朝左还是朝右 
            if (Target.mIsDirectionFromVector)
            {
                // Vector-facing butterflies leave on the side their local right axis points to.
                int positiveOrNegative = Target.Self.right.x < 0 ? -1 : 1;
                posXAdd *= positiveOrNegative;
            }
            else
            {
                // Scale-facing butterflies with a positive m_DirectionOrgLeft always leave to the
                // left, and E and H leave to the right.
                if (Target.m_DirectionOrgLeft > 0.0f)
                    posXAdd *= -1;
            }
            //靠近后拉远
            if (posXAdd > 0.0f)
            {
                // Forces at least 6 units of horizontal travel: with a target of 8.6 and x at 4,
                // diff is 4.6, so the target moves out to 10.
                float diff = posXAdd - SelfPos.x;
                if (diff < 6.0f)
                    posXAdd = SelfPos.x + 6.0f;
            }
            else
            {
                float diff = SelfPos.x - posXAdd;
                if (diff < 6.0f)
                    posXAdd = SelfPos.x - 6.0f;
            }
            //2.决定相对看生成点y的位移
            float posY = SelfPos.y + Random.Range(-1.0f, 1.0f);
            //路线确定
            Vector3 des = new Vector3(posXAdd, posY, SelfPos.z);
            Vector3 dir = (des - SelfPos).normalized;
            float dis = (des - SelfPos).magnitude;
            // The two middle points sit a third and two thirds along the line, raised and lowered
            // by 0.5, so PointOnPath bends the flight into an S curve.
            Vector3 Pos2 = SelfPos + dir * (dis * 0.33f) + Vector3.up * 0.5f;
            Vector3 Pos3 = SelfPos + dir * (dis * 0.66f) + Vector3.down * 0.5f;
            path = new Vector3[] { SelfPos, Pos2, Pos3, des };

            // Once detached, later moves of the old parent, or its destruction, no longer carry
            // the butterfly.
            Target.Self.parent = null;
            Target.runAnim["fly"].Play();
        }

        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime;
            // The flight takes 4 seconds; Clamp01 holds the last point until the check below ends
            // the state.
            float normal = time / 4.0f;   
            Vector3 pos = iTween.PointOnPath(path, Mathf.Clamp01(normal));  
            if (Target.mIsDirectionFromVector)
            {
                Target.LookAt2D(pos);  
            }
            Target.Self.position = pos;

            if (normal > 1.0f)
            {
                // Setting a null state ends this flight before CountFlyOut is sent; the butterfly
                // object itself is not destroyed here.
                Target.MainFSM.ChangeState(null);            
                Target.DestroyMyself();
            }
        }
    }


    //正常飞行
    private class FlyingInScreen : SCTouchObject.BaseState<GL13_BF>
    {
        private Vector3 Des;
        private float speed = 1.0f;

        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["fly"].Play();
            InitFlyPosition();
            InitFlyDirection();
            // The first leg runs at 1.5 units per second; every later leg uses a random speed from
            // InitFlySpeed.
            speed = 1.5f;
        }

        public override void Execute(SCTouchObject target)
        {
            Target.Self.position= Vector3.MoveTowards(Target.Self.position, Des, Time.deltaTime * speed);

            // MoveTowards lands exactly on Des, so this test fires on arrival and starts the next
            // random leg.
            if (Target.Self.position == Des)
            {
                InitFlyPosition();
                InitFlyDirection();
                InitFlySpeed();
            }
        }

        private void InitFlyPosition()
        {          
            Vector3 pos = Target.Self.position;
            // Picks a random target inside x -4.5 to 4.5 and y -3 to 3, keeping the current z.
            Des= new Vector3(Random.Range(-4.5f, 4.5f), Random.Range(-3.0f, 3.0f), pos.z);
        }

        private void InitFlyDirection()
        {            
            Vector3 SelfPos = Target.Self.position;
            if (Target.mIsDirectionFromVector)
            {
                Target.LookAt2D(Des);
            }
            else
            {
                Vector3 SelfScale = Target.Self.localScale;
                if (Des.x > SelfPos.x)
                {
                    // Example: with m_DirectionOrgLeft 1 and the target to the right, scale.x
                    // becomes negative; with -1 the sign flips.
                    SelfScale.x = -Mathf.Abs(SelfScale.x) * Target.m_DirectionOrgLeft;
                }
                else
                {
                    SelfScale.x = Mathf.Abs(SelfScale.x) * Target.m_DirectionOrgLeft;
                }
                Target.Self.localScale = SelfScale;
            }            
        }

        private void InitFlySpeed()
        {   
            speed= Random.Range(0.15f, 0.5f);
        }
    }


    private class IdleState : SCTouchObject.BaseState<GL13_BF>
    {
        public override void Enter(SCTouchObject target)
        {//原始
            Target.runAnim["idle"].Play();
        }
    }

    //点击，或者随机飞一次冒个泡
    private class FlyState : SCTouchObject.BaseState<GL13_BF>
    {
        private float time = 0;

        public override void Enter(SCTouchObject target)
        {
            Target.runAnim["fly"].Play();
            //保存变换
            Target.m_RestoreTF = new SCTransform(Target.Self);
        }

        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime;
            // After just over one second the butterfly returns to IdleState, and Exit below
            // restores it.
            if (time > 1.0f)
            {
                //恢复
                Target.MainFSM.ChangeState(new IdleState());
            }
        }

        public override void Exit(SCTouchObject target)
        {
            //恢复变换
            Target.Self.parent = Target.m_HadParent;
            // The parent is restored before ValueTo writes the saved snapshot back.
            Target.m_RestoreTF.ValueTo(Target.Self);
        }
    }
};
