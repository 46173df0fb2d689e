/*
 * Adds an inspector context-menu action that replaces the attached PolygonCollider2D's shape with
 * one five-point outline, or logs and stops when there is no such collider.
 */
using UnityEngine;

public class GL14ResetPolygon : MonoBehaviour {

	[ContextMenu("ResetPolygon2D")]
	public void HandleContextMenu()
	{
		PolygonCollider2D poly = this.GetComponent<PolygonCollider2D>();
		if (!poly)
		{
			Debug.Log("no PolygonCollider2D");
			return;
		}
		Debug.Log("Path Count " + poly.pathCount);
		poly.pathCount = 1;
		poly.points = new Vector2[]{
			new Vector2(0, 1.5f),
			new Vector2(-1, 1f),
			new Vector2(-0.5f,0),
			new Vector2(0.5f,0),
			new Vector2(1f, 1),
		};
	}
}
