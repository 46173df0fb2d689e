/*
 * Runs the pupa's sequence on animation events. At 98% of the first idle clip it hides PupaEffect
 * and starts accepting taps. A tap starts the walk clip once. At 96% of the walk it hides itself,
 * broadcasts ID_Become_Butterfly and spawns m_LateEffect, which is destroyed after five seconds.
 */
using UnityEngine;

/// <summary>
/// G l07 pupa.
/// </summary>
public class GL07Pupa : GL07Base 
{
	[Header("搞点出来时的特效")]
	public GameObject m_LateEffect;
	[Header("动画模型")]
	public Animator mSelfAnimator;
	private SPAnimStateMgr runAnim;

	public GameObject PupaEffect{
		get;
		set;
	}
	protected class ClickState:SCTouchObject.BaseState<GL07Pupa>
	{
		public override bool touchDown (Vector3 t)
		{
			Target.PlayWalk();
			IWSound.eat_yong_dianji();
			return base.touchDown (t);
		}
	}
	protected override void Start()
	{
		base.Start();
		runAnim = new SPAnimStateMgr(mSelfAnimator);
		runAnim.RunStateAnimAdd(new string[] { A_IDLE1, A_IDLE2, A_WALK }, 0);
		runAnim[A_IDLE1].addStateEvent(0.98f,OnEndIdle1,false);
		runAnim[A_WALK].addStateEvent(0.96f,
		   ()=>
		{
			HideSelf();
			Broadcast(ID.ID_Become_Butterfly);
			GameObject effect = Instantiate(m_LateEffect, transform.position, Quaternion.identity) as GameObject;
			Destroy(effect,5);
		},false);
		IWSound.eat_chongzi_bianyong ();
	}
	private void OnEndIdle1()
	{
		if (PupaEffect)
		PupaEffect.SetActive(false);
		MainFSM.ChangeState(new ClickState());
	}
	private void OnEndIdle2()
	{
		
	}
	private void PlayWalk()
	{
		if(!runAnim[A_WALK].IsRunning())
		{
			runAnim[A_WALK].Play(0);
			// Clearing the state drops ClickState, so later taps do nothing.
			MainFSM.ChangeState(null);
		}
	}
	private void HideSelf()
	{
		gameObject.SetActive(false);
	}
}
