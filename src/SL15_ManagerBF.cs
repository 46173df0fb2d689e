/*
 * Holds one curve shared by its child butterflies. In Awake it attaches an SL15_BF to every direct
 * child, and the children read the curve through Single.
 */
using UnityEngine;

public class SL15_ManagerBF : BF_Base<SL15_ManagerBF>
{
    [Header("蝴蝶浮动曲线")]
    public AnimationCurve m_Curver = null;
    
    protected override void Awake()
    {
        base.Awake();

        foreach (Transform t in this.transform)
        {
            t.gameObject.AddComponent<SL15_BF>();
        }
    }

}
