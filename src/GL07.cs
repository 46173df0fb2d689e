/*
 * Drives a caterpillar-to-butterfly sequence through integer events on BF_Base. GL07Manager grows
 * the worm in, then forwards each input position to the worm. About every half second of input
 * frames it reads how much of the mask has been eaten: past 0.42 the worm grows once, and past
 * 0.84 ID_Become_Biger is broadcast. That event walks the worm along a path, hides it and
 * activates the pupa and its effect, while GL07FoodLate fades out a matching food sprite. On
 * ID_Become_Butterfly the manager scales in the butterfly, starts its wandering state and plays
 * the celebration.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 蚕宝宝变蝴蝶
/// </summary>
public class GL07Base : BF_Base
{
    public enum ID
    {
        ID_Begin = 200,
        ID_Begin_Play = 201,
        ID_Input_Position = 202,
        ID_Release_Position = 203,
        ID_Become_Biger = 204,
        ID_Become_PupaBefore = 205,
        ID_Become_Pupa = 206,
        ID_Become_Butterfly = 207,
        ID_Complete = 208,
    };


    /// <summary>
    /// These helpers only cast the ID to int and call the BF_Base overload of the same name.
    /// </summary>
    protected void AddListener(ID ID, CallbackEvent mEvent)
    {
        AddListener((int)ID, mEvent);
    }

    protected void RemoveListener(ID ID, CallbackEvent mEvent)
    {
        RemoveListener((int)ID, mEvent);
    }

    protected void Broadcast(ID ID)
    {
        Broadcast((int)ID);
    }

    protected void Broadcast(ID ID, params object[] param)
    {
        Broadcast((int)ID, param);
    }

    protected bool HasListener(ID ID)
    {
        return HasListener((int)ID);
    }

    /// <summary>
    /// Nothing registers these handlers here. GL07Manager adds the ones it needs in its own
    /// OnEnable.
    /// </summary>
    protected virtual void OnEventGameBegin(IWGameEvent T){}

    protected virtual void OnEventGamePlay(IWGameEvent T){}

    protected virtual void OnEventInputPosition(IWGameEvent T) { }

    protected virtual void OnEventReleasePosition(IWGameEvent T) { }

    protected virtual void OnEventBecomeBiger(IWGameEvent T) { }

    protected virtual void OnEventBecomePupaBefore(IWGameEvent T) { }

    protected virtual void OnEventBecomePupa(IWGameEvent T) { }

    protected virtual void OnEventBecomeButterfly(IWGameEvent T) { }

    protected virtual void OnEventGameComplete(IWGameEvent T){}
}
public class GL07Base<T> : GL07Base where T : GL07Base
{
    private static T m_single;
    /// <summary>
    /// Holds the last awakened instance of T, or null before any Awake or when the cast fails.
    /// </summary>
    public static T Single
    {
        get
        {
            return m_single;
        }
    }
    protected override void Awake()
    {
        base.Awake();
        m_single = this as T;
    }
}
//游戏管理
public class GL07Manager : GL07Base<GL07Manager>
{
    public GL07Player m_ChongziScript;
    public GL07PlayerAnim m_ChongAnimScript;
    public AnimationCurve m_BeginAnimCurver;
    public AnimationCurve m_CenterAnimCurver;
    public AnimationCurve m_ButterAnimCurver;
    /// <summary>
    /// Accumulates deltaTime only on frames that deliver an input position.
    /// </summary>
    private float m_InputIntervalTime = 0f;
    /// <summary>
    /// m_isHadBecomeBiger limits the mid-game growth to once. m_isNowBecomeBiger is true while that
    /// growth runs and blocks the release animation.
    /// </summary>
    private bool m_isHadBecomeBiger = false;
    private bool m_isNowBecomeBiger = false;
    override protected void Start()
    {

        base.Start();
        // Inspector references take priority; the worm and its animation script are fetched from
        // GL07ResourceSelect only when left empty.
        if (!m_ChongziScript)
        {
            m_ChongziScript = GL07ResourceSelect.Single.getCurrentPlayer();
        }
        if (!m_ChongAnimScript)
        {
            m_ChongAnimScript = GL07ResourceSelect.Single.getCurrentPlayerAnim();
        }
        WaitGoToDoing(0.5f, () =>
        {
            IWSound.eat_chongzi_dengchang();
            StartCoroutine(LogicInit());
        });
    }
    private IEnumerator LogicInit()
    {
        // Works on the root of the head's hierarchy, so the whole worm is centred at x = y = 0
        // with its z kept, then scaled up from zero.
        Transform root = m_ChongziScript.getHeadTransform().root;
        Vector3 p = root.position;
        p.x = p.y = 0f;
        root.position = p;
        Vector3 scale = root.localScale;
        root.localScale = Vector3.zero;
        float time = 0;
        while (true)
        {
            // Steps of 0.05 every 0.02 seconds take 21 iterations, at least 0.4 seconds. The curve
            // gives the fraction of the original scale at each step.
            time += 0.05f;
            root.localScale = scale * m_BeginAnimCurver.Evaluate(Mathf.Clamp01(time));
            if (time > 1)
            {
                break;
            }
            yield return new WaitForSeconds(0.02f);
        }
        // The path is reset only after the worm reaches full size, and ID_Begin_Play follows it.
        m_ChongziScript.ResetPath();
        Broadcast(ID.ID_Begin_Play);
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        AddListener(ID.ID_Input_Position, new CallbackEvent(OnEventInputPosition));
        AddListener(ID.ID_Release_Position, new CallbackEvent(OnEventReleasePosition));
        AddListener(ID.ID_Become_Biger, new CallbackEvent(OnEventBecomeBiger));
        AddListener(ID.ID_Become_PupaBefore, new CallbackEvent(OnEventBecomePupaBefore));
        AddListener(ID.ID_Become_Pupa, new CallbackEvent(OnEventBecomePupa));
        AddListener(ID.ID_Become_Butterfly, new CallbackEvent(OnEventBecomeButterfly));
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        RemoveListener(ID.ID_Input_Position, new CallbackEvent(OnEventInputPosition));
        RemoveListener(ID.ID_Release_Position, new CallbackEvent(OnEventReleasePosition));
        RemoveListener(ID.ID_Become_Biger, new CallbackEvent(OnEventBecomeBiger));
        RemoveListener(ID.ID_Become_PupaBefore, new CallbackEvent(OnEventBecomePupaBefore));
        RemoveListener(ID.ID_Become_Pupa, new CallbackEvent(OnEventBecomePupa));
        RemoveListener(ID.ID_Become_Butterfly, new CallbackEvent(OnEventBecomeButterfly));
    }

    protected override void OnEventInputPosition(IWGameEvent T)
    {
        Vector3 pos = T.GetParameter<Vector3>(0);
        if(m_ChongziScript)
        {
            // Eating is checked only when the worm actually stepped to the position. The eat
            // animation plays only when the mask reports a bite at the head.
            if(m_ChongziScript.JudgeStepOnPosition(pos))
            {
                //吞下
                Vector3 headPos = m_ChongziScript.getHeadPosition();
                if (GL07Mask.Single.IsEat(headPos) == true)
                {
                    m_ChongAnimScript.OnEatAnim();
                }
            }
        }
        m_InputIntervalTime += Time.deltaTime;
        if(m_InputIntervalTime>0.5f)
        {
            m_InputIntervalTime = 0;
            float ratio = GL07Mask.Single.getStatisticsFillingRate();
            if (Debug.isDebugBuild)
            {
                Debug.Log("Eat P : " + ratio);
            }
            // Example: a check reading 0.5 starts the one-time growth. A later reading of 0.9
            // broadcasts ID_Become_Biger and plays the sound, and does so on every later check
            // that passes.
            if (ratio > 0.42f && !m_isHadBecomeBiger)
            {
                m_isHadBecomeBiger = true;
                StartCoroutine(WormBecomeBiger());
            }
            if (ratio > 0.84f)
            {

                Broadcast(ID.ID_Become_Biger);
                IWSound.eat_chongzi_chibao();
            }
        }
    }

    protected override void OnEventReleasePosition(IWGameEvent T)
    {
        // Returns early during growth. Otherwise it plays the release animation and places a
        // hiccup effect at the worm's hiccup position, facing along the head, which is destroyed
        // after two seconds.
        if(m_isNowBecomeBiger)
        {
            return;
        }
        m_ChongAnimScript.OnReleaseAnim();
        GameObject hiccup = GL07ResourceSelect.Single.getHiccupEffect();
        hiccup.transform.position = m_ChongziScript.getHiccupPosition();
        hiccup.transform.right = m_ChongziScript.getHeadTransform().right;
        GameObject.Destroy(hiccup, 2f);
    }

    //变大
    private IEnumerator WormBecomeBiger()
    {
        m_isNowBecomeBiger = true;
        Transform body = m_ChongziScript.getTransform();
        Vector3 srcScale = body.localScale;
        // Scales from the current size up to one: with srcScale 0.6, addScale is 0.4, and a curve
        // value of 0.5 gives 0.8. Steps of 0.04 take 26 iterations.
        Vector3 addScale = Vector3.one - srcScale;
        m_ChongziScript.ScaleWorm(srcScale.x);
        float time = 0f;
        while (true)
        {
            time += 0.04f;
            body.localScale = srcScale + addScale * m_CenterAnimCurver.Evaluate(Mathf.Clamp01(time));
            if (time > 1)
            {
                break;
            }
            yield return new WaitForSeconds(0.02f);
        }
        // After growing, the mask draw rect is enlarged by 1.3 and the path is reset, so eating
        // resumes with the bigger worm.
        GL07Mask.Single.DrawRectScale = GL07Mask.Single.DrawRectScale * 1.3f;
        //重新自动吞食
        m_ChongziScript.ResetPath();
        m_isNowBecomeBiger = false;
        yield return 0;
    }

    protected override void OnEventBecomeBiger(IWGameEvent T)
    {
        StartCoroutine(OnBecomeBigerBeforeComplete());
    }

    //进入蛹大动作前
    private IEnumerator OnBecomeBigerBeforeComplete()
    {
        Vector3[] itPath = iTweenPath.GetPath("GL07PathAfterBiger");
        List<Vector3> path = new List<Vector3>(itPath);
        // Prepending the current head position makes the walk start where the worm is. Time steps
        // of 0.01 every 0.02 seconds make the walk take about two seconds.
        path.Insert(0, m_ChongziScript.getHeadPosition());
        itPath = path.ToArray();
        float time = 0f;
        while(true)
        {
            time += 0.01f;
            m_ChongziScript.JudgeStepOnPosition(iTween.PointOnPath(itPath,Mathf.Clamp01(time)));
            if(time > 1f)
            {
                break;
            }
            yield return new WaitForSeconds(0.02f);
        }
        Broadcast(ID.ID_Become_PupaBefore);
        yield return 0;
    }

    protected override void OnEventBecomePupaBefore(IWGameEvent T)
    {
        m_ChongAnimScript.HideSelf();
        GameObject pupaEffect = GL07ResourceSelect.Single.getPupaEffect();
        GameObject pupa = GL07ResourceSelect.Single.getPupa();
        pupa.SetActive(true);
        pupaEffect.SetActive(true);
        // The pupa receives a reference to the effect object that was just activated.
        pupa.GetComponent<GL07Pupa>().PupaEffect = pupaEffect;
    }
    protected override void OnEventBecomeButterfly(IWGameEvent T)
    {
        StartCoroutine(OnProcessShowButterfly());
    }
    //蛹化作成蝴蝶出现时间
    private IEnumerator OnProcessShowButterfly()
    {
        IWSound.eat_hudie_xiao();
        GameObject butterfly = GL07ResourceSelect.Single.getCurrentButterfly();
        Transform tr = butterfly.transform;
        // The butterfly is centred at x = y = 0 with its z kept, and grows from zero over about
        // half a second as time advances at twice deltaTime.
        tr.position = new Vector3(0f,0f,tr.position.z);
        tr.localScale = Vector3.zero;
        float time = 0f;
        while (true)
        {
            time += Time.deltaTime * 2;
            tr.localScale = Vector3.one * m_ButterAnimCurver.Evaluate(Mathf.Clamp01(time));
            if (time > 1)
            {
                break;
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
        // Wandering starts only after the scale-in finishes.
        butterfly.GetComponent<GL07Butterfly>().InitToRunState();
        IWGameFullScreenEffect.Holder(-1);
        IWSound.eat_qingzhu();
    }
}

//蝴蝶
public class GL07Butterfly : GL07Base
{
    public void InitToRunState()
    {
        MainFSM.ChangeState(new RunState());
    }
    /// <summary>
    /// Wanders within x -0.5 to 0.5 and y -1.5 to 1.5 at 0.05 to 0.25 units per second, choosing a
    /// new point on each arrival. Starting at the current position makes the first Execute pick a
    /// point at once.
    /// </summary>
    protected class RunState : SCTouchObject.BaseState<GL07Base>
    {
        Vector3 destination = Vector3.zero;
        float speed = 0.05f;
        public override void Enter(SCTouchObject target)
        {
            destination = Target.Self.position;
        }
        public override void Execute(SCTouchObject target)
        {
            Target.Self.position = Vector3.MoveTowards(Target.Self.position, destination, Time.deltaTime * speed);
            Vector3 pos = Target.Self.position;
            if (pos == destination)
            {
                //随机一个位置到达
                destination.x = UnityEngine.Random.Range(-0.5f, 0.5f);
                destination.y = UnityEngine.Random.Range(-1.5f, 1.5f);
                speed = UnityEngine.Random.Range(0.05f, 0.25f);
            }
        }
    }
    override protected void Start()
    {
        base.Start();
    }
}

//食物处理
public class GL07FoodLate : GL07Base
{
    protected override void OnEnable()
    {
        base.OnEnable();
        AddListener(ID.ID_Become_Biger, new CallbackEvent(GameBigerLate));
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        RemoveListener(ID.ID_Become_Biger, new CallbackEvent(GameBigerLate));
    }

    void GameBigerLate(IWGameEvent T)
    {
        // Looks up a child named after the mask's current sprite. When one exists it is activated
        // and faded out over half a second; when none exists, nothing happens.
        string spriteName = GL07Mask.Single.CurrentSpriteName();
        Transform tr = transform.Find(spriteName);
        if (tr)
        {
            tr.gameObject.SetActive(true);
            SCSpriteFadeIn.FadeOut(this, new SpriteRenderer[] { tr.GetComponent<SpriteRenderer>() }, 0.5f, () => { });
        }
    }
    static System.Action hk;
}
