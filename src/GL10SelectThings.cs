/*
 * Concrete tray type that adds only a Start calling the base class.
 */
using UnityEngine;

public class GL10SelectThings : GL10SelectThingsBase {

	protected override void Start ()
	{
		base.Start ();
		float aspect = Camera.main.aspect;
	}
}
