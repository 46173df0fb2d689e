/*
 * Runs the butterfly-swapping puzzle. Each of five groups holds five parts indexed in Body order,
 * and for each slot one part is shown, drawn from a random group. Tapping a part swaps it to the
 * same slot of the next group through a short scale animation kept in the state machine, which
 * blocks further taps while it runs. When one group shows all five parts, input is turned off, and
 * after one second ID_Input_OneComplete passes the group index and position on while this object
 * moves off screen. ID_Game_CameraShow later deals a new round and scales the object back in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class GL09_Model : GL09_Base
{
    [Header("五组五个部位组成的蝴蝶")]
    public ChildArray[] mModels;
    [Header("切换部件时的缩放曲线")]
    public AnimationCurve m_EffectCurver;
    [Header("后面的模型继续弹出")]
    public AnimationCurve mm;
    //保留原来的初始的位置
    Vector3 mOriginPosition;
    /// <summary>
    /// Maps each tap collider to its Body slot; the child named "Center" stands for Head.
    /// </summary>
    private Dictionary<Collider2D, Body> m_InputCollider2D = new Dictionary<Collider2D, Body>();
    //内部使用的等待函数，保留运行时状态
    System.Collections.IEnumerator mProcessToWaitBecome = null;
    //构造函数 编辑器模式下实例化
    public GL09_Model()
        : base()
    {

    }
    //枚举定义每个身体部分
    public enum Body
    {
        /// <summary>
        /// The enum values 0..4 are used as indices into each group's Cilds, so every Cilds array
        /// must list its parts in this order.
        /// </summary>
        Head,
        UpRight,
        UpLeft,
        DownLeft,
        DownRight,
    }
    protected override void Awake()
    {
        base.Awake();
        //保存原始位置
        mOriginPosition = Self.position;
        //产生随机显示物品
        RandomShowBody();
        m_InputCollider2D.Add(Self.FindChild("UpLeft").collider2D, Body.UpLeft);
        m_InputCollider2D.Add(Self.FindChild("UpRight").collider2D, Body.UpRight);
        m_InputCollider2D.Add(Self.FindChild("DownLeft").collider2D, Body.DownLeft);
        m_InputCollider2D.Add(Self.FindChild("DownRight").collider2D, Body.DownRight);
        m_InputCollider2D.Add(Self.FindChild("Center").collider2D, Body.Head);
        //初始化事件
        EventListener.Add(ID_Input_OnTouch, GameInput);
        EventListener.Add(ID_Input_OneComplete, delegate(IWGameEvent T)
        {
            DisVisiableSelf();
        });
        EventListener.Add(ID_Game_CameraShow, GameResetVisiable);

        
    }
    //游戏输入点击
    private void GameInput(IWGameEvent T)
    {
        //状态未结束时不响应
        if (MainFSM.CurrentState() != null)
        {
            // Any running state, whether the swap effect or the show-in scale, makes a tap get
            // dropped, not queued.
            return;
        }
        //获得点击原点
        Vector3 p = T.GetParameter<Vector3>(0);
        //蝴蝶部件
        //-----------
        foreach (var pair in m_InputCollider2D)
        {
            // OverlapPoint takes a Vector2, so the touch's z is ignored.
            if (pair.Key.OverlapPoint(p))
            {
                OnClickBodyFrom(pair.Value);
            }
        }
    }
    //游戏的前一组完成后,重新产生可用显示物品
    private void GameResetVisiable(IWGameEvent T)
    {
        // Starts at 0.2 scale; ModelShowState grows it, and when that state clears itself taps are
        // accepted again.
        Self.localScale = Vector3.one * 0.2f;
        Broadcast(GL09_Input.ID_Input_Out);
        VisiableSelf();
        RandomShowBody();
        MainFSM.ChangeState(new ModelShowState());
    }
    //产生随机显示
    void RandomShowBody()
    {
        // The loops assume mModels.Length equals each Cilds.Length, since part counts down from
        // mModels.Length but indexes Cilds. Both are 5.
        int groupCount = mModels.Length;
        int part = mModels.Length;

        // Every piece is hidden first. Then, for each slot from 4 down to 0, that slot's piece is
        // shown from a random group, so exactly one piece per slot is visible. For example, rolls
        // 2, 0, 2, 4, 1 show slots 4 and 2 from group 2, slot 3 from group 0, slot 1 from group 4
        // and slot 0 from group 1.
        for (int i = 0; i < groupCount; i++)
        {
            foreach (var piece in mModels[i].Cilds)
            {
                if (piece.activeSelf)
                {
                    piece.SetActive(false);
                }
            }
        }
        while (part-- > 0)
        {
            mModels[Random.Range(0, groupCount)].Cilds[part].SetActive(true);
        }
        //蝶部件检查
        if (CheckOutCompleteOne() >= 0)
        {
            // All five rolls land on one group with a chance of 5 in 625; in that case a DownLeft
            // swap toward the next group is started.
            OnClickBodyFrom(Body.DownLeft);
        }
    }
    //显示点击部件
    private void DebugClickBody(Body body)
    {
        //DEBUG
        if (Debug.isDebugBuild)
        {
            Debug.Log("点击 " + body.ToString());
        }
    }
    //点击部件完成的函数
    private void OnClickBodyFrom(Body body)
    {
        DebugClickBody(body);
        // The enum value is the slot index into Cilds.
        ChangedOneBodyFromAdd((int)body);
    }
    //切换一个部件，增加计算
    private void ChangedOneBodyFromAdd(int bodyPart)
    {
        //内部切换到原来的，隐藏原来的
        Transform source = null;
        Transform destination;
        //切换的目标
        int nextGroup = 0;
        int group = mModels.Length;
        // For example, DownLeft (3) shown in group 1 makes group 1's piece the source and group
        // 2's piece the destination.
        while (group-- > 0)
        {
            // Finds the group currently showing bodyPart. The part then advances to the next group,
            // wrapping 4 to 0.
            if (mModels[group].Cilds[bodyPart].activeSelf)
            {
                source = mModels[group].Cilds[bodyPart].transform;
                nextGroup = group + 1;
                break;
            }
        }
        //目的
        nextGroup %= mModels.Length;
        destination = mModels[nextGroup].Cilds[bodyPart].transform;
        //增加状态机切换效果。--模拟切换的状态缩放
        TransfromEffect effect = new TransfromEffect();
        effect.src = source;
        effect.des = destination;
        MainFSM.ChangeState(effect);
        IWSound.luoji_bian();
    }
    //检查是否存在一组完全部件
    private int CheckOutCompleteOne()
    {
        int group = mModels.Length;
        while (group-- > 0)
        {
            bool isAllActive = true;
            // Returns the highest-numbered group whose every piece is active, or -1.
            for (int i = 0, l = mModels[group].Cilds.Length; i < l; i++)
            {
                if (!mModels[group].Cilds[i].activeSelf)
                {
                    isAllActive = false;
                    break;
                }
            }
            if (isAllActive)
            {
                //DEBUG
                if (Debug.isDebugBuild)
                {
                    Debug.Log("第 " + group + " 组蝴蝶全部显示");
                }
                return group;
            }
        }
        return -1;
    }
    //恢复自身的显示
    void VisiableSelf()
    {
        Self.position = mOriginPosition;
    }
    //几个隐藏自身
    void DisVisiableSelf()
    {
        // Hides by moving x to 100 while the object stays active; VisiableSelf restores the
        // position saved in Awake.
        Self.position = new Vector3(100, Self.position.y, Self.position.z);
    }
    //检查蝴蝶和通知
    void CheckcompleteOneButterflyFromTouch()
    {
        int groupIndex = CheckOutCompleteOne();
        // mProcessToWaitBecome is non-null only while the wait coroutine runs, so a further
        // completion during that second starts no second notice.
        if (groupIndex >= 0 && mProcessToWaitBecome == null)
        {
            mProcessToWaitBecome = waitForToShowBigButterfly(groupIndex);
            StartCoroutine(mProcessToWaitBecome);
        }
    }
    System.Collections.IEnumerator waitForToShowBigButterfly(int index)
    {
        Broadcast(GL09_Input.ID_Input_Over);
        // Input stays off through the pause. The listener added in Awake moves this model off
        // screen on the same event that GL09_Mgr uses to spawn the big butterfly.
        yield return new WaitForSeconds(1f);
        //显示播放大蝴蝶，表演完成
        Broadcast(ID_Input_OneComplete, index, Self.position);
        // Cleared so that a later round can start the coroutine again.
        mProcessToWaitBecome = null;
    }
    //---------------------------------------------
    //五组五个部位组成的蝴蝶形成一个子数组
    [System.Serializable]
    public class ChildArray
    {
        /// <summary>
        /// One group's pieces, in Body order.
        /// </summary>
        public GameObject[] Cilds;
    }
    //---------------------------------------------
    //切换的模型缩放效果
    class TransfromEffect : BaseState<GL09_Model>
    {
        //私有定义
        public Transform src, des;
        float time = 0;
        //状态机
        public override void Execute(SCTouchObject target)
        {
            // Time runs four times faster than real time, so the shrink lasts about 0.25 s; the
            // curve input is clamped to 0..1.
            time += Time.deltaTime * 4f;
            src.localScale = Vector3.one * Target.m_EffectCurver.Evaluate(Mathf.Clamp01(time));
            if (time > 1f)
            {
                // The destination is activated before the completion check so the new piece
                // counts; the state is cleared last, so GameInput accepts taps again.
                src.localScale = Vector3.one;
                src.gameObject.SetActive(false);
                des.gameObject.SetActive(true);
                Target.CheckcompleteOneButterflyFromTouch();
                Target.MainFSM.ChangeState(null);
            }
        }
    }
    class ModelShowState : BaseState<GL09_Model>
    {
        float time = 0;
        float startScale = 0.3f;
        public ModelShowState() : base()
        {
        }
        public override void Execute(SCTouchObject target)
        {
            // Time runs three times faster than real time, about a third of a second. Scale goes
            // from 0.3 toward 1 as the curve goes from 0 to 1, so a curve value of 0.5 gives 0.3 +
            // 0.7 × 0.5 = 0.65, and z stays 1.
            time += Time.deltaTime * 3;
            float scale = startScale + (1.0f - startScale) * Target.mm.Evaluate(Mathf.Clamp01(time));
            Target.Self.localScale = new Vector3(scale, scale, 1f);
            if (time > 1f)
            {
                Target.MainFSM.ChangeState(null);
                // A whole set dealt at random is broken here, as the swap RandomShowBody starts is
                // replaced by this state.
                if (Target.CheckOutCompleteOne() >= 0)
                    Target.OnClickBodyFrom(Body.DownLeft);
            }
        }
    }

}
