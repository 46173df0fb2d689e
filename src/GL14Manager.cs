/*
 * Coordinates the run: at start it finds the background, the player and the hit-effect template.
 * It exposes the background's flower and tree anchors as the player's start and end points, and it
 * spawns a one-second copy of the effect at each hit position.
 */
using UnityEngine;

public class GL14Manager : GL14Base<GL14Manager>
{
	public float m_Speed = 1;
	public Vector3 gInitPosition
	{
		get{
			return m_Background.getFlowerAnchor();
		}
	}
	public Vector3 gEndPosition
	{
		get{
			return m_Background.getTreeAnchor();
		}
	}
	/// <summary>
	/// Called every frame by the player's fly state: while the background still scrolls the player
	/// keeps its x, and once the scroll returns false the player moves right itself.
	/// </summary>
	public void OnMoveSpeed()
	{
		if (!m_Background.OnSpeedScroll(m_Speed))
		{
			m_mainPlayer.FlyTowardRight(m_Speed);
		}
	}

	protected override void Start ()
	{
		base.Start();
		InitDataAndRef();
	}
	private void InitDataAndRef()
	{
		m_Background = GameObject.Find("/background").GetComponent<GL14Background>();
		m_mainPlayer = GameObject.Find("/GamePlayer").GetComponent<GL14Player>();
		m_GL14_FX = GameObject.Find("/__/GL14_FX");
	}
	GL14Background m_Background;
	GL14Player m_mainPlayer;
	GameObject m_GL14_FX;
	protected override void OnEnable ()
	{
		base.OnEnable ();
		AddListener (EventID.ID_Game_Begin, OnEventGameBegin);
		AddListener (EventID.ID_Game_HitEffect, OnEventGameHitEffect);
	}
	protected override void OnDisable ()
	{
		base.OnDisable ();
		RemoveListener (EventID.ID_Game_Begin, OnEventGameBegin);
		RemoveListener (EventID.ID_Game_HitEffect, OnEventGameHitEffect);
	}

	protected override void OnEventGameBegin (IWGameEvent T)
	{

	}

	protected override void OnEventGameHitEffect (IWGameEvent T)
	{
		Vector3 pos = T.GetParameter<Vector3> (0);
		GameObject effect = GameObject.Instantiate (m_GL14_FX, pos,Quaternion.identity)as GameObject;
		GameObject.Destroy (effect, 1);
	}
}
