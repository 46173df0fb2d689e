/*
 * Gives each subclass a lazily created map from event id to callback, registers every entry while
 * the component is enabled, and unregisters them all on disable.
 */
using UnityEngine;
using System.Collections.Generic;

public class GL13_Base : BF_Base
{
    #region
    /// <summary>
    /// One callback per id; adding the same id twice throws.
    /// </summary>
    private Dictionary<int,CallbackEvent> m_EventList = null;
    protected Dictionary<int, CallbackEvent> EventListener
    { 
		get {
			if (m_EventList == null)
				m_EventList = new Dictionary<int, CallbackEvent>();
			return m_EventList;
		}
	}
	#endregion
	protected override void OnEnable()
	{
        base.OnEnable();

        // Entries added in Awake are registered here, because Unity runs Awake before OnEnable;
        // entries added later wait until the next enable.
        if (m_EventList != null)
        {            
            foreach (KeyValuePair<int,CallbackEvent> item in m_EventList)
            {
                AddListener(item.Key, item.Value);
            }
        }
    }

	protected override void OnDisable()
	{
        base.OnDisable();		
		if (m_EventList != null)
        {
            foreach (KeyValuePair<int, CallbackEvent> item in m_EventList)
            {
                RemoveListener(item.Key, item.Value);            
            }
        }

    }	
};
