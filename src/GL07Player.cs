/*
 * Moves a segmented worm by keeping a ring of path points that every node reads from. InitPath
 * samples the starting chain at ten points per segment, and InitNodeFromPath links the nodes from
 * head to tail with indexes ten slots apart. Each JudgeStepOnPosition call writes new points just
 * ahead of the head and advances every node one slot per point. It then places each node on its
 * slot and turns the head toward the target, so the body follows the head's exact trail.
 */
using UnityEngine;
/// <summary>
/// G l07 player.
/// </summary>
public class GL07Player : MonoBehaviour 
{
	/// <summary>
	/// head links to the node in front, tail to the node behind, and index is this node's slot in
	/// the path ring.
	/// </summary>
	public class Node
	{
		public int index;
		public Transform nodeTransform;
		public Node head;
		public Node tail;
	}

	public Transform[] m_Nodes;
	public bool mIsNeedRotation;

	private Vector3[] ms_paths;
	private int m_LengthPath;
	private Node m_Head;
	/// <summary>
	/// Moves shorter than minPreStep are ignored; maxPreStep, times the worm's x scale, is the
	/// spacing of inserted points.
	/// </summary>
	private float maxPreStep = 0.03f;
	private float minPreStep = 0.02f;

	void Start()
	{
		InitShortenthemaximumdistance();
		ResetPath();
	}

