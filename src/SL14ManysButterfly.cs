/*
 * In Awake, adds an SL14_BF component to every direct child, so each child butterfly handles its
 * own taps.
 */
using UnityEngine;

public class SL14ManysButterfly : BF_Base {

    protected override void Awake()
    {
        base.Awake();
        
        foreach (Transform t in this.transform)
        {
            t.gameObject.AddComponent<SL14_BF>();
        }
    }
}
