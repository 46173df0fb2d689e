/*
 * Drives a butterfly through three states. FreeToFlyState wanders toward random points. A touch
 * switches to BeCatchState, which drags the butterfly with the finger. On release it either flies
 * into a matching box through FlyToBoxState or returns to free flight. On arrival it broadcasts
 * the box events and stays under the box's parent with no state.
 */
using UnityEngine;
/// <summary>
/// G l09_ big butterfly.
/// </summary>
public class GL09_BigButterfly : GL09_Base 
{
	private Collider2D theCollider2D;
	public int Index{get;set;}
	private SPAnimStateMgr runAnim;
	class FreeToFlyState:SCTouchObject.BaseState<GL09_BigButterfly>
	{
		private Vector3 des;
		private float speedTime;
		private float speed = 0.5f;
		private float speedMaxTime = 1f;

		public override bool touchDown (Vector3 t)
		{
			IWSound.luoji_hudie_dianji();
			Target.MainFSM.ChangeState(new BeCatchState());
			return base.touchDown (t);
		}
		public override void Enter (SCTouchObject target)
		{
			Target.runAnim["fly"].Play();

			InitFlyPosition();
			InitFlyDirection();
			speed = 0.8f;
		}
		/// <summary>
		/// Moves at speed + 0.4 units per second and picks a new target on arrival or, through
		/// UpdateSpeed, every speedMaxTime seconds, so a target may be left before it is reached.
		/// </summary>
		public override void Execute(SCTouchObject target)
		{
			Target.Self.position = Vector3.MoveTowards(Target.Self.position, des, Time.deltaTime * (speed + 0.4f));
			UpdateDir();
			UpdateSpeed();
			if (Target.Self.position == des)
			{
				InitFlyPosition();
				InitFlyDirection();
				InitFlySpeed();
			}
		}
		//初始化飞行的位置
		void InitFlyPosition()
		{
			Vector3 t = Target.Self.position;
			// Targets stay within x -3.5..3.5 and y -2..2 at the current depth.
			des = new Vector3(
				Random.Range(-3.5f,3.5f),	
				Random.Range(-2f,2f),	
				t.z);

		}
		//初始化飞行的朝向
		void InitFlyDirection()
		{
			Target.LookAt2D(des);
		}
		void InitFlySpeed()
		{
			// Alternates slow and fast bands: above 0.5 it picks 0..0.5, otherwise 0.5..1, and
			// passes the value to the animator's speed parameter; Enter's 0.8 makes the first pick
			// slow.
			speed = speed  > 0.5f ? UnityEngine.Random.Range(0.0f,0.5f):UnityEngine.Random.Range(0.5f,1f);
			Target.setAnimatorSpeed(speed);
		}
		//不允许越界
		void ClampRect(ref Vector3 p)
		{	
			p.x = Mathf.Clamp(p.x, -3, 3);
			p.y = Mathf.Clamp(p.y, -2, 2);
		}	
		void UpdateDir()
		{
		}
		void UpdateSpeed()
		{
			speedTime += Time.deltaTime;
			if (speedTime >= speedMaxTime)
			{
				speedTime = 0;
				InitFlyPosition();
				InitFlyDirection();
				InitFlySpeed();
			}

		}
		float getRandomLength()
		{
			return ((Random.Range(0,100) % 2 == 0) ? 1 : -1) * Random.Range(0.5f,1.5f);
		}
	}
	class BeCatchState : SCTouchObject.BaseState<GL09_BigButterfly>
	{
		public override void Enter (SCTouchObject target)
		{
			Target.runAnim["idle"].Play();
			// Faces up while held.
			Target.Self.right = Vector3.up;

		}
		public override bool touchMove (Vector3 t)
		{
			Target.setPosition2D(t);
			return base.touchMove (t);
		}
		public override void touchOver (Vector3 t)
		{
			Transform box;
			// Asks the GL09_box singleton whether a box that accepts this Index is within 1.34 of
			// the position; that box must already have run Awake.
			if(GL09_Base<GL09_box>.Single.GameJudgeEnterBox(Target.Self.position,Target.Index, 1.34f, out box))
			{
				var fly = new FlyToBoxState();
				// The stop point is 0.1 units along -z from the box.
				fly.des = box.position - (Vector3.forward * 0.1f);
				fly.mTargetBox = box;
				Target.MainFSM.ChangeState(fly);
			}
			else
				Target.MainFSM.ChangeState(new FreeToFlyState());
			base.touchOver (t);
		}
	}
	class FlyToBoxState:SCTouchObject.BaseState<GL09_BigButterfly>
	{
   		public Vector3 des;
		public Transform mTargetBox;
		public override void Enter (SCTouchObject target)
		{
			Target.runAnim["idle"].Play();
		}
		public override void Execute(SCTouchObject target)
		{
			Target.Self.position = Vector3.MoveTowards(Target.Self.position,
			                                           des,Time.deltaTime * 4);
			// Exact equality works because MoveTowards returns the target itself once it is in
			// reach.
			if (Target.Self.position == des)
			{
				// The state is cleared before broadcasting, so the butterfly stops moving and
				// ignores touches; the combine event carries the stop point and the bind event
				// carries Index.
				Target.MainFSM.ChangeState(null);
				Target.Broadcast(ID.ID_Combine_Box, des);
				Target.Broadcast(ID.ID_Banndin_To_Box, Target.Index);

				Target.transform.parent = mTargetBox.parent;
			}
		}
	}
	private void GameInput(IWGameEvent T)
	{
		var position = T.GetParameter<Vector3>(0);
		if (theCollider2D.OverlapPoint(position))
		{
			Remove((int)ID.ID_Input_Position);
			MainFSM.ChangeState(new FlyToBoxState());
		}
	}
	void Remove(int key)
	{
		if (EventListener.ContainsKey(key))
		{
			CallbackEvent call = EventListener[key];
			EventListener.Remove(key);
			RemoveListener(key, call );
		}
	}
	void setAnimatorSpeed(float speed){
		runAnim.animator.SetFloat("speed",speed);
	}
	protected override void Awake()
	{
		base.Awake();
		// The animator sits on the first child, while the collider is on this object.
		runAnim = new SPAnimStateMgr(transform.GetChild(0).GetComponent<Animator>());
		runAnim.RunStateAnimAdd(new string[] {A_IDLE,A_FLY},0);
		theCollider2D = collider2D;
		Self.right = Vector3.up;
		Self.localScale = new Vector3(0.72f, 0.72f, 1f);
		// Free flight starts in Awake, before any touch.
		MainFSM.ChangeState(new FreeToFlyState());
	}
}
