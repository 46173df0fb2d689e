/*
 * Records the most recent Awake of each T as a static Single, which stays null until that Awake
 * runs.
 */
using UnityEngine;

public class GL13_Base<T> : GL13_Base 
    where T : GL13_Base
{
	private static T m_single = null;
	public static T Single { get { return m_single; } }
	protected override void Awake() {
		base.Awake ();
		// Each closed generic type keeps its own static field, so a later instance of the same T
		// replaces the earlier one.
		m_single = this as T;
	}
};
