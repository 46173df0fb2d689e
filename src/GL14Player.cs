/*
 * Drives the player through a state machine. After half a second it arcs to the flower anchor and
 * broadcasts game-begin, then waits for a first touch before flying under physics, and each later
 * touch pushes it up. Hitting a collider whose name contains "hit" starts a spinning fall, after
 * which a touch broadcasts reset; reset restores the start position and replays the intro. Passing
 * a set x hands over to an arc onto the tree anchor that ends the run with a celebration. m_State
 * mirrors the active state for touch handling and IsDied.
 */
using UnityEngine;

public class GL14Player : GL14Base
{
	#region Tools!
	private enum PlayerState
	{
		None,
		First,
		Fly,
		Died,
		DiedLater,
	};

	public bool IsDied()
	{
		return PlayerState.Died == m_State;
	}
	#endregion
	/// <summary>
	/// Force added per touch while flying; ID_Game_SetJumpForce replaces it with any positive
	/// value.
	/// </summary>
	public float m_UpForce = 200;
	public Animator m_flyAnimator;

	private SPAnimStateMgr runAnim;
	private Rigidbody2D m_myRigidbody2D;
	private Vector3 m_RecoveryPosition;
	private PlayerState m_State = PlayerState.None;
	public void FlyTowardRight(float speed)
	{
		Self.position += Vector3.right * Time.deltaTime * (speed);
		// Crossing x = -2.5 switches to AnchorTreeState, so FlyState stops calling this.
		if (Self.position.x > -2.2f - 0.3f)
		{
			MainFSM.ChangeState(new AnchorTreeState());
		}
	}

	protected override void Start ()
	{
		base.Start ();
		m_RecoveryPosition = Self.position;
		runAnim = new SPAnimStateMgr(m_flyAnimator);
		runAnim.RunStateAnimAdd(new string[]{A_IDLE, A_FLY, A_DIED},0);
		m_myRigidbody2D = GetComponent<Rigidbody2D>();
		// 入场，这里需要
		WaitGoToDoing (0.5f, 
		               () => { MainFSM.ChangeState (new InitFlyState ());}
		);
	}
	protected class InitFlyState : BaseState<GL14Player>
	{
		private Vector3[] path; 
		private float time = 0;
		public override void Enter (SCTouchObject target)
		{
			Vector3 start = Target.Self.position;
			Vector3 flower = GL14Manager.Single.gInitPosition;
			flower.z = start.z;// 防止问题修改Z
			// A three-point path whose middle point is halfway to the flower in x and 0.7 above
			// the start makes the arc, e.g. start (-6, 0) and flower (-4, 1) give the middle (-5,
			// 0.7).
			path = new Vector3[]{start, start + new Vector3(
				(flower.x - start.x)*0.5f, 0.7f),
				flower};
			Target.runAnim["fly"].Play();
		}
		public override void Execute (SCTouchObject target)
		{
			 // Adding half of deltaTime makes the arc take two seconds, and the clamp holds the
			 // player on the flower afterward.
			 time += Time.deltaTime * 0.5f;
			Target.Self.position = iTween.PointOnPath(path, Mathf.Clamp01(time));
			// The player's own game-begin handler switches to FirstState, which leaves this state.
			if (time > 1) {
				// RunBegin!
				Target.Broadcast (EventID.ID_Game_Begin);
			}

		}
	}

