using UnityEngine;
using System;
/// <summary>
/// G l09_ base.
/// </summary>
public class GL09_Base : GL13_Base 
{

}
/// <summary>
/// G 比较麻烦----------连接单例 l09_ base.
/// </summary>
public class GL09_Base<T>:GL09_Base  where T:GL09_Base
{
	private static T m_single;
	public static T Single{get{return m_single;}}

	protected override void Awake()
	{
		base.Awake ();
		// The last instance to wake becomes Single, and the value is never cleared when it is
		// destroyed.
		m_single = this as T;
	}
}
