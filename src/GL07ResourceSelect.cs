/*
 * Chooses one player and butterfly pair at random on the first request and keeps it. It also looks
 * up effect and pupa objects under the top-level scene object named "__".
 */
using UnityEngine;

/// <summary>
/// G l07 resource select.
/// </summary>
public class GL07ResourceSelect : GL07Base<GL07ResourceSelect>
{
	[System.Serializable]
	public class PlayerLink
	{
		public GL07Player m_Player;
		public GameObject m_Butterfly;
	}
	public PlayerLink[] m_ManyPlayers;
	private PlayerLink m_Current;

	private Transform m__Root;
	private GameObject m_Hiccup;
	private GameObject m_Pupa;
	private GameObject m_PupaEffect;

	private void InitCurrentPlayer()
	{	if(m_Current==null)
		m_Current = m_ManyPlayers[Random.Range(0,m_ManyPlayers.Length)];
	}
	public GL07Player getCurrentPlayer()
	{
		InitCurrentPlayer();
		return m_Current.m_Player;
	}
	public GameObject getCurrentButterfly()
	{
		InitCurrentPlayer();
		return m_Current.m_Butterfly;
	}
	public GL07PlayerAnim getCurrentPlayerAnim()
	{
		return getCurrentPlayer().GetComponent<GL07PlayerAnim>();
	}
	/// <summary>
	/// Each call returns a new copy of the cached hiccup object, while the pupa and pupa-effect
	/// getters return the scene objects themselves.
	/// </summary>
	public GameObject getHiccupEffect()
	{
		Ref(ref m_Hiccup, "GL07_FX2");
		return Instantiate(m_Hiccup) as GameObject;
	}
	public GameObject getPupaEffect ()
	{
		Ref(ref m_PupaEffect, "GL07_FX1");
		return m_PupaEffect;
	}
	public GameObject getPupa()
	{
		Ref(ref m_Pupa, "GL07_Pupa");
		return m_Pupa;
	}
	/// <summary>
	/// Finds the root once and each child once, caching both; the root and the named children must
	/// exist in the scene.
	/// </summary>
	private void Ref(ref GameObject cached, string path)
	{
		if (!m__Root)
			m__Root = GameObject.Find("/__").transform;
		if (!cached)
			cached = m__Root.Find(path).gameObject;
	}
}
