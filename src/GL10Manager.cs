/*
 * Singleton holder of the butterfly objects. Other components, such as GL10SelectChild, use it to
 * find the one currently shown. It broadcasts ID_ShowEgg half a second after start and hides the
 * current butterfly on ID_Came_PhotoLate.
 */
using UnityEngine;

public class GL10Manager : GL10Base<GL10Manager> {

	[Header("主要的蝴蝶")]
	public GameObject[] m_MainDraw;

	protected override void Awake ()
	{
		base.Awake ();
		this.EventListener.Add(ID.ID_Came_PhotoLate, new CallbackEvent( FadeOutMainCurrent ));
	}

	protected override void Start ()
	{
		base.Start ();
		this.WaitGoToDoing(0.5f, delegate 
		                       {
			this.Broadcast(ID.ID_ShowEgg);
		} );
	}

	public GameObject[] getMainButterfly()
	{
		return this.m_MainDraw;
	}

	/// <summary>
	/// Returns the first active entry, or null when none is active.
	/// </summary>
	public Transform getMainCurrent()
	{
		for (int i = 0, len = m_MainDraw.Length; i < len; i++) {
			if(m_MainDraw[i].activeSelf)
				return m_MainDraw[i].transform;
		}
		return null;
	}

	public void FadeOutMainCurrent(IWGameEvent T)
	{
		getMainCurrent().gameObject.SetActive(false);
	}
}
