/*
 * Holds the per-group big butterfly prefabs and the showing effect prefab for other components to
 * look up.
 */
using UnityEngine;

public class GL09_Resource : GL09_Base<GL09_Resource>
{
    [Header("几个小蝴蝶")]
    public GameObject[] m_BigButterflys;
    [Header("大蝴蝶出现特效")]
    public GameObject m_ShowEffect;
    //构造函数
    public GL09_Resource()
        : base()
    {

    }
    //资源获得
    //------------------------------
    public GameObject getButterfly(int index)
    {
        // Creates a new instance on each call, and the caller owns it.
        return Instantiate(m_BigButterflys[index]) as GameObject;
    }
    public GameObject[] getButterflyAll() 
    {
        // Returns the field's array itself, not a copy.
        return m_BigButterflys;
    }
    public GameObject getBigButterflyShowEffect()
    {
        return m_ShowEffect;
    }
    //-------------------------------
}
