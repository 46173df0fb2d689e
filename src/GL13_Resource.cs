/*
 * Shows a short-lived wave effect and plays a click sound where a tap missed every butterfly.
 */
using UnityEngine;

public class GL13_Resource : GL13_Base
{
	[Header("没点击到时的光波扩散")]
	public GameObject m_TouchWaveEffect;

	protected override void Awake()
	{
		base.Awake();
        EventListener.Add(GL13_ID.TouchNobutterWaveLight, EffectOnPoint);
    }

	private void EffectOnPoint(IWGameEvent T)
    {
        Vector3 pos = T.GetParameter<Vector3>(0);
        // A fixed z of -6 is used in place of the tap's own depth.
        pos.z = -6f;
        GameObject ripple = Instantiate(m_TouchWaveEffect, pos, Quaternion.identity) as GameObject;
        // Each ripple removes itself after 2 seconds, so rapid misses don't pile up.
        Destroy(ripple, 2f);
        IWSound.find_dianji();
    }
}
