/*
 * Runs a pairing game in which tapped butterflies of the same colour are matched, scored and
 * removed, followed by a photo reveal. GL04Base maps its ID enum onto the integer event calls of
 * BF_Base and, while enabled, routes each event to a virtual handler. GL04Base<T> keeps the last
 * awakened instance of T in Single. A touch on a flying butterfly broadcasts ID_Input_Select with
 * the butterfly itself, and GL04Manager pairs it with its stored first choice; a matching pair
 * broadcasts ID_Score. After the fourth score the manager shows the photos object, whose state
 * animates each photo in turn and broadcasts ID_Complete, which starts the celebration.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GL04Base : BF_Base
{
    public enum ID
    {
        ID_Begin = 200,
        ID_Input_Select = 201,
        ID_Release_Select = 202,
        ID_Score = 203,
        ID_ShowPhotos = 204,
        ID_Complete = 205,
    };


    /// <summary>
    /// Each of the five helpers below casts the ID to int and calls the BF_Base overload with the
    /// same name and arguments.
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
    /// These handlers are empty by default, so a subclass overrides only the events it reacts to,
    /// while every instance still listens to all six IDs.
    /// </summary>
    protected virtual void OnEventGameBegin(IWGameEvent T) { }

    protected virtual void OnEventInputSelected(IWGameEvent T) { }

    protected virtual void OnEventReleaseSelected(IWGameEvent T) { }

    protected virtual void OnEventScore(IWGameEvent T) { }

    protected virtual void OnEventPhotos(IWGameEvent T) { }

    protected virtual void OnEventGameComplete(IWGameEvent T) { }

    protected override void OnEnable()
    {
        base.OnEnable();
        // The handlers are virtual, so for each event the subclass override is what runs.
        AddListener(ID.ID_Begin, new CallbackEvent(OnEventGameBegin));
        AddListener(ID.ID_Complete, new CallbackEvent(OnEventGameComplete));
        AddListener(ID.ID_Input_Select, new CallbackEvent(OnEventInputSelected));
        AddListener(ID.ID_Release_Select, new CallbackEvent(OnEventReleaseSelected));
        AddListener(ID.ID_Score, new CallbackEvent(OnEventScore));
        AddListener(ID.ID_ShowPhotos, new CallbackEvent(OnEventPhotos));
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Each removal builds a fresh delegate over the same method and instance, and C# delegate
        // equality treats it as equal to the one added in OnEnable.
        RemoveListener(ID.ID_Begin, new CallbackEvent(OnEventGameBegin));
        RemoveListener(ID.ID_Complete, new CallbackEvent(OnEventGameComplete));
        RemoveListener(ID.ID_Input_Select, new CallbackEvent(OnEventInputSelected));
        RemoveListener(ID.ID_Release_Select, new CallbackEvent(OnEventReleaseSelected));
        RemoveListener(ID.ID_Score, new CallbackEvent(OnEventScore));
        RemoveListener(ID.ID_ShowPhotos, new CallbackEvent(OnEventPhotos));
    }
}
public class GL04Base<T> : GL04Base where T : GL04Base
{
    private static T m_single;
    /// <summary>
    /// Single is null until an instance of T has run Awake. If several instances exist, the one
    /// that awoke last is returned.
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
        // The as cast yields null when this object is not a T, which leaves Single empty.
        m_single = this as T;
    }
}
/// <summary>
/// 蝴蝶
/// </summary>
public class GL04Butterfly : GL04Base
{
    public enum BUTTERTYPE
    {
        BLUE,
        RED,
        PURPLE,
        YELLOW,
    }
    /// <summary>
    /// GL04Manager compares only this field for equality, so two butterflies match when it is
    /// equal, whatever their subclass.
    /// </summary>
    public BUTTERTYPE m_ButterType;
    protected GL04ButterflyShow mShowButterfly;
    protected SPAnimStateMgr runAnim;
    /// <summary>
    /// These are the bounds applied by KeepSafeRect, set in Start from the camera half extents.
    /// </summary>
    protected float m_Minx;
    protected float m_Maxx;
    protected float m_Miny;
    protected float m_Maxy;
    /// <summary>
    /// Wanders by picking a new destination each time the butterfly reaches the current one, and
    /// reports taps to the manager.
    /// </summary>
    protected class RunState : SCTouchObject.BaseState<GL04Butterfly>
    {
        Vector3 destination;
        float sectionTime;
        float speed = 1;
        float maxSpeed = 2;
        public override void Enter(SCTouchObject target)
        {
            // Starting at the current position makes the first Execute arrive at once and choose a
            // real destination. Because sectionTime is 0, that first choice is the wide jump if
            // more than five seconds of play have passed.
            destination = Target.Self.position;
            sectionTime = 0;
        }
        public override void Execute(SCTouchObject target)
        {
            // MoveTowards lands exactly on destination, which is what makes the equality check below
            // able to succeed.
            Target.Self.position = Vector3.MoveTowards(Target.Self.position, destination, Time.deltaTime * speed);
            Vector3 pos = Target.Self.position;
            if (pos == destination)
            {
                //随机一个位置到达
                if (Time.time - sectionTime > 5)
                {
                    sectionTime = Time.time;
                    destination = new Vector3(UnityEngine.Random.Range(-3, 3), UnityEngine.Random.Range(-2, 2), destination.z);
                }
                else
                {
                    destination.x += UnityEngine.Random.Range(-2, 3);
                    destination.y += UnityEngine.Random.Range(-2, 3);
                    destination = Target.KeepSafeRect(destination);
                }
                // Speed falls between 0.2 and 2 units per second. The animator receives speed /
                // maxSpeed, so a speed of 1 gives 0.5 and the animation pace follows the movement.
                speed = UnityEngine.Random.Range(0.2f, maxSpeed);
                //动画速度变化
                Target.SetAnimationSpeed(speed / maxSpeed);
                //方向改变
                if (destination.x < pos.x)
                {
                    // A negative x scale mirrors the sprite so it faces left when the new
                    // destination lies left of the current position.
                    Target.Self.localScale = new Vector3(-1f, 1f, 1f);
                }
                else
                {
                    Target.Self.localScale = new Vector3(1f, 1f, 1f);
                }
            }
        }
        /// <summary>
        /// Only this state reports taps, so a butterfly that is standing still or fading out does
        /// not broadcast a second selection from its own state.
        /// </summary>
        public override bool touchDown(Vector3 t)
        {
            Target.Broadcast(ID.ID_Input_Select, Target);
            return base.touchDown(t);
        }
    }
    /// <summary>
    /// This state adds no movement of its own. Leaving it restores the normal material, so the
    /// highlight lasts as long as the selection.
    /// </summary>
    protected class StandStillState : SCTouchObject.BaseState<GL04Butterfly>
    {
        public override void Exit(SCTouchObject target)
        {
            if (Target.mShowButterfly.IsShowEdging())
            {
                Target.mShowButterfly.ShowNormal();
            }
        }
    }
    /// <summary>
    /// Highlights the butterfly and spawns the shared death effect, then fades every child sprite
    /// and destroys the object.
    /// </summary>
    protected class DiedOfEffect : SCTouchObject.BaseState<GL04Butterfly>
    {
        SpriteRenderer[] sp;
        float time;
        public override void Enter(SCTouchObject target)
        {
            if (!Target.mShowButterfly.IsShowEdging())
            {
                Target.mShowButterfly.ShowEdging();
            }
            sp = Target.GetComponentsInChildren<SpriteRenderer>();
            GL04Resource.Single.ButterflyDiedEffect(Target.Self.position);
        }
        public override void Execute(SCTouchObject target)
        {
            // Doubling deltaTime makes the fade last about half a second: at time 0.25 the alpha
            // is 0.75, and the object is destroyed on the first frame past 1.
            time += Time.deltaTime * 2;
            SCSpriteFadeIn.setSpriteRenderAlpha(sp, 1 - Mathf.Clamp01(time));
            if (time > 1)
            {
                GameObject.Destroy(Target.gameObject);
            }
        }
    }
    /// <summary>
    /// Acts only when the butterfly is not already highlighted, so a repeated call neither resets
    /// the state nor replays the sound.
    /// </summary>
    public void MSGEnterClick()
    {
        if (!mShowButterfly.IsShowEdging())
        {
            mShowButterfly.ShowEdging();
            MainFSM.ChangeState(new StandStillState());
            IWSound.peidui_hudie_dianji();
        }
    }
    /// <summary>
    /// Returns to wandering only from StandStillState, so a butterfly already fading in
    /// DiedOfEffect is not brought back.
    /// </summary>
    public void ReleaseClick()
    {
        if (MainFSM.CurrentState() != null && MainFSM.CurrentState() is StandStillState)
        {
            MainFSM.ChangeState(new RunState());
        }
    }
    /// <summary>
    /// GL04Manager makes this call on both butterflies of a matched pair.
    /// </summary>
    public void MSGDispose()
    {
        MainFSM.ChangeState(new DiedOfEffect());
    }
    override protected void Start()
    {
        base.Start();
        // The bounds extend past the visible area. With a half width of 5 the x range is -5.3 to
        // 5.3, and y runs from half height plus 0.5 below the centre to half height plus 0.3 above
        // it.
        m_Minx = -IWCamera.Instance.HalfWidth - 0.3f;
        m_Maxx = -m_Minx;
        m_Miny = -IWCamera.Instance.HalfHeight-0.5f;
        m_Maxy = IWCamera.Instance.HalfHeight + 0.3f;
        // This needs Self, so it is built in Start. The first child must carry both the
        // SpriteRenderer read by GL04ButterflyShow and the Animator used here.
        mShowButterfly = new GL04ButterflyShow(this);
        runAnim = new SPAnimStateMgr(Self.GetChild(0).GetComponent<Animator>());
        runAnim.RunStateAnimAdd(new string[] { A_FLY });
    }
    private const string SPEED = "speed";
    private Vector3 KeepSafeRect(Vector3 p)
    {
        p.x = Mathf.Clamp(p.x, m_Minx, m_Maxx);
        p.y = Mathf.Clamp(p.y, m_Miny, m_Maxy);
        return p;
    }
    protected override void OnEventGameBegin(IWGameEvent T)
    {
        // Every butterfly starts wandering when the manager broadcasts ID_Begin.
        MainFSM.ChangeState(new RunState());
    }
    protected override void OnEventReleaseSelected(IWGameEvent T)
    {
        ReleaseClick();
    }
    protected void SetAnimationSpeed(float speed)
    {
        runAnim.animator.SetFloat(SPEED, speed);
    }
}
public class GL04ButterflyRed : GL04Butterfly
{ 
    
}

public class GL04ButterflyBlue : GL04Butterfly
{

}

public class GL04ButterflyYellow : GL04Butterfly
{

}

public class GL04ButterflyPurple : GL04Butterfly
{

}
/// <summary>
/// 蝴蝶显示类
/// </summary>
public class GL04ButterflyShow
{
    protected GL04Butterfly m_butterfly;
    private SpriteRenderer m_Renderer;
    private Material m_OriginalMaterial;
    /// <summary>
    /// Caches the renderer's material at construction. Later comparisons against this reference
    /// decide whether the highlight is on.
    /// </summary>
    public GL04ButterflyShow(GL04Butterfly fly)
    {
        m_butterfly = fly;
        m_Renderer = fly.Self.GetChild(0).GetComponent<SpriteRenderer>();
        m_OriginalMaterial = m_Renderer.material;
    }
    public void ShowEdging()
    {
        m_Renderer.material = GL04Resource.Single.ButterflyMaterial;
    }
    public bool IsShowEdging()
    {
        // This is a reference comparison, so any material other than the cached one counts as
        // highlighted.
        return m_OriginalMaterial != m_Renderer.material;
    }
    public void ShowNormal()
    {
        m_Renderer.material = m_OriginalMaterial;
    }
}

/// <summary>
/// 花运行
/// </summary>
public class GL04Flower : GL04Base
{
    private SPAnimStateMgr runAnim;
    override protected void Start()
    {
        base.Start();
        runAnim = new SPAnimStateMgr(this.gameObject);
        runAnim.RunStateAnimAdd(new string[] { A_IDLE, A_RUN });
    }
    /// <summary>
    /// A tap starts the run animation and its sound only when the animation is not already playing,
    /// so repeated taps during it add nothing.
    /// </summary>
    public override bool OnTouchDown(Vector3 T)
    {
        if (!runAnim[A_RUN].IsRunning())
        {
            runAnim[A_RUN].Play();
            IWSound.peidui_huaduo_dianji();
        }
        return base.OnTouchDown(T);
    }
}
/// <summary>
/// 总管理
/// </summary>
public class GL04Manager : GL04Base<GL04Manager>
{
    int game_Score = 0;
    /// <summary>
    /// This is the number of matched pairs needed before the photos appear.
    /// </summary>
    int game_MaxScore = 4;
    /// <summary>
    /// Holds the butterfly waiting for a partner, or null when none is selected.
    /// </summary>
    GL04Butterfly m_FirstSelected = null;

    override protected void Start()
    {
        base.Start();
        // ID_Begin goes out half a second after Start. The butterflies' handler then puts each of
        // them into RunState.
        WaitGoToDoing(0.5f, () =>
        {
            Broadcast(ID.ID_Begin);
        });
    }

    override protected void OnEventGameBegin(IWGameEvent T)
    {
    }

    protected override void OnEventInputSelected(IWGameEvent T)
    {
        // Example: tapping a blue butterfly stores and highlights it. Tapping a red one next
        // releases the blue one and stores the red. Tapping a second red then disposes both reds,
        // clears the slot and broadcasts ID_Score.
        GL04Butterfly select = T.GetParameter<GL04Butterfly>(0);
        if (m_FirstSelected == null)
        {
            m_FirstSelected = select;
            select.MSGEnterClick();
        }
        else
        {
            if (m_FirstSelected.m_ButterType != select.m_ButterType)
            {
                m_FirstSelected.ReleaseClick();
                m_FirstSelected = select;
                select.MSGEnterClick();
            }
            else if (m_FirstSelected.m_ButterType == select.m_ButterType)
            {
                m_FirstSelected.MSGDispose();
                select.MSGDispose();
                m_FirstSelected = null;
                Broadcast(ID.ID_Score);
            }
        }
    }

    protected override void OnEventScore(IWGameEvent T)
    {
        game_Score++;
        // The equality test fires the photo step once, on the fourth pair, 1.5 seconds after the
        // last match.
        if (game_Score == game_MaxScore)
        {
            WaitGoToDoing(1.5f, () =>
            {
                Broadcast(ID.ID_ShowPhotos);
            });
        }
    }

    protected override void OnEventPhotos(IWGameEvent T)
    {
        // Init activates the photos object, and its Start then enters RunState1.
        GL04Resource.Single.Photos().GetComponent<GL04Photos>().Init();
    }

    protected override void OnEventGameComplete(IWGameEvent T)
    {
        IWGameFullScreenEffect.Holder(-1);
        IWSound.peidui_qingzhu();
    }
}

public class GL04Photos : GL04Base
{
    /// <summary>
    /// m_Photos are animated in index order. RunState1 needs m_ManySprites to hold at least as many
    /// sprites as there are photos, because it takes one sprite without replacement for each photo.
    /// </summary>
    public SpriteRenderer[] m_Photos;
    public Sprite[] m_ManySprites;
    override protected void Start()
    {
        base.Start();
        MainFSM.ChangeState(new RunState1());
    }
    public void Init()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }
    public void SelfComplete()
    {
        Broadcast(ID.ID_Complete);
    }
    /// <summary>
    /// Shrinks each photo from five times its size to normal over half a second: at time 0.5 the
    /// scale is 5 - 4 * 0.5 = 3.
    /// </summary>
    protected class RunState : SCTouchObject.BaseState<GL04Photos>
    {
        int Point = 0;
        float time = 0;
        public override void Enter(SCTouchObject target)
        {
            Init();
        }
        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime * 2;
            Transform tr = Target.m_Photos[Point].transform;
            tr.localScale = (5 + -4 * Mathf.Clamp01(time)) * Vector3.one;
            if (time > 1)
            {
                if ((++Point) >= Target.m_Photos.Length)
                {
                    // Point now equals the photo count, so the state must be left before another
                    // Execute indexes m_Photos[Point].
                    Target.MainFSM.ChangeState(null);
                    Target.SelfComplete();
                }
                else
                {
                    time = 0;
                    Init();
                }
            }
        }
        void Init()
        {
            Transform tr = Target.m_Photos[Point].transform;
            tr.localScale = Vector3.one * 5;
            tr.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Flies each photo in from seven units away while spinning it one full turn. Each photo takes
    /// a quarter second, because time grows at four times deltaTime.
    /// </summary>
    protected class RunState1 : SCTouchObject.BaseState<GL04Photos>
    {
        List<Sprite> mStack = null;
        int Point = 0;
        float time = 0;
        Vector3 des;
        Vector3 ini;
        Vector3 iniAngle;
        public override void Enter(SCTouchObject target)
        {
            mStack = new List<Sprite>(Target.m_ManySprites);
            Init();
        }
        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime * 4;
            Transform tr = Target.m_Photos[Point].transform;
            // The motion is linear: at time 0.5 the photo is halfway from ini to des and rotated
            // 180 degrees past its starting angle.
            tr.localPosition = ini + (des - ini) * Mathf.Clamp01(time);
            tr.localEulerAngles = iniAngle + Vector3.forward * 360 * Mathf.Clamp01(time);
            if (time > 1)
            {
                if ((++Point) >= Target.m_Photos.Length)
                {
                    // As in RunState, the state is left once Point passes the last photo, and only
                    // then is ID_Complete sent.
                    Target.MainFSM.ChangeState(null);
                    Target.SelfComplete();
                }
                else
                {
                    time = 0;
                    Init();
                }
            }
        }
        void Init()
        {
            // The integer Range excludes the upper bound, so any sprite left in mStack can be picked.
            int index = UnityEngine.Random.Range(0, mStack.Count);
            Target.m_Photos[Point].sprite = mStack[index];
            mStack.RemoveAt(index);
            Transform tr = Target.m_Photos[Point].transform;
            // The resting position is read before the photo is moved to its starting point, so des
            // keeps where the photo was placed.
            des = tr.localPosition;
            // Photos 0, 1 and 2 enter from the left, the right and below.
            switch(Point)
            {
                case 0:
                    ini = tr.localPosition + Vector3.left * 7;
                    break;
                case 1:
                    ini = tr.localPosition + Vector3.right * 7;
                    break;
                case 2:
                    ini = tr.localPosition + Vector3.down * 7;
                    break;
            }
            tr.localPosition = ini;
            iniAngle = tr.localEulerAngles;
            tr.gameObject.SetActive(true);
            IWSound.peidui_zhaopian_xuanzhuan();
        }
    }
}
/// <summary>
/// 公共资源
/// </summary>
public class GL04Resource : GL04Base<GL04Resource>
{
    public Material m_ButterflyMaterial;
    public GameObject[] m_ManyButterflys;
    public GameObject m_ButterflyDiedEffect;
    public GameObject m_Photos;
    public Material ButterflyMaterial
    {
        get
        {
            Verification(m_ButterflyMaterial);
            return m_ButterflyMaterial;
        }
    }

    public GameObject ButterflyDiedEffect(Vector3 p)
    {
        // The z of the given position is replaced by -5, and the effect removes itself two seconds
        // after spawning.
        p.z = -5;
        Verification(m_ButterflyDiedEffect);
        GameObject effect = GameObject.Instantiate(m_ButterflyDiedEffect, p, Quaternion.identity) as GameObject;
        GameObject.Destroy(effect, 2f);
        return effect;
    }

    public GameObject Photos()
    {
        Verification(m_Photos);
        return m_Photos;
    }

    /// <summary>
    /// In debug builds a missing reference logs its type and pauses the editor; release builds skip
    /// the check. Unity's bool conversion treats destroyed objects as missing. ReferenceEquals
    /// separates a true null, which has no type to name, from a destroyed object that still has
    /// one.
    /// </summary>
    void Verification(UnityEngine.Object reference)
    {
        if (Debug.isDebugBuild)
        {
            if (!reference)
            {
                string typeName = ReferenceEquals(reference, null) ? "Object" : reference.GetType().Name;
                Debug.Log(typeName + " is null", this);
                Debug.Break();
            }
        }
    }
}
/// <summary>
/// Replaces the material of every child SpriteRenderer with mMat when a material is assigned.
/// </summary>
public class GL04Test : MonoBehaviour
{
    public Material mMat;
    SpriteRenderer[] renderers;
	// Use this for initialization
	void Start ()
    {
        renderers = this.GetComponentsInChildren<SpriteRenderer>();
        if(mMat)
        {
            foreach (SpriteRenderer sp in renderers)
            {
                sp.material = mMat;
            }
        }
	}
}
