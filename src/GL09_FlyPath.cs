/*
 * Builds random four-point paths near its four child anchors, one point per child in child order.
 * When m_IsDraw is set, it draws the anchors and the last stored path as gizmos.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// G l09_ fly path.
/// </summary>
public class GL09_FlyPath : GL09_Base<GL09_FlyPath> 
{
	//画
	public bool m_IsDraw;
	private Vector3[] path;
	public float[] radius = new float[]{0.5f,0.5f,0.5f,0.5f};

	protected override void OnDrawing()
	{
		// Gizmos are drawn only when there are exactly four children with a radius each, since
		// RandomPointNear(i) reads them by index.
		if(transform.childCount != radius.Length) return;
		if(transform.childCount != 4) return;
		if(!m_IsDraw) return;
		int i = 0;
		foreach (Transform child in transform)
		{
			Gizmos.DrawWireSphere(child.position,radius[i++]);
		}
		if(path != null)
			iTween.DrawPath(path,Color.red);
	}
	/// <summary>
	/// Stores a path from the editor context menu so the gizmo can show it.
	/// </summary>
	[ContextMenu("RandomOnePath")]
	void SettingRandomOnePath()
	{
		path = RandomPath();
	}
	public Vector3[] RandomPath()
	{
		return new Vector3[]{RandomPointNear(0),RandomPointNear(1),RandomPointNear(2),RandomPointNear(3)};
	}
	private Vector3 RandomPointNear(int i)
	{
		// insideUnitCircle has zero z, so the offset moves only x and y, up to radius[i] from the
		// child; with radius 0.5 the point lies within half a unit.
		return transform.GetChild(i).position       
			 + ( (Vector3)UnityEngine.Random.insideUnitCircle
				                                                 * radius[i]);
	}

	private int[] getRandomNumber()
    {
		List<int> remaining = new List<int>();
		remaining.Add(0);
		remaining.Add(2);
		remaining.Add(1);
		remaining.Add(3);
		List<int> shuffled = new List<int>();

       while(remaining.Count > 0)
        {
          int index = UnityEngine.Random.Range(0, remaining.Count);
		  shuffled.Add(remaining[index]);
		  remaining.RemoveAt(index);
        }

		return shuffled.ToArray();

    }
}
