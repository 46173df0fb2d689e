/*
 * Plays the worm's idle, walk and eat animations through SPAnimStateMgr and adds sounds for eating
 * and release.
 */
using UnityEngine;

public class GL07PlayerAnim : GL07Base
{
	public Animator m_SelfAnimator;

	private SPAnimStateMgr runAnim;

	private AudioSource eat_sound;

	protected override void Start()
	{
		base.Start();
		runAnim = new SPAnimStateMgr (m_SelfAnimator);
		runAnim.RunStateAnimAdd (new string[]{A_IDLE, A_WALK, A_EAT},0);
	}
	public void OnEatAnim()
	{
		runAnim[A_EAT].Play();

		// The first call asks IWSound for the eat sound on this object, then caches the object's
		// AudioSource with looping off; later calls restart it only once it has stopped.
		if(!eat_sound)
		{
			IWSound.eat_chongzi_chi(gameObject);
			eat_sound = audio; 
			eat_sound.loop = false;
		}
		if(!eat_sound.isPlaying)
			eat_sound.Play();
	}
	public void OnReleaseAnim()
	{
		runAnim[A_WALK].Play();

		IWSound.eat_chongzi_dage();
	}
	public void OnIdleAnim()
	{

		if (!runAnim[A_IDLE].IsRunning())
		{
			runAnim[A_IDLE].CrossFade(0.1f);
		}
	}
	/// <summary>
	/// Deactivates the whole top-level hierarchy, not just this object.
	/// </summary>
	public void HideSelf()
	{
		 transform.root.gameObject.SetActive(false);
	}
}
