/*
 * Drives one puzzle piece through its life with states run by MainFSM. OnBeforeShow records the
 * piece's home local position and depth, moves it to a random spot and rotation, and hides it.
 * ReadyBeginPlay shows it and runs BeginEffect2, a short fly-in from a random screen-edge strip to
 * that spot. BeginToTouchPlay switches to Idle, where the piece follows drags and, once dragged
 * near home, glides onto it and reports to its GL02_BlockManager owner. The owner's depth sort
 * rewrites OriginalDepth through TellDepthChanged.
 */
using System;
using UnityEngine;

public class GL02_Block : GL02_Base
{
    private GL02_BlockManager m_Owner;

    private Vector3 OriginalLocalPosition;
    private float OriginalDepth;

    private Transform m_childBG;

    protected BeginEffect2 m_BeginEffect2 = new BeginEffect2();
    private Idle mIdle = new Idle();

    public void OnBeforeShow()
    {
        OriginalLocalPosition = Self.localPosition;
        OriginalDepth = Self.position.z;
        OnInitPosition();
        gameObject.SetActive(false);
    }

    public void ReadyBeginPlay(GL02_BlockManager owner)
    {
        m_Owner = owner;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        ChangToState(m_BeginEffect2);
    }

    public void BeginToTouchPlay()
    {
        ChangToState(mIdle);
    }

    private void OnInitPosition()
    {
        setPosition2D(GL02_BlockManager.getRandomPos());
        Self.localEulerAngles = GL02_BlockManager.getRandomV();
    }

    private Transform getChildBg()
    {
        // The first child is cached on first use; Idle shifts it as a background offset while the
        // piece is lifted.
        if (!m_childBG)
        {
            m_childBG = transform.GetChild(0);
        }
        return m_childBG;
    }

    public void TellDepthChanged(float z)
    {
        OriginalDepth = z;
    }

    private void SortOwnerDepths()
    {
        if (m_Owner)
        {
            m_Owner.SortBlockDepth();
        }
    }

    private void ChangToState(SCBaseState t)
    {
        MainFSM.ChangeState(t);
    }

    // 状态机内部类基类
    protected class CCBaseState : BaseState<GL02_Block>
    {

    }

    // 随机缩放进入的状态
    protected class BeginEffect2 : CCBaseState
    {
        private Vector3 destAngles, destPosition;
        private float time;
        /// <summary>
        /// Read as Rect(x, y, width, height), these form four thin strips framing the play area:
        /// left x -5.8..-4.8, right x 4.8..5.8, top y 3.2..4.2 and bottom y -4.2..-3.2. The side
        /// strips span y -4.2..4.2 and the others x -4.8..4.8.
        /// </summary>
        private Rect[] fourRect = new Rect[]
        {
            new Rect(-5.8f, -4.2f, 1, 8.4f),
            new Rect(4.8f, -4.2f, 1, 8.4f),
            new Rect(-4.8f, 3.2f, 9.6f, 1),
            new Rect(-4.8f, -4.2f, 9.6f, 1),
        };

