/*
 * Pairs a Unity script with an Action so callers can tell whether the owning script is gone.
 */
using System;

public class IWDelegate
{
	public IWDelegate(UnityEngine.MonoBehaviour script, Action action)
	{
		m_script = script;
		m_action = action;
	}

	/// <summary>
	/// Unity's overloaded == also reports true once the script has been destroyed.
	/// </summary>
	public bool IsNull()
	{
		return m_script == null;
	}

	/// <summary>
    /// 做事
    /// </summary>
	public void Doing()
	{
		// Only the action is checked here, not the script.
		if(m_action != null)
			m_action();
	}

	/// <summary>
    /// 获得类
    /// </summary>
	public UnityEngine.MonoBehaviour getMono()
	{
		return m_script;
	}

	/// <summary>
    /// 获取事件
    /// </summary>
	public System.Action getAction()
	{
		return m_action;
	}

	UnityEngine.MonoBehaviour m_script;
	System.Action m_action;
}