	void FixedUpdate00()
	{
		if (Input.GetMouseButton(0))
		{
			Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			JudgeStepOnPosition(p);
		}
	}
	public void ResetPath()
	{
		InitPath();
		InitNodeFromPath();
	}
	public Transform getTransform()
	{
		return transform;
	}
	public Vector3 getHeadPosition()
	{
		// A point 0.25 along the head's local x; OnHeadDirection aims that axis along the last
		// move, so the point sits just ahead of the head.
		return m_Head.nodeTransform.TransformPoint(0.25f,0,0);
	}
	public Transform getHeadTransform()
	{
		return m_Head.nodeTransform;
	}
	public Vector3 getHiccupPosition ()
	{
		return m_Head.nodeTransform.TransformPoint (0.2f, -0.3f, -2);
	}
	/// <summary>
	/// Reparenting keeps each node's world position, so the scale pivots on the head; only x and y
	/// are scaled.
	/// </summary>
	public void ScaleWorm(float s)
	{
		// 先使Node,脱离,不受父节点影响
		transform.DetachChildren();
		transform.position = m_Head.nodeTransform.position;// 使父节点控上节点运动
		// 自身父节点为Node之一
		foreach (Transform nodeTransform in m_Nodes) nodeTransform.parent = transform;
		// 缩放
		transform.localScale = new Vector3(s, s, 1);
	}
	/// <summary>
	/// For a target closer than 0.02 it returns false and changes nothing; otherwise it moves the
	/// worm and returns true.
	/// </summary>
	public bool JudgeStepOnPosition(Vector3 p)
	{
		Vector3 head = m_Head.nodeTransform.position;
		/*
		 *  p  - end poisition
		 * head- start position
		 * d   - direction
		 * step- distance
		 */
		p.z = head.z;				//position
		Vector3 d = (p - head);		//direction
		float step = d.magnitude;	//distance
		if (step < minPreStep) return false;
		float maxStep = 
			transform.localScale.x * // 对玩家的缩放,作出,分段比例
				maxPreStep;
		if (step > maxStep)
		{
			// A far target is approached by at most Time.deltaTime*5 per call, cut into maxStep
			// pieces. At scale 0.75 maxStep is 0.0225, and with deltaTime 0.02 the 0.1 span adds
			// points at 0.0225, 0.045, 0.0675 and 0.09. When the span is shorter than maxStep, no
			// point is added.
			step = Mathf.MoveTowards(0, step, 
			                              Time.deltaTime * 5);
			// offset
			float offset = 0;		
			while (true)
			{
				offset += maxStep;
				if (offset > step)break;

				OnStepOnPathFromHead(head
					+ d.normalized * offset);
			}
		}
		else
		{
			OnStepOnPathFromHead(p);
		}
	
		OnStepAllUpdate();

		OnHeadDirection(d);

		return true;
	}
	private void InitShortenthemaximumdistance()
	{
		// 严控移动的最大距离,简便变换位置
		float scale = 0.75f;
		transform.localScale = new Vector3(scale, scale, 1);
	}
	private void InitPath()
	{
		int nodeCount = m_Nodes.Length;
		// Ten samples per segment, plus the head's own point, plus one spare slot. With 3 nodes
		// there are 22 slots: samples 0..19 run from the last node to node 0, the head's point is
		// at 20, and 21 is free.
		ms_paths = new Vector3[(nodeCount - 1) * 10 + 2];
		m_LengthPath = ms_paths.Length;
		
		int n = 0;
		int i = nodeCount;
		while (i-- > 1)
		{
			Vector3 start = m_Nodes[i].position;
			Vector3 end = m_Nodes[i - 1].position;

			for (int j = 0; j < 10; ++j)
			{
				ms_paths[n++] = Vector3.Lerp(start, end, (float)j / 10);
			}
		}
		ms_paths[n] = m_Nodes[0].position;
		
		if (Debug.isDebugBuild && n != (nodeCount - 1) * 10)
		{
			Debug.LogError("Build Path Error!!!");
		}
	}
	private void InitNodeFromPath()
	{
		int nodeCount = m_Nodes.Length;
		int i = nodeCount;
		Node[] nodes = new Node[nodeCount];
		while (i-- > 0)
		{
			Node node = new Node();
			node.nodeTransform = m_Nodes[i];
			// Each node starts at its own point on the path. The head, node 0, gets the highest
			// index, (nodeCount-1)*10.
			node.index = 10 * (nodeCount - 1 -i);

			nodes[i] = node;
		}
		i = nodeCount;
		while (i-- > 0)
		{
			Node node = nodes[i];
			node.head = i > 0 ? nodes[i - 1] : null;
			node.tail = i < nodeCount - 1 ? nodes[i + 1] : null;
		}

		m_Head = nodes[0];
	}
	private void OnStepOnPathFromHead(Vector3 p)
	{
		// The new point goes into the slot just ahead of the head, wrapping at the ring length;
		// OnStepAll then moves every node forward one slot, so the head lands on it and each
		// follower keeps its ten-slot gap.
		int i = m_Head.index + 1;
		i %= m_LengthPath;
		ms_paths[i] = p;

		OnStepAll();
	}
	private void OnStepAll(int n = 1)
	{
		Node node = m_Head;
		do 
		{
			OnStep(node, n);
			node = node.tail;
		} while (node != null);
	}
	private void OnStepAllUpdate()
	{
		Node node = m_Head;
		do 
		{
			UpdateStep(node);
			node = node.tail;
		} while (node != null);
	}
	/// <summary>
	/// With mIsNeedRotation set, this needs at least two nodes, since the loop starts at the head's
	/// tail. Each follower eases its facing toward the node in front at a rate of
	/// Time.deltaTime*20.
	/// </summary>
	private void OnHeadDirection(Vector3 direction)
	{
		m_Head.nodeTransform.right = direction;
		if (!mIsNeedRotation) return;
		Node node = m_Head.tail;
		do
		{	
			node.nodeTransform.right = Vector3.Lerp(
				node.nodeTransform.right, 
				node.head.nodeTransform.right, 
				Time.deltaTime * 20);
			node = node.tail;
		} while (node != null);
	}
	private void OnStep(Node node, int n = 1)
	{
		node.index += n;
		node.index %= m_LengthPath;
	}
	private void UpdateStep(Node node)
	{
		// Only x and y come from the path; the node keeps its own z.
		Vector3 p = ms_paths[node.index];
		p.z = node.nodeTransform.position.z;
		node.nodeTransform.position = p;
	}
}
