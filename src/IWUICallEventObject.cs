/*
 * Delegate types shared by the event listeners: one takes an IWGameEvent, the other takes nothing.
 */
using UnityEngine;


public delegate void CallbackEvent(IWGameEvent gameEvent);
public delegate void DelegateFunc();
