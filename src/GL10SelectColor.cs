/*
 * Bottom panel holding the color swatches. It slides into view on ID_Begin and drops away on
 * ID_Finish_Draw. It tracks the current GL10Select, so picking a new one restores the old swatch's
 * sprite.
 */
using UnityEngine;

public class GL10SelectColor : GL10Base {

	public AnimationCurve m_backCurve;
	private GL10Select m_RetainSelect;

	protected class BeginState : BaseState<GL10SelectColor>
	{
		Vector3 origin;
		float time;
		float offsetY;
		public override void Enter (SCTouchObject target)
		{
			this.origin = this.Target.Self.position;
			// The offset brings the panel's y to 0.4 above the bottom of the view when the curve
			// reaches 1. For example, HalfHeight 5 and origin y -7 give offsetY 2.4 and a final y
			// of -4.6.
			offsetY = -IWCamera.Instance.HalfHeight + 0.4f - this.origin.y;
			time = 0;
		}

		public override void Execute (SCTouchObject target)
		{
			// The factor 2 gives about half a second.
			this.time += Time.deltaTime * 2;
			this.Target.Self.position = this.origin + Vector3.up * offsetY * Target.m_backCurve.Evaluate( Mathf.Clamp01(time));
			if(time > 1)
			{
				Target.MainFSM.ChangeState(null);
			}
		}
	}

	protected class ExitState : BaseState<GL10SelectColor>
	{
		Vector3 begin;
		Vector3 end;
		float time = 0;
		public override void Enter (SCTouchObject target)
		{
			this.begin = this.Target.Self.position;
			// Moves straight down 3 units over about a third of a second.
			this.end = begin - Vector3.up * 3;

		}

		public override void Execute (SCTouchObject target)
		{
			this.time += Time.deltaTime * 3;
			this.Target.Self.position = begin + (end - begin) * Mathf.Clamp01(time);
			if(time > 1)
			{
				Target.MainFSM.ChangeState(null);
			}
		}
	}

	#region eventcallback

	protected override void Awake ()
	{
		base.Awake ();
		EventListener.Add(ID.ID_Begin, new CallbackEvent( this.OnEventGameBegin) );
		EventListener.Add(ID.ID_Input_SelectColor, new CallbackEvent(OnEventInputSelectColor));
		EventListener.Add(ID.ID_Finish_Draw, new CallbackEvent(this.OnEventFinishDraw));
	}


	protected override void OnEventGameBegin (IWGameEvent T)
	{
		MainFSM.ChangeState(new BeginState());
	}

	protected override void OnEventFinishDraw (IWGameEvent T)
	{
		MainFSM.ChangeState(new ExitState());
	}

	protected override void OnEventInputSelectColor (IWGameEvent T)
	{
		// Index 1 holds the GL10Select sender; index 0 carries its mType.
		GL10Select selected = T.GetParameter<GL10Select>(1);
		if(m_RetainSelect)
		{
			m_RetainSelect.OnReleaseSelected();
		}
		m_RetainSelect = selected;
	}
	#endregion

}
