/*
 * Chooses one of two butterfly sets at random, turns each butterfly in it into a tappable GL13_BF,
 * and tracks the round until every butterfly has flown out. Tap positions arrive as Input events
 * and are hit-tested against the butterflies' trigger circles; a hit sends that butterfly out and
 * removes it from play, and a miss asks for a wave effect. After Init, RunState makes one
 * remaining butterfly show off about every 3.1 seconds. Each finished fly-out is counted, and
 * reaching the full count triggers GameCompleteEffect.
 */
using UnityEngine;
using System.Collections.Generic;

public class GL13_BFAll : GL13_Base<GL13_BFAll>
{
	#region
	[Header("场景中10个蝴蝶 01")]
	public GameObject[] m_ButterFlys = null; //拣选的一套
	
	[Header("场景中10个蝴蝶 02")]
	public GameObject[] m_SecondButterflys = null; //第二套
	
	private int SrcCount = 0;//1.蝴蝶的数
	private int PreCountFromFlyOut = 0;//2.判断有没有点击事件告诉结束事件成功

	/// <summary>
	/// Holds only butterflies still in play; entries leave when tapped, which also stops their
	/// random shows.
	/// </summary>
	private Dictionary<CircleCollider2D, GL13_BF> m_AllBFHandles = new Dictionary<CircleCollider2D, GL13_BF>();
    //游戏结束后统一处理的蝴蝶
    private readonly List<GL13_BF> m_RecoveryButterfly = new List<GL13_BF>();

	#endregion

	public GameObject[] GetAllButterflys()
	{
		return m_ButterFlys; 
	}

	protected override void Awake()
	{
		base.Awake();
		// Random.Range over the integers 0 to 99 exceeds 50 for 49 of 100 values, so the sets swap
		// 49 percent of the time.
		if (Random.Range (0, 100) > 50) {
			GameObject[] tmp = m_ButterFlys;
			m_ButterFlys=m_SecondButterflys;
			m_SecondButterflys = tmp;		
		}

        foreach (var gb in m_SecondButterflys)
        {
            gb.SetActive(false);
        }



        foreach (GameObject butterflyObject in m_ButterFlys)
		{
			var butterfly = butterflyObject.AddComponent<GL13_BF>();
			var circle = butterflyObject.AddComponent<CircleCollider2D>();
            circle.isTrigger = true;
			// Dictionary.Add throws if the same collider is added twice.
			m_AllBFHandles.Add(circle, butterfly);
            m_RecoveryButterfly.Add(butterfly);
        }
		EventListener.Add( GL13_ID.Init, delegate(IWGameEvent T) {
			MainFSM.ChangeState (new RunState ());
		});
		EventListener.Add (GL13_ID.Input, HandleClickButterfly);
		EventListener.Add (GL13_ID.CountFlyOut, CountButterFlyToGameComplete);
		// The win count is fixed here at the size of the chosen set.
		SrcCount = m_AllBFHandles.Count;
		PreCountFromFlyOut = 0;
	}
		
	private void HandleClickButterfly(IWGameEvent T)
	{
		Vector3 touchpos = T.GetParameter<Vector3> (0);
		CircleCollider2D key = null;
		GL13_BF value =null;
		//为了实现Remove操作
		foreach (var entry in m_AllBFHandles)
		{
			if (entry.Key.OverlapPoint(touchpos))
			{
				key = entry.Key;
                value = entry.Value;
                break;
			}
		}
		if (key != null)
		{
	        m_AllBFHandles.Remove(key);
	        if (value){
                value.CallFlyOutFromClick();
                // frameCount % 3 picks one of three sounds.
                var soundIndex = UnityEngine.Time.frameCount % 3;
                if (soundIndex == 0)
                {
                    IWSound.find_zhaodaohudie_A();
                }
                if (soundIndex == 1)
                {
                    IWSound.find_zhaodaohudie_B();
                }
                if (soundIndex == 2)
                {
                    IWSound.find_zhaodaohudie_C();
                }
            }

        }
        else//没点中蝴蝶便显示光波
        {
            Broadcast(GL13_ID.TouchNobutterWaveLight, touchpos);        
        }
	}

	private void TellAllButterflyToShowOne()
	{
		int count = m_AllBFHandles.Count;
		if (count <= 0)
			return;
		// The integer Random.Range excludes its upper bound, so pick lies in 0 to count-1; with
		// count 3 and pick 2, the walk stops at the third entry.
		int pick = Random.Range(0, count);
		int index = 0;
		foreach (var entry in m_AllBFHandles)
		{
            if (index == pick)
            {
                entry.Value.CallRandomShow();
                break;
            }
            index++;
		}
	}

	private void CountButterFlyToGameComplete(IWGameEvent T)
	{
		PreCountFromFlyOut++;
		if (PreCountFromFlyOut >= SrcCount)
		{//所有蝴蝶飞走啦——
			// Stacks butterflies in depth starting at -1 and stepping by 0.2, giving -1, -1.2,
			// -1.4, and so on, in list order.
			float HeightZ = -1.0f;
			foreach (var butterfly in m_RecoveryButterfly)
			{
				Vector3 Position = butterfly.Self.position;
                Position.z = HeightZ;
                butterfly.Self.position = Position;               
                HeightZ = HeightZ - 0.2f;
            }

            Broadcast(GL13_ID.GameCompleteEffect);
        }
	}	
	#region BaseState

	private class RunState : SCTouchObject.BaseState<GL13_BFAll>
	{
		private float time = 0f;
		public override void  Execute (SCTouchObject target)
		{
			time += Time.deltaTime;
			if (time > 3.1f)
			{
				// The timer resets to zero, so any overshoot past 3.1 seconds is dropped.
				time = 0f;
				Target.TellAllButterflyToShowOne();
			}
		}
	}
	#endregion
};
