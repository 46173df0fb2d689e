/*
 * Manages the row of small specimen boxes, one per group. The row sits at the bottom edge of the
 * screen, and a group's box is hidden once that group is judged complete. While input is on, a
 * random unfinished box pops every three seconds as a hint. ID_Input_Out starts the idle timer,
 * and ID_Input_Over clears the state, which stops the hints.
 */
using UnityEngine;

public class GL09_box : GL09_Base<GL09_box>
{
    [Header("小标本蝴蝶")]
    public GameObject[] m_Boxes;
    [Header("提示动作曲线")]
    public AnimationCurve mPopCurver;
    //构造函数
    public GL09_box()
        : base()
    {

    }

    //获得一个组标本蝴蝶
    public GameObject getBoxSmallButterfly(int index)
    {
        return m_Boxes[index];
    }
    //里物品判断
    //--------------------------------------------
    public bool GameJudgeEnterBox(Vector3 point, int index,float radius,out Transform box)
    {
        // The index is clamped to the array, so 7 with five boxes tests box 4.
        var boxObject = m_Boxes[Mathf.Clamp(index, 0, m_Boxes.Length - 1)];
        // The check is 2D and ignores z. radius is the capture distance.
        if (Vector2.Distance(boxObject.transform.position, point) < radius)
        {
            box = boxObject.transform;
            return true;
        }
        box = null;
        return false;
    }
    //----------------------------------------------
        public void ToIdleState()
    {
        MainFSM.ChangeState(new IdleState());
    }
    public void ToPopStateFromChild()
    {
        // Returns -1 once every group is complete. Then no pop starts, and IdleState, whose timer
        // was just reset, waits another 3 s.
        int index = GL09_GameData.Single.getRandomFromNoComplete();
        if (index != -1)
        {
           GL09_BoxPopState popState =  new GL09_BoxPopState();
           popState.mSelf = m_Boxes[index].transform;
            this.MainFSM.ChangeState(popState);
        }
    }
    protected override void Awake()
    {
        base.Awake();
        EventListener.Add(GL09_Input.ID_Input_Out, delegate(IWGameEvent T)
        {
            ToIdleState();
        });
        EventListener.Add(GL09_Input.ID_Input_Over, delegate(IWGameEvent T)
        {
            MainFSM.ChangeState(null);
        });
        EventListener.Add(GL09_Model.ID_Game_CheckJudgeAll, delegate(IWGameEvent T)
        {
            int index = T.GetParameter<int>(0);
            // Parameter 0 is the group just completed; its box stays hidden from then on.
            if(m_Boxes[index].activeSelf) 
            {
              m_Boxes[index].SetActive(false);
            }
        });
    }
    protected override void Start()
    {
        base.Start();
        // With the camera at y = 0, minus orthographicSize is the bottom edge of the view.
        Self.position = new Vector3(0, -Camera.main.orthographicSize,Self.position.z);
        float aspect = Camera.main.aspect;
        if (aspect > 1.5f)
        {
            // Screens wider than 3:2 shrink the row; an aspect of 2 gives a scale of 0.75.
            Self.localScale = new Vector3(1.5f / aspect, 1.5f / aspect, 1f);
        }
    }
    //状态机
    //-----------------------
    class IdleState : BaseState<GL09_box>
    {
        float time = 0f;
        public IdleState()
            : base()
        {

        }
        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime;
            if (time > 3f)
            {
                time = 0;
                Target.ToPopStateFromChild();
            }
        }
    }
}