        public override void Enter(SCTouchObject target)
        {
            base.Enter(target);

            // The scattered pose from OnBeforeShow becomes the destination, read only after
            // base.Enter has run. The piece then jumps to a random strip point with an integer
            // angle 0 to 359, so the fly-in ends on that pose.
            destPosition = Target.Self.position;
            destAngles = Target.Self.localEulerAngles;
            time = 0;
            Target.Self.position = getRandomPosotion();
            Target.Self.localEulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0, 360));
        }
        public override void Execute(SCTouchObject target)
        {

            time += Time.deltaTime;
            Target.LerpPosition2D(destPosition, Time.deltaTime * 10);
            Target.Self.localEulerAngles = Vector3.Lerp(Target.Self.localEulerAngles, destAngles, Time.deltaTime * 10);
            // Either test ends the fly-in, so it lasts about 0.2 seconds at most. The pose is then
            // set exactly, and the piece waits in an empty CCBaseState until BeginToTouchPlay.
            if (Target.Distance2D(destPosition) < 0.05f || time >= 0.2f)
            {
                target.transform.position = destPosition;
                target.transform.localEulerAngles = destAngles;
                Target.ChangToState(new CCBaseState());
            }
        }

        private Vector3 getRandomPosotion()
        {
            // Random.Range with ints excludes the upper bound, giving an index 0 to 3.
            var r = fourRect[UnityEngine.Random.Range(0, fourRect.Length)];
            return new Vector3(UnityEngine.Random.Range(r.xMin, r.xMax), UnityEngine.Random.Range(r.yMin, r.yMax), 0);
        }
    }

    private class Idle : CCBaseState
    {
        public Vector3 destination;
        private bool cantouch;
        private bool scale;
        private bool m_isNeverTouch;

        private Vector3 _desscale = new Vector3(1.2f, 1.2f, 1f);

        private Vector3 desScale = Vector3.one;

        public override bool touchDown(Vector3 t)
        {
            IWSound.pingtu_pingtukuai_chumo();
            cantouch = true;
            return base.touchDown(t);
        }

        public override bool touchMove(Vector3 t)
        {
            // A dragged piece is held at z -3. scale is raised for the next Execute only, so the
            // piece enlarges toward 1.2 while moves keep arriving.
            t.z = -3;
            destination = t;
            scale = true;
            return base.touchMove(t);
        }

        public override void touchOver(Vector3 t)
        {
            // Sorting on release gives OriginalDepth its new slot. The z of -0.5 set here lasts
            // only until the next Execute, which replaces destination.z with OriginalDepth because
            // scale is false.
            Target.SortOwnerDepths();
            t.z = -0.5f;
            destination = t;
        }

        public override void Enter(SCTouchObject target)
        {
            base.Enter(target);
            destination = target.transform.position;
            // Touch handling in Execute stays off until the first touchDown, and m_isNeverTouch
            // lets that first touch clear the scatter rotation once.
            cantouch = false;
            m_isNeverTouch = true;
        }
        public override void Execute(SCTouchObject target)
        {
            if (!scale)
            {
                destination.z = Target.OriginalDepth;
            }
            if (scale)
            {
                scale = false;
                desScale = _desscale;
            }
            else
            {
                desScale = Vector3.one;
            }
            Target.Self.localScale = Vector3.Lerp(Target.Self.localScale, desScale, Time.deltaTime * 8);
            var pos = Target.LerpPosition(destination, Time.deltaTime * 20);
            // Lifted pieces shift their background child diagonally with depth: at z -3, v = (-3 +
            // 1) / 2 * 0.08 = -0.08; at z -1 or above, v is 0.
            float v = pos.z < -1 ? (pos.z + 1) / 2 * 0.08f : 0;
            Target.getChildBg().localPosition = new Vector3(v, v, 0.001f);
            if (!cantouch)
                return;
            if (m_isNeverTouch)
            {
                m_isNeverTouch = false;
                Target.Self.localEulerAngles = Vector3.zero;
            }
            // Only x and y count, because the Vector2 conversion of OriginalLocalPosition drops z.
            var dis = Vector2.Distance(new Vector2(pos.x, pos.y), Target.OriginalLocalPosition);
            // Between 0.1 and 1 unit from home with the collider enabled, touch is released and
            // closed, and the piece is sent home at z 0 with a placement sound.
            if (dis < 1f && dis > 0.1f && Target.SCollider2D.enabled)
            {
                Target.ReleaseTouchEvent();
                Target.CloseTouchEvent();
                destination = Target.OriginalLocalPosition;
                destination.z = 0;

                IWSound.pingtu_pingtukuai_fanghao();
            }
            // Under 0.01 units, the pose is snapped home and the piece stops in an empty state.
            // The owner is then told, and it removes the piece from its list.
            if (dis < 0.01f)
            {
                Target.Position = Target.OriginalLocalPosition;
                Target.Scale = Vector3.one;
                Target.getChildBg().localPosition = new Vector3(0, 0, 0.001f);
                Target.ChangToState(new CCBaseState());
                Target.m_Owner.MSGCompleteOne(Target);
            }
        }
    }
}