	protected class AnchorTreeState : BaseState<GL14Player>
	{
		private Vector3[] path; 
		private float time = 0;
		public override void Enter (SCTouchObject target)
		{
			Vector3 start = Target.Self.position;
			Vector3 tree = GL14Manager.Single.gEndPosition;
			tree.z = start.z;// 防止问题修改Z

			// The middle point lies halfway to the tree in both x and y, raised by 0.7.
			path = new Vector3[]{start, start + new Vector3(
				(tree.x - start.x)*0.5f, (tree.y - start.y)*0.5f+ 0.7f, 0f),
				tree};
		}
		public override void Execute (SCTouchObject target)
		{
			time += Time.deltaTime * 0.5f;
			Target.Self.position = iTween.PointOnPath(path, Mathf.Clamp01(time));
			if (time > 1) {
				// Game Wine!
				Target.m_myRigidbody2D.isKinematic = true;
				Target.MainFSM.ChangeState(null);
				IWGameFullScreenEffect.Holder (-1f, null);
				IWSound.bird_qingzhu();
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// The Died check stops a second hit during the fall from restarting DiedState, and
		// disabling the collider stops further triggers until reset re-enables it.
		if (m_State != PlayerState.Died && other.name.Contains ("hit"))
		{
			collider2D.enabled = false;
			MainFSM.ChangeState (new DiedState ());
			Broadcast (EventID.ID_Game_HitEffect, this.Self.position);
			IWSound.bird_pengzhuang();
		}
	}
	protected class DiedState : BaseState<GL14Player>
	{
		public override void Enter (SCTouchObject target)
		{
			Target.m_State = PlayerState.Died;
			Target.runAnim["died"].Play();
			IWSound.bird_shibai();
		}
		public override void Execute (SCTouchObject target)
		{
			// Spins 600 degrees and sinks one unit per second until y drops below -5.5.
			Target.Self.Rotate (Vector3.forward * Time.deltaTime * 600);
			Target.Self.position += Vector3.down * Time.deltaTime * 1;
			if (Target.Self.position.y < -5.5)
			{
				Target.MainFSM.ChangeState (new WaitResetState ());
			}
		}
	}

	protected class WaitResetState : BaseState<GL14Player>
	{
		public override void Enter (SCTouchObject target)
		{
			Target.m_State = PlayerState.DiedLater;
			Target.m_myRigidbody2D.isKinematic = true;
		}
	}
	protected class FirstState : BaseState<GL14Player>
	{
		public override void Enter (SCTouchObject target)
		{
			Target.m_State = PlayerState.First;
		}
	}

	protected class FlyState : BaseState<GL14Player>
	{
		public override void Enter (SCTouchObject target)
		{
			// Physics moves the player only in this state; the wait state and the win set the body
			// back to kinematic.
			Target.m_myRigidbody2D.isKinematic = false;
			Target.m_State = PlayerState.Fly;
			Target.runAnim["fly"].Play();
		}
		

		public override void Execute (SCTouchObject target)
		{
			GL14Manager.Single.OnMoveSpeed();
			// Falling below -5.5 without a hit also ends the run, skipping the spin.
			if(Target.Self.position.y < -5.5)
			{
				Target.MainFSM.ChangeState (new WaitResetState ());
			}
		}
	}
	protected override void OnEnable ()
	{
		base.OnEnable ();
		AddListener (EventID.ID_Game_Begin, OnEventGameBegin);
		AddListener (EventID.ID_Game_Input_TouchDown, OnEventGameInputTouchDown);
		AddListener (EventID.ID_Game_Reset, OnEventGameReset);
		AddListener (EventID.ID_Game_SetJumpForce, OnEventGameSetJumpForce);
	}
	protected override void OnDisable ()
	{
		base.OnDisable ();
		RemoveListener (EventID.ID_Game_Begin, OnEventGameBegin);
		RemoveListener (EventID.ID_Game_Input_TouchDown, OnEventGameInputTouchDown);
		RemoveListener (EventID.ID_Game_Reset, OnEventGameReset);
		RemoveListener (EventID.ID_Game_SetJumpForce, OnEventGameSetJumpForce);
	}
	protected override void OnEventGameBegin (IWGameEvent T)
	{
		MainFSM.ChangeState (new FirstState());
	}

	protected override void OnEventGameSetJumpForce (IWGameEvent T)
	{
		float force = T.GetParameter<float> (0);
		if (force > 0) {
			m_UpForce = force;
		}
	}
	protected override void OnEventGameReset (IWGameEvent T)
	{
		m_State = PlayerState.None;
		Self.position = m_RecoveryPosition;
		Self.localEulerAngles = Vector3.zero;
		collider2D.enabled = true;
		WaitGoToDoing (0.5f, 
		               () => { MainFSM.ChangeState (new InitFlyState ());}
		);
	}

	protected override void OnEventGameInputTouchDown (IWGameEvent T)
	{
		// The first touch only starts flight; no force is added on that touch.
		if (m_State == PlayerState.First) {
			MainFSM.ChangeState (new FlyState());
		} else if (m_State == PlayerState.Fly) {
			m_myRigidbody2D.AddForce (Vector2.up * m_UpForce);
			Vector3 velocity = m_myRigidbody2D.velocity;
			// An upward velocity above 4 is cut to 1, e.g. 4.5 becomes 1 while 3 is kept.
			if (velocity.y > 4) velocity.y = 1;
			m_myRigidbody2D.velocity = velocity;
		} else if (m_State == PlayerState.DiedLater) {
			Broadcast(EventID.ID_Game_Reset);
		}
	}
}
